using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Hoops;
using QUADATO.Harness.Graphics.Hoops.NonIncludes;
using Xunit;

namespace QUADATO.Harness.Graphics.Hoops.Tests
{
    public class GraphicsPlugInTests
    {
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
                    Assert.Same(form, ctrl.FindForm());
                }
            }
        }

        [Fact]
        public void DerivedDrawingCopiesOutButTakesNoPaste()
        {
            using (var ctrl = new HoopsControl2DNailboard_NI(DriverType.OpenGL, AntialiasingType.None))
            {
                Assert.Equal(FlexClipboard.Type.SelectedStructure, ctrl.SupportedClipBoardTypeOut);
                Assert.Equal(FlexClipboard.Type.None, ctrl.SupportedClipBoardTypeIn);
            }
        }
    }
}
