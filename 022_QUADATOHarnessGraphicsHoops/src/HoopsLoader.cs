/*
 * Registers Hoops-backed services with the IoC container and creates the graphics controls,
 * libraries and Hoops kernels that the rest of the program asks for. LoadControl turns a
 * control-type value into a concrete Hoops control. InitializeHoopsKernel builds a Hoops3d kernel
 * in one of two ways: off-screen for the Image driver, or bound to a window handle for every other
 * driver. CheckDriver supplies the driver string that both kernel paths pass to Hoops3d.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.Plugins;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers;
using QUADATO.Harness.Graphics.Hoops.NonIncludes;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.MathLib;
using System;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Graphics.Hoops
{
    public class HoopsLoader : IGraphicsLoader, IPluginDescriptor
    {
        /// <summary>
        /// The static constructor runs once, before the first instance is made or any static member
        /// is used, so these registrations are in place before LoadControl or InitializeHoopsKernel
        /// runs.
        /// </summary>
        static HoopsLoader()
        {
            SimpleIoCContainer.Register(typeof(ICompatabilitySerializer), LifeDefinition.Static, () => new HsfCompatabilitySerializer(), null);
            SimpleIoCContainer.Register(typeof(IGraphicsLibrary), LifeDefinition.Singleton, () => new HoopsLibrary_New(), null);
            SimpleIoCContainer.Register(typeof(ILegacyImageImporter), LifeDefinition.Singleton, () => new LegacyImageImporter(), null);
            // The import preview control is always built with OpenGL and no antialiasing, whatever
            // driver the caller picks elsewhere.
            SimpleIoCContainer.Register(typeof(IGraphicsControlForImport3DPreview), LifeDefinition.Static, () => new HoopsControl3DLib(Core.Graphicals.DriverType.OpenGL, Core.Graphicals.AntialiasingType.None), null);

        }

        public IGraphicsControl LoadControl(GRAPHIC_CONTROL_TYPE type, Core.Graphicals.DriverType driver, Core.Graphicals.AntialiasingType antialias)
        {
            // Stays null for any control type the switch does not list, so callers get null back
            // in that case.
            IGraphicsControl control = null;
            switch (type)
            {
                case GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_3D_GENERIC:
                    control = new HoopsControl3DLib(driver, antialias);
                    break;
                case GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_WIRE_COLOR:
                    var ctrl = new HoopsControl2DLib_NI(driver, antialias);
                    ctrl.CreateControl();//hoops issue: if we don't call here first, the load will fail and crash (this is proper location)
                    control = ctrl;
                    break;
                case GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_3D_ECAD_WORKSPACE:
                    control = new HoopsControl3DWorkspace(driver, antialias);
                    break;

                case GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_3D_WORK_DESK:
                    control = new HoopsControl3DWorkdesk(driver, antialias);
                    break;

                case GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_NAILBOARD:
                    control = new HoopsControl2DNailboard_NI(driver, antialias);
                    break;

                case GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_KABELTYPLAN:
                    control = new HoopsControl2DCableDrawing_NI(driver, antialias);
                    break;
            }

            return control;
        }

        /// <summary>
        /// Builds a HoopsLibrary directly rather than resolving IGraphicsLibrary, which the static
        /// constructor registers as HoopsLibrary_New.
        /// </summary>
        public GraphicsLibrary LoadLibrary()
        {
            return new HoopsLibrary();
        }

        public string PluginName => "Hoops";

        public string PluginDescription => "A Hoops 3D driver for QUADATO Harness proD";

        public int PluginVersion => 1;

       public static QUADATO.Harness.Hoops.Hoops3d InitializeHoopsKernel(IntPtr windowHandle, Core.Graphicals.DriverType driver, QUADATO.Harness.Core.Graphicals.AntialiasingType antialias)
        {
            QUADATO.Harness.Hoops.Hoops3d hoops;
            // The Image driver gets an off-screen kernel sized in pixels, and the window handle is
            // not used on this path.
            if (driver == Core.Graphicals.DriverType.Image)
            {
                var d_sdriver = CheckDriver(driver);
                // The driver string is replaced by "image" when it is empty, when it matches
                // "msw", or when the program runs in a remote desktop session.
                if (d_sdriver.IsNullOrEmpty() || d_sdriver.Match("msw", true, true, null) || Core.Utils.Utils.IsRuninngOnRemoteDesktop())
                    d_sdriver = "image";
                // 1680 by 1050 is used only when no form is open; otherwise the first open form's
                // width and height are used.
                var width = 1680;
                var height = 1050;

                var form = Application.OpenForms.OfType<Form>().FirstOrDefault();
                if (form != null)
                {
                    width = form.Width;
                    height = form.Height;
                }
              
                hoops = new QUADATO.Harness.Hoops.Hoops3d(d_sdriver, width, height);
            }
            else
            {
                // Window-bound kernels receive the antialiasing value cast to its integer form and
                // have camera animation turned on.
                hoops = new QUADATO.Harness.Hoops.Hoops3d(windowHandle, CheckDriver(driver), (int)antialias);
                hoops.AnimateCamera = true;
            }
            return hoops;
        }
      

        /// <summary>
        /// Maps the driver enum to a Hoops driver name, for example Direct3D gives "dx11". Any
        /// value the switch does not list falls through to "msw".
        /// </summary>
        public static string CheckDriver(QUADATO.Harness.Core.Graphicals.DriverType driver)
        {
           
  
            switch (driver)
            {
                case QUADATO.Harness.Core.Graphicals.DriverType.OpenGL:
                    return "opengl";

                case QUADATO.Harness.Core.Graphicals.DriverType.OpenGL2:
                    return "opengl2";

                case QUADATO.Harness.Core.Graphicals.DriverType.Direct3D:
                    return "dx11";

                case QUADATO.Harness.Core.Graphicals.DriverType.Image:
                    return "image";
                
            }
            return "msw";
        }
    }
}
