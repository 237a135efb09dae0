/*
 * Handles 2D segments. ObjectToPath relations get the Node_Resize action, and removal disposes the
 * control-path segments that the cable-drawing utilities find for the segment.
 */
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    public class SegmentAdapter : BaseAdapter
    {
        /// <summary>
        /// Builds a new one-item list on each call; every other relation type falls back to the
        /// base actions.
        /// </summary>
        public override List<Core.RelationAction> GetRelationActions(Core.RelationType relationType)
        {
            if (relationType == Core.RelationType.ObjectToPath)
                return new List<Core.RelationAction>()
                {
                    Core.RelationAction.Node_Resize,
                };

            return base.GetRelationActions(relationType);
        }

        /// <summary>
        /// Does not call the base method, so removal here covers only the segment's control-path
        /// segments.
        /// </summary>
        public override void RemoveAdditionalOccurrences(
            BaseOccurrence occ2D,
            OccCCableUnit cableUnit,
           FlexDesigner designer3D,
           FlexCableDrawing designer2D)
        {
            OccCSegment cSegment = occ2D as OccCSegment;
            if (cSegment != null)
            {
                var occsToRemove = new List<BaseOccurrence>();
                // The segments are collected before any is disposed, so disposal never runs while
                // the utility's sequence is being enumerated.
                foreach (var occControlPathSegments in CableDrawingUtilities.SegmentGetControlPathSegments(cSegment))
                {
                    occsToRemove.Add(occControlPathSegments);
                }
                foreach (var occToRemove in occsToRemove)
                {
                    DisposeOccurrenceWithDecorators(occToRemove);
                }
            }
        }

    }
}
