/*
 * Places a label as a library control point, accepting flat targets and without the face helper.
 * Its label-specific work is ConvertToFlatPoint. That method replaces a placed label with a flat
 * label carrying the same color, name, width and properties, draws it in the current view's scene,
 * and disposes the sorted occurrences that held the original.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.ProjectCore.Organization.Support;

    using QUADATO.Harness.Core;
    using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.MathLib;

    public class CmdD3DPlaceLabel : CmdD3DPlaceControlPointBrowseBase
    {
        public CmdD3DPlaceLabel(FlexDesigner workspace, BookmarkList bookmarks, GUIDVer partGuidVer)
            : base(workspace, bookmarks, partGuidVer)
        {
            _acceptFlat = true;
            _allowFaceHelper = false;
        }

        protected override CmdD3DBaseWithOp CloneCommand()
        {
            return new CmdD3DPlaceLabel(Designer, _bookmarks, _partGuidVer);
        }

        /// <summary>
        /// Without distanced placement, every stage uses the plain insert key. With it, stage 0
        /// gets the distanced-insert key and later stages fall back to the base key. The stage 0
        /// test reads the Stage property, not the stage argument.
        /// </summary>
        protected override string GetLrsKeyForDesc(int stage)
        {
            if (!UseDistancedPlace)
                return "csdInsertLabel";

            if (Stage == 0)
                return "csdInsertLabelWdsk";

            return base.GetLrsKeyForDesc(stage);
        }

        public override CategoryType[] GetCategoryTypes()
        {
            return new[] {CategoryType.Label};
        }

        protected override SortedOccsControlPoint ConvertToFlatPoint(OccControlPoint fromCp, Point3 center, Vector3Pair orientation, float dimHeight, float dimWidth)
        {
            // fromCp must be an OccLabel, because its color and width are read through casts; any
            // other control point type throws InvalidCastException. Width and properties are
            // passed through Clone().
            var flatOcc = new OccLabelFlat(fromCp.ParentOrganizer, fromCp.LibID, fromCp.LibVersion)
            {
                Color = ((OccLabel) fromCp).Color,
                Name = fromCp.Name,
                Width_VH = ((OccLabel) fromCp).Width_VH.Clone(),
                Properties = fromCp.Properties.Clone()
            };

            // The flat label is registered with the organizer before its renderable is built and
            // added to the current view's scene.
            fromCp.ParentOrganizer.AddOccurrence(flatOcc);

            flatOcc.AddRenderable(flatOcc.CreateRenderable(center, orientation, dimHeight, dimWidth),
                fromCp.ParentOrganizer.CurrentView.Scene);
            flatOcc.AttachGraphics(null);

            // The original's sorted occurrences are disposed only after everything needed has been
            // read from fromCp.
            _sortedOccs.Dispose(true);

            var res = new SortedOccsControlPoint {Occurrence = flatOcc};

            return res;
        }

        /// <summary>
        /// Narrows the base result with as, so a created occurrence that isn't an OccLabel comes
        /// back as null.
        /// </summary>
        protected override OccControlPoint CreateOcc(Point3 pos, float pathRadius)
        {
            return base.CreateOcc(pos, pathRadius) as OccLabel;
        }
    }
}
