using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using Xunit;

namespace QUADATO.Harness.Graphics.Tests
{
    public class SceneSerializerTests
    {
        [Fact]
        public void NestedSceneWithGeometryIsWrittenAndReadBack()
        {
            var context = new LoadingContext();
            var root = SceneNode.CreateNewNode("MainStruct", context);
            var part = SceneNode.CreateNewNode("part", context);
            part.Translation = new Vector3(1, 2, 3);
            part.Style = new Style("red") { Color = FlexColor.Red, Alpha = 0.5f };
            var pin = SceneNode.CreateNewNode("pin", context);
            pin.RenderableType = RENDERABLE_TYPE.PIN;
            pin.Flags = SceneNodeFlags.IsHandle;
            pin.UserProperties.Add(new Property(new PropDef(UNIT_CLASS.NONE, "code", PROP_TYPE.STRING), new ValueHolder("X1")));
            var tube = new PolycylinderGeometryInterpolated(0.5f);
            tube.AddPoint(new Point3(0, 0, 0), -1f);
            tube.AddPoint(new Point3(0, 0, 4), -1f);
            pin.Add(tube);
            pin.Add(new SphereGeometry(new Point3(0, 0, 4), 1f));
            root.Add(part);
            part.Add(pin);

            var store = new MemoryChunkStore();
            new SceneNodeSerializer(store, "MainStruct").SerializeWithStyles(root, false, true);
            Assert.False(part.IsMatrixChanged);

            // The root is the view's own node: what is below it is written and read back.
            var rPart = new SceneNodeSerializer(store, "MainStruct").Deserialize(new LoadingContext(), false, null, true, true).Single();
            Assert.Equal(part.ID, rPart.ID);
            Assert.Equal("part", rPart.Name);
            Assert.Equal(new Vector3(1, 2, 3), rPart.Translation);
            Assert.Equal(FlexColor.Red, rPart.Style.Color);
            Assert.Equal(0.5f, rPart.Style.Alpha);
            var rPin = rPart.SubNodes.Single();
            Assert.Same(rPart, rPin.Parent);
            Assert.Equal(RENDERABLE_TYPE.PIN, rPin.RenderableType);
            Assert.True(rPin.HasFlag(ID_FLAG.IsHandle));
            Assert.Equal("X1", rPin.UserProperties.Single().ValueHolder.StrVal);
            var rTube = rPin.Geometries.OfType<PolycylinderGeometryInterpolated>().Single();
            Assert.Equal(0.5f, rTube.Radius);
            Assert.Equal(4f, rTube.Length, 4);
            Assert.Equal(1f, rPin.Geometries.OfType<SphereGeometry>().Single().Radius);
        }

        [Fact]
        public void MissingChunkReadsAsEmptyScene()
        {
            Assert.Empty(new SceneNodeSerializer(new MemoryChunkStore(), "MainStruct").Deserialize(null, true, null, true, true));
        }
    }
}
