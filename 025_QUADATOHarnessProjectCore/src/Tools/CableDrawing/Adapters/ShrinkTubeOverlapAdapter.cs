/*
 * Maps a 3D shrink tube onto a 2D shrink-tube overlap. The 2D counterpart of the tube's connector
 * or special-component master is related to the overlap by ObjectToShrinkTubeOverlap. Length
 * correction, inner and outer overlap lengths, the overlapped component and the length are copied
 * from the 3D tube.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    public class ShrinkTubeOverlapAdapter : BaseAdapter
    {
        public override void CreateRelationsships(BaseOccurrence occ2D,OccCCableUnit cableUnit,FlexDesigner designer3D,FlexCableDrawing designer2D,OccurrenceTracker occTracker)
        {
            base.CreateRelationsships(occ2D, cableUnit, designer3D, designer2D,occTracker);
            OccCShrinkTubeOverlap shrinkTubeOverlap2D = occ2D as OccCShrinkTubeOverlap;

            // The null-conditional lookups carry a missing overlap or master forward as null; the
            // relation is created only if the final 2D point is found.
            OccShrinkTubingEC shrinkTube3D = designer3D.GetOccurrenceByID(shrinkTubeOverlap2D?.IDW) as OccShrinkTubingEC;
            // Only the first master that is a connector or a special component counts; other
            // masters are ignored.
            var master3DofShrinkTube = designer3D.GetMasterOccs(shrinkTube3D).FirstOrDefault(master =>
                master is OccConnector || master is OccSpecialComponentBase);
            var cPoint = designer2D.GetOccurrenceByIDW(master3DofShrinkTube?.ID) as BaseOccurrence;
            if (cPoint != null)
            {
                designer2D.AddOccOccRelation(cPoint, shrinkTubeOverlap2D, RelationType.ObjectToShrinkTubeOverlap, 0, GetRelationActions(RelationType.ObjectToShrinkTubeOverlap));
            }
        }

        public override void CopyProperties(BaseOccurrence occ3D, BaseOccurrence occ2D, OccCableUnit cableUnit3D, FlexDesigner designer3D, string elConfigId)
        {
            base.CopyProperties(occ3D, occ2D, cableUnit3D, designer3D, elConfigId);
            var cShrinkTubeOverlap = occ2D as OccCShrinkTubeOverlap;
            if (cShrinkTubeOverlap != null)
            {
                // The value holders are cloned, while ComponentOverlapped is assigned directly.
                var shrinkTubeOverlap = occ3D as OccShrinkTubingEC;
                if (shrinkTubeOverlap != null)
                {
                    cShrinkTubeOverlap.LengthCorrection = shrinkTubeOverlap.LengthCorrection.Clone();
                    cShrinkTubeOverlap.OverlapLengthOuter = shrinkTubeOverlap.OverlapLengthOuter.Clone();
                    cShrinkTubeOverlap.OverlapLengthInner = shrinkTubeOverlap.OverlapLengthInner.Clone();
                    cShrinkTubeOverlap.ComponentOverlapped = shrinkTubeOverlap.ComponentOverlapped;
                    cShrinkTubeOverlap.Length_VH = shrinkTubeOverlap.Length_VH.Clone();
                }
            }
        }
    }
}
