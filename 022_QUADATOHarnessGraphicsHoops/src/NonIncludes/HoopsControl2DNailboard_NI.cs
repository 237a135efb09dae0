/*
 * Nailboard variant of the 2D drawing control: it installs a GraphicsControl2DNailboard helper
 * and, after base setup, sets the background from the studio nailboard colour.
 */
using System.Drawing;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;

namespace QUADATO.Harness.Graphics.Hoops.NonIncludes
{
    public class HoopsControl2DNailboard_NI : HoopsControl2Drawing_NI
    {
        public HoopsControl2DNailboard_NI(DriverType driverType, AntialiasingType aaLevel) : base(driverType, aaLevel) { }
        protected override void CreateVirtualEnvironmentInherits() { this._Gc2D = new GraphicsControl2DNailboard(this); }
        protected override void SetUpControl()
        {
            base.SetUpControl();
            SetBackGroundColor(StudioSettings.Instance.BackgroundNBColor1, StudioSettings.Instance.BackgroundNBColor1);
        }
    }
}
