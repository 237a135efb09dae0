using System.Runtime.CompilerServices;

// The API's tests reach its internal members (argument checks, factories).
[assembly: InternalsVisibleTo("QUADATO.Harness.API.Tests")]
