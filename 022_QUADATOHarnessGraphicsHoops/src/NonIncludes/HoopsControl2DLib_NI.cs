/*
 * Library variant of the 2D control: it installs a GraphicsControl2DLib as its 2D helper and takes
 * its background, selection and highlight colours from the library settings. It derives straight
 * from HoopsControl2D_NI, so it gets neither the anchor manipulators nor the link-lines group that
 * HoopsControl2Drawing_NI adds.
 */
using System.Drawing;

using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;

namespace QUADATO.Harness.Graphics.Hoops.NonIncludes
{
    public class HoopsControl2DLib_NI : HoopsControl2D_NI
    {
        public HoopsControl2DLib_NI(DriverType driverType, AntialiasingType aaLevel)
            : base(driverType, aaLevel)
        { }
        protected override void CreateVirtualEnvironmentInherits() { this._Gc2D = new GraphicsControl2DLib(this); }
        protected override void SetUpControl()
        {
            base.SetUpControl();
            // Runs after the base setup, so this background colour is the one left in place;
            // Color1 fills both arguments.
            SetBackGroundColor(LibrarySettings.Instance.Background2DColor1,
                               LibrarySettings.Instance.Background2DColor1);
        }
        protected override void SetSelSetHighlightSetColors()
        {
            /*        Set colors for the segments   */
            this._ssColor = LibrarySettings.Instance.SelectSet2DColor;
            this._hlColor = LibrarySettings.Instance.HighlightSet2DColor;
        }
    }
}
