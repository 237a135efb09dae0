using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils.Dimensions;
using Xunit;

namespace QUADATO.Harness.Graphics.Tests
{
    public class DimensionTests
    {
        [Fact]
        public void DimensionMeasuresInItsOrientationAndShowsCustomTextWhenSet()
        {
            var dim = new R2DDimension(new Point3(0, 0, 0), new Point3(30, 40, 0), new Point3(10, 60, 0),
                                       DimOrientation.Horizontal, false, null, TextBrackets.None, FlexFont.Default);
            dim.TextPrefix = "L=";
            Assert.Equal("L=30", dim.CreateTextToShow());
            Assert.Equal(new Point3(30, 60, 0), dim.LeaderPoint2);

            dim.Orientation = DimOrientation.Aligned;
            Assert.Equal("50", dim.ComputeOriginalText());

            dim.IsCustomText = true;
            dim.TextUI = "approx. 50";
            Assert.Equal("L=approx. 50", dim.CreateTextToShow());
        }
    }
}
