/*
 * Links a 2D flat cable in the cable drawing to the cable wires drawn for it, and supplies its
 * control points. CreateRelationsships first runs the base control-path relations. It then
 * resolves the 3D flat cable through IDW and adds a containment relation to each 2D cable wire
 * whose IDW matches a virtual wire slaved to that flat cable. GetControlPoints takes point IDs
 * from the flat cable's flat points and uses the base lookup for any other occurrence.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    internal class FlatCableAdapter : ControlPathAdapter
    {
        public override void CreateRelationsships(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3D, FlexCableDrawing designer2D, OccurrenceTracker occTracker)
        {
            base.CreateRelationsships(occ2D, cableUnit, designer3D, designer2D, occTracker);

            if (occ2D is ICableDrawingDerrivedOcc cdoOcc)
            {
                BaseOccurrence occurrenceForIDW = designer3D.GetOccurrenceByID(cdoOcc.IDW);

                if (occurrenceForIDW is OccFlatCable flatCable)
                {
                    List<BaseOccurrence> occVirtualWires = new List<BaseOccurrence>(designer3D.GetSlavedOccsIs<OccVirtualWire>(flatCable));

                    foreach (BaseOccurrence occVirtualWire in occVirtualWires)
                    {
                        // Virtual wires with no 2D counterpart, or whose counterpart is not an
                        // OccCCableWire, are skipped without adding a relation.
                        OccCCableWire occCCableWire = designer2D.GetOccurrenceByIDW(occVirtualWire.ID) as OccCCableWire;

                        if (occCCableWire != null)
                        {
                            designer2D.AddOccOccRelation(occ2D, occCCableWire, RelationType.ContainmentOfCables, -1, GetRelationActions(RelationType.ContainmentOfCables), true);
                        }
                    }
                }
            }
        }

        protected override List<string> GetControlPoints(BaseOccurrence occ2D, FlexCableDrawing designer2D, FlexDesigner designer3D)
        {
            BaseOccurrence occ3D = Get3DOccurrence(occ2D, designer3D);

            if (occ3D != null)
            {
                OccFlatCable occFlatCable = occ3D as OccFlatCable;
                if (occFlatCable != null)
                {
                    string cond;
                    // Only the keys of the returned flat points are used, as control point IDs;
                    // the value from the out parameter is ignored.
                    return new List<string>(occFlatCable.GetAllFlatPoints(out cond, true).Keys);
                }
            }

            // Reached when the 3D occurrence is missing or is not a flat cable.
            return base.GetControlPoints(occ2D, designer2D, designer3D);
        }
    }
}
