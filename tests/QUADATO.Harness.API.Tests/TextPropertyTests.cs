using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using Xunit;

namespace QUADATO.Harness.API.Tests
{
    // Texts an API user collects in a set.
    public class TextPropertyTests
    {
        [Fact]
        public void EqualTextsAreOneInASet()
        {
            var set = new HashSet<TextProperty> { new TextProperty("X1"), new TextProperty("X1") };

            Assert.Single(set);
        }
    }
}
