/*
 * Workspace 3D control: it fills _Gc3d with a GraphicsControl3DWorkspace and, after the shared
 * setup, applies the studio workspace background colors together with the axis triad and
 * navigation cube visibility from the studio settings.
 */
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Graphics.Hoops
{
    public class HoopsControl3DWorkspace : HoopsControl3DDesign
    {
        public HoopsControl3DWorkspace(DriverType driver, AntialiasingType antialias) : base(driver, antialias) { }

        protected override void CreateVirtualEnvironmentInherits()
        {
            this._Gc3d = new GraphicsControl3DWorkspace(this);
        }

        protected override void SetUpControl()
        {
            base.SetUpControl();
            SetBackGroundColor(StudioSettings.Instance.BackgroundWSPColor1, StudioSettings.Instance.BackgroundWSPColor2);
            AdjustNavigationElements(StudioSettings.Instance.AxisTriadVisible, StudioSettings.Instance.NavigationCubeVisible);
        }
    }
}
