using System.Runtime.CompilerServices;

// The designer's tests reach its internal design-rule tasks.
[assembly: InternalsVisibleTo("QUADATO.Harness.Designer.Tests")]
