/*
 * Tests the Validations helpers, each of which takes a lambda that returns the arguments to check.
 * A null argument, a null member inside a collection argument, or an empty string each make the
 * helper throw the API's own exception type, and the exception's message names the offending
 * variable.
 */
using QUADATO.Harness.API.Common;
using Xunit;
using ApiArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;
using ApiArgumentNullException = QUADATO.Harness.API.Exceptions.ArgumentNullException;

namespace QUADATO.Harness.API.Tests
{
    // The argument checks every API member runs first: they name the offending argument in the API's own exceptions.
    public class ValidationsTests
    {
        [Fact]
        public void NullArgumentIsNamedInTheApiException()
        {
            object name = "wire", position = null;

            // Only the second argument is null, and the message must name it as position, a name
            // that only the lambda's expression can supply.
            var e = Assert.Throws<ApiArgumentNullException>(() => Validations.ValidateNonNullArguments(() => new[] { name, position }));

            Assert.Contains("position", e.Message);
        }

        [Fact]
        public void CollectionWithNullMemberIsRefused()
        {
            var pins = new[] { "1", null };

            // The array itself is not null; only its second member is, and that member is caught
            // only by the WithCollections variant.
            var e = Assert.Throws<ApiArgumentNullException>(() => Validations.ValidateNonNullArgumentsWithCollections(() => new object[] { pins }));

            Assert.Contains("pins", e.Message);
        }

        [Fact]
        public void EmptyStringArgumentIsRefused()
        {
            string projectName = "";

            // An empty string raises the API's ArgumentException rather than its
            // ArgumentNullException.
            var e = Assert.Throws<ApiArgumentException>(() => Validations.ValidateNonNullOrEmptyArguments(() => new[] { projectName }));

            Assert.Contains("projectName", e.Message);
        }
    }
}
