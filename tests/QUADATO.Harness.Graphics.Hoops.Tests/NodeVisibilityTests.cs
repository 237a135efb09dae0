using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;
using Xunit;

namespace QUADATO.Harness.Graphics.Hoops.Tests
{
    /// <summary>
    /// A scene node hidden and shown again in a view (what the designer does when the user hides an object): 022's
    /// node handler turns everything of its segment off, and on showing it puts back what its geometries show.
    /// </summary>
    public class NodeVisibilityTests
    {
        [Fact]
        public void HiddenNodeShowsNothingAndShownAgainShowsItsGeometry()
        {
            using (var form = new Form())
            {
                var ctrl = (GraphicsControl_New)new GraphicCtrlLoader().GetNewControl(form, GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_3D_GENERIC, DriverType.OpenGL, AntialiasingType.None);
                form.Show();
                var node = SceneNode.CreateNewNode(ctrl.LoadingContext);
                node.Geometries.Add(new Line3DGeometry(Point3.Zero, new Point3(1, 2, 3)));
                ctrl.SceneNode.SubNodes.Add(node);
                ctrl.UpdateScene(true);
                var segment = new Segment(node.InternalId);
                Assert.Equal("lines=on", segment.Visibility);

                node.IsVisible = false;
                ctrl.UpdateScene(false);
                Assert.Equal("everything=off", segment.Visibility);

                node.IsVisible = true;
                ctrl.UpdateScene(false);
                Assert.Equal("lines=on", segment.Visibility);
            }
        }

        [Fact]
        public void NodeShowsItsEdgesOverItsFacesInTheIllustrativeWiredFacesMode()
        {
            using (var form = new Form())
            {
                var ctrl = (GraphicsControl_New)new GraphicCtrlLoader().GetNewControl(form, GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_3D_GENERIC, DriverType.OpenGL, AntialiasingType.None);
                form.Show();
                var node = SceneNode.CreateNewNode(ctrl.LoadingContext);
                node.Geometries.Add(new Line3DGeometry(Point3.Zero, new Point3(1, 2, 3)));
                ctrl.SceneNode.SubNodes.Add(node);
                ctrl.UpdateScene(true);

                ctrl.RenderMode = RenderMode.GoochWithEdges;

                Assert.Equal(RenderMode.GoochWithEdges, ctrl.RenderMode);
                var style = new Segment(node.InternalId).Styles.Single().StyleSegment;
                Assert.Equal("off, faces=on, edges=( interior silhouettes, perimeters), lights=on", style.Visibility);
            }
        }
    }
}
