using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using Xunit;

namespace QUADATO.Harness.Graphics.Tests
{
    public class PositionTests
    {
        [Fact]
        public void ChangingPositionMovesTheRenderable()
        {
            var group = new R2DGroup { Translation = new Vector3(5, 0, 0) };

            group.Position.Init();
            group.Position.TransformBy(Matrix4.FromTranslation(new Vector3(1, 2, 0)));

            Assert.Equal(new Vector3(1, 2, 0), group.Translation);
            Assert.Equal(group.Translation, group.GetNetTransform().Translation);
        }
    }
}
