/*
 * Cable-drawing variant of the 2D drawing control: it installs a GraphicsControl2DCableDrawing as
 * its 2D helper and, after the shared base setup, sets the background from the studio
 * cable-drawing colour.
 */
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;

namespace QUADATO.Harness.Graphics.Hoops.NonIncludes
{
    public class HoopsControl2DCableDrawing_NI : HoopsControl2Drawing_NI
    {
        public HoopsControl2DCableDrawing_NI(DriverType driverType, AntialiasingType aaLevel)
            : base(driverType, aaLevel)
        {
        }
        protected override void SetUpControl()
        {
            base.SetUpControl();
            // BackgroundCableDrawingColor1 is passed for both colour arguments, so the two
            // background colours match.
            SetBackGroundColor(StudioSettings.Instance.BackgroundCableDrawingColor1,
                               StudioSettings.Instance.BackgroundCableDrawingColor1);
        }
        protected override void CreateVirtualEnvironmentInherits() { this._Gc2D = new GraphicsControl2DCableDrawing(this); }
    }
}
