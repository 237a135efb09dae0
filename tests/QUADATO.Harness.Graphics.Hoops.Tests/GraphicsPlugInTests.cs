/*
 * Checks that GraphicCtrlLoader picks the Hoops plug-in and builds a working graphics control for
 * each control type. It also checks that a control renders geometries added to its scene. Each
 * control is placed on a new Form, and the form is shown before the checks, after which the
 * control reports itself initialized. Disposing the form in its using block also disposes its
 * child controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics.Hoops;
using QUADATO.Harness.Graphics.Hoops.NonIncludes;
using Xunit;

namespace QUADATO.Harness.Graphics.Hoops.Tests
{
    public class GraphicsPlugInTests
    {
        /// <summary>
        /// Expected control class for each GRAPHIC_CONTROL_TYPE; the first test walks every entry.
        /// </summary>
        private static readonly Dictionary<GRAPHIC_CONTROL_TYPE, Type> ControlTypes = new Dictionary<GRAPHIC_CONTROL_TYPE, Type>
        {
            { GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_3D_GENERIC, typeof(HoopsControl3DLib) },
            { GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_WIRE_COLOR, typeof(HoopsControl2DLib_NI) },
            { GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_3D_ECAD_WORKSPACE, typeof(HoopsControl3DWorkspace) },
            { GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_3D_WORK_DESK, typeof(HoopsControl3DWorkdesk) },
            { GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_NAILBOARD, typeof(HoopsControl2DNailboard_NI) },
            { GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_KABELTYPLAN, typeof(HoopsControl2DCableDrawing_NI) },
        };

        [Fact]
        public void LoaderFindsThePlugInAndMakesAControlOfEachType()
        {
            var loader = new GraphicCtrlLoader();
            // After the loader is created, GraphicsLibrary.Instance is expected to be the Hoops
            // library.
            Assert.IsType<HoopsLoader>(loader.Loader);
            Assert.IsType<HoopsLibrary>(GraphicsLibrary.Instance);

            foreach (var kv in ControlTypes)
            {
                using (var form = new Form())
                {
                    var ctrl = loader.GetNewControl(form, kv.Key, DriverType.OpenGL, AntialiasingType.None);
                    Assert.IsType(kv.Value, ctrl);
                    form.Show();
                    Assert.True(((GraphicsControl_New)ctrl).IsInitialized);
                    // FindForm returning the same form shows that GetNewControl placed the control
                    // on the form it was given.
                    Assert.Same(form, ctrl.FindForm());
                    // A 3D view's set-up makes its centre planes (a designer's coordinate system finds them there).
                    if (ctrl is IGraphicsControl3D)
                        Assert.Single(((GraphicsControl_New)ctrl).EnvironmentObjects.Children.OfType<QUADATO.Harness.Graphics.Renderables.Lib3D.R3DCenterPlanes>());
                }
            }
        }

        [Fact]
        public void ControlDrawsTheGeometriesOfItsSceneNodes()
        {
            var loader = new GraphicCtrlLoader();
            using (var form = new Form())
            {
                var ctrl = (GraphicsControl_New)loader.GetNewControl(form, GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_3D_GENERIC, DriverType.OpenGL, AntialiasingType.None);
                form.Show();
                // A new scene node from the control's loading context, holding one 3D line from
                // the origin to (1, 2, 3), is hung under the control's root node.
                var node = SceneNode.CreateNewNode(ctrl.LoadingContext);
                var line = new Line3DGeometry(Point3.Zero, new Point3(1, 2, 3));
                node.Geometries.Add(line);
                ctrl.SceneNode.SubNodes.Add(node);

                // The scene is updated and then rendered, and only after rendering is the line
                // checked as created.
                ctrl.UpdateScene(true);
                ctrl.Quality = QUADATO.Harness.Core.Quality.Best;
                ctrl.Render();

                Assert.True(line.IsCreated);
            }
        }
    }
}
