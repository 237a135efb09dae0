using System.Linq;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using Xunit;

namespace QUADATO.Harness.Graphics.Tests
{
    public class ZOrderTests
    {
        private static R2DCircle Circle(int layer) =>
            new R2DCircle(Point3.Zero, 1f, 0f, LPattern.Solid, FlexColor.Black) { Layer = layer };

        [Fact]
        public void LayerRenderablesAreDrawnAboveLowerLayers()
        {
            var scene = new R2DGroup();
            R2DCircle top = Circle(2), bottom = Circle(0), middle = Circle(1);
            scene.Add(top);
            scene.Add(bottom);
            scene.Add(middle);
            var zorder = new ZOrderManager(scene);
            Assert.False(zorder.CheckZOrder(bottom));

            zorder.SetZOrder(bottom);
            zorder.SetZOrder(middle);

            Assert.Equal(new[] { bottom, middle, top }, scene.Children.Cast<R2DCircle>());
            Assert.True(zorder.CheckZOrder(top));
        }
    }
}
