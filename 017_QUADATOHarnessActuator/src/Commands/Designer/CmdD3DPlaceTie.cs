/*
 * Places a tie on a bundle or a flat cable, built on the control-point browse base command. The
 * constructor allows flat targets and turns off the face helper. IsAllowedPath narrows the valid
 * targets, and GetLrsKeyForDesc picks the prompt by placement mode. When a tie lands on a flat
 * cable, ConvertToFlatPoint replaces the placed control point with an OccTieFlat.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Graphics.Utils;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.Designer {
    /// <summary>
    /// Places a TIE.
    /// </summary>
    public class CmdD3DPlaceTie : CmdD3DPlaceControlPointBrowseBase {
        /// <summary>
        /// Constructs the command with the given designer, bookmarks and part.
        /// </summary>
        /// <param name="workspace"></param>
        /// <param name="bookmarks"></param>
        /// <param name="partGuidVer"></param>
        public CmdD3DPlaceTie(FlexDesigner workspace,
            BookmarkList bookmarks, GUIDVer partGuidVer) : base(workspace, bookmarks, partGuidVer) {
            // These flags are set after the base constructor, so they override whatever the base
            // set for them.
            _acceptFlat = true;
            _allowFaceHelper = false;
        }

        protected override CmdD3DBaseWithOp CloneCommand() {
            return new CmdD3DPlaceTie(Designer, _bookmarks, _partGuidVer);
        }

        /// <summary>
        /// A target must be a bundle or a flat cable and must also pass the base's
        /// IsAllowedDesiredPath check.
        /// </summary>
        protected override bool IsAllowedPath(BaseOccurrence occ) {
            return (occ.IsTypeof<OccBundle>() || occ.IsTypeof<OccFlatCable>())
                        && IsAllowedDesiredPath(occ);
        }

        public override CategoryType[] GetCategoryTypes() {
            return new[] { CategoryType.Tie };
        }

        /// <summary>
        /// Reads the Stage property rather than the stage argument. Without distanced placement
        /// every stage shows "csdInsertTie"; with it, stage 0 shows "csdInsertTieWdsk" and later
        /// stages use the base's key.
        /// </summary>
        protected override string GetLrsKeyForDesc(int stage) {
            if (!UseDistancedPlace) return "csdInsertTie";
            if (Stage == 0) return "csdInsertTieWdsk";
            return base.GetLrsKeyForDesc(stage);
        }

        /// <summary>
        /// Creates an OccTieFlat with the same library id, version and name as the source point and
        /// a cloned property set. It registers the new tie with the source's organizer, renders it
        /// at the given center, orientation and size in the current scene, and returns it wrapped
        /// as the new sorted control point.
        /// </summary>
        protected override SortedOccsControlPoint ConvertToFlatPoint(OccControlPoint fromCp,
                Point3 center, Vector3Pair orientation,
                float dimHeight, float dimWidth) {
            var cp = new OccTieFlat(fromCp.ParentOrganizer, fromCp.LibID, fromCp.LibVersion) {
                Name = fromCp.Name, Properties = fromCp.Properties.Clone()
            };
            fromCp.ParentOrganizer.AddOccurrence(cp);
            cp.AddRenderable(cp.CreateRenderable(center, orientation, dimHeight, dimWidth),
                    fromCp.ParentOrganizer.CurrentView.Scene);
            cp.AttachGraphics(null);
            // The previous sorted-occurrence wrapper is disposed before the replacement is
            // returned.
            _sortedOccs.Dispose(true);
            return new SortedOccsControlPoint() { Occurrence = cp };
        }
    }
}
