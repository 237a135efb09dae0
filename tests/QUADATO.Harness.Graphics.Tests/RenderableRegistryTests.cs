using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using Xunit;

namespace QUADATO.Harness.Graphics.Tests
{
    public class RenderableRegistryTests
    {
        [Fact]
        public void RenderableHungInATreeIsFoundByItsId()
        {
            var prms = new RenderableParams { LoadingContext = new LoadingContext("registry") };
            var root = new R3DEmpty(false, prms);
            var point = new R3DEmpty(false, prms);
            Assert.Null(RenderableConfig.Find(point.ID));

            root.Add(point);

            Assert.Same(point, RenderableConfig.Find(point.ID));
            point.Dispose();
            Assert.Null(RenderableConfig.Find(point.ID));
        }
    }
}
