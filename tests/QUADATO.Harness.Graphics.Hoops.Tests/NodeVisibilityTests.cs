using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Textures;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;
using Xunit;
using Texture = QUADATO.Harness.Graphics.Utils.Texture; // the kernel stand-in also holds a Texture; the scene's texture is meant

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

        /// <summary>
        /// The stand-in kernel keeps a texture's definition where no public member reads it, so the node handler's
        /// option string for the texture is read as it hands it to the kernel.
        /// </summary>
        [Fact]
        public void TextureIsTiledAsItsWrapModeSays()
        {
            var handlerType = typeof(HoopsControl3D).Assembly.GetType("QUADATO.Harness.Graphics.Hoops.NodeHandler");
            var handler = Activator.CreateInstance(handlerType, true);
            var options = handlerType.GetMethod("GetTextureOptions", BindingFlags.Instance | BindingFlags.NonPublic);

            Assert.EndsWith(", tiling=repeat", (string)options.Invoke(handler, new object[] { new Texture { Wrap = TextureWrap.REPEAT }, "image" }));
            Assert.EndsWith(", tiling=clamp", (string)options.Invoke(handler, new object[] { new Texture { Wrap = TextureWrap.CLAMP }, "image" }));
        }
    }
}
