/*
 * Supplies the selection and highlight colors for the design-side 3D controls, taking both from
 * the studio settings' DSG color entries.
 */
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Graphics.Hoops
{
    public abstract class HoopsControl3DDesign : HoopsControl3D
    {
        protected HoopsControl3DDesign(DriverType driver, AntialiasingType antialias) : base(driver, antialias) { }

        #region Selsets & Highlights

        protected override void SetSelSetHighlightSetColors()
        {
            _ssColor = StudioSettings.Instance.SelectSetDSGColor;
            _hlColor = StudioSettings.Instance.HighlightSetDSGColor;
        }

        #endregion


    }
}
