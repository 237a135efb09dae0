using System.Drawing;
using Xunit;

namespace QUADATO.Harness.API.Tests
{
    // A colour-to-bool processor of a user-defined tree name, built by an API user and then edited.
    public class UvColorToBoolProcessorTests
    {
        [Fact]
        public void ColoursAreAddedAndChangedWithoutTouchingTheGivenArray()
        {
            var colors = new[] { Color.Red };
            var processor = new ApiUvColorToBoolProcessor(colors, true);

            processor.Colors.Add(Color.Blue);
            processor.Colors[0] = Color.Green;

            Assert.Equal(new[] { Color.Green, Color.Blue }, processor.Colors);
            Assert.Equal(Color.Red, colors[0]);
        }
    }
}
