// Lets the tests reach the internal store (AuthDataDpapi) to read back what it protected.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Quadato.IdentityClient.Core.Tests")]
