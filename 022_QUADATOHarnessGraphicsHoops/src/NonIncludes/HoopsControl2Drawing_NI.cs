/*
 * Abstract base for 2D drawing controls that adds two manipulators to the ones HoopsControl2D_NI
 * creates: anchor-rotate and anchor-shrink. It also adds a link-lines group next to the clip and
 * grip point groups, and uses the studio nailboard select and highlight colours. Every override
 * calls the base first, so base manipulators and groups already exist when these are added.
 * Cable-drawing and nailboard controls build on it.
 */
using System.Drawing;

using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Graphics.Hoops.NonIncludes
{
    public abstract class HoopsControl2Drawing_NI : HoopsControl2D_NI
    {
        protected Segment _anchorRot2Dman;
        protected Segment _anchorShr2Dman;
        public HoopsControl2Drawing_NI(DriverType driverType, AntialiasingType aaLevel)
            : base(driverType, aaLevel)
        {
        }
        protected override void CreateManipulatorsSegments()
        {
            // The base manipulators are created first, in the same ZManipulators segment that
            // CreateManipulatorObjects holds open.
            base.CreateManipulatorsSegments();

            this._anchorRot2Dman = new Segment("_AnchorRot2DManipulator");
            this._anchorRot2Dman.Visibility = "lines = off, edges = off, faces = off, markers = off";
            this._anchorRot2Dman.RenderingOptions = "attribute lock = visibility = on";
            this.AnchorRotate2DManipulator = new R2DAnchorRotate(this._anchorRot2Dman.KeyId);

            this._anchorShr2Dman = new Segment("_AnchorShr2DManipulator");
            this._anchorShr2Dman.Visibility = "lines = off, edges = off, faces = off, markers = off";
            this._anchorShr2Dman.RenderingOptions = "attribute lock = visibility = on";
            this.AnchorShrink2DManipulator = new R2DAnchorShrink(this._anchorShr2Dman.KeyId);
        }
        protected override void CreateEnvironmentSegments(Segment parentSegment)
        {
            // Link lines are added after the clip and grip point groups created by the base.
            base.CreateEnvironmentSegments(parentSegment);
            Segment seg3 = new Segment("5_LinkLines");
            this._Gc2D.LinkLines = new BaseRenderable_NI(seg3.KeyId);
            this._Gc2D.LinkLines.Name = "LinkLines";
        }
        protected override void SetSelSetHighlightSetColors()
        {
            /*        Set colors for the segments   */
            this._ssColor = StudioSettings.Instance.SelectSetNBColor;
            this._hlColor = StudioSettings.Instance.HighlightSetNBColor;
        }
    }
}
