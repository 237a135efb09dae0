using QUADATO.Harness.API.ApiProperties;
using Xunit;

namespace QUADATO.Harness.API.Tests
{
    // A quantity an API user types is held in the program's count class in its unit 2, "x", which the API pairs with Unit.X.
    public class QuantityPropertyTests
    {
        [Fact]
        public void QuantityTypedAsTextAddsUpInPieces()
        {
            HpdApiInitTests.ProgramApi();
            var quantity = new QuantityProperty("5");

            Assert.Equal(Unit.X, quantity.Unit);
            Assert.Equal("7 x", (quantity + new QuantityProperty(2d, Unit.X)).ToString());
        }
    }
}
