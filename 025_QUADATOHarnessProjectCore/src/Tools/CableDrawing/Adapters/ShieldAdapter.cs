/*
 * Handles shields in the cable drawing. It names the 3D types allowed beneath a shield and as the
 * shield itself, and reads control points from the 3D shield graph. Where a shield path meets a
 * connection pin, it builds special 2D control points. The designers used for that are kept in
 * fields and exposed through the Designer and CableDrawing properties that IWireAdapter requires.
 */
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    internal class ShieldAdapter : CableElementAdapter, IWireAdapter
    {
        /// <summary>
        /// Null until a connection pin is first met in GetCp2dForCp3d. Afterwards they hold the
        /// designers from the latest such call.
        /// </summary>
        protected FlexDesigner _designer3d;
        protected FlexCableDrawing _cableDrawing;

        protected override IList<System.Type> GetAllowedSuboccurrences()
        {
            return new[]
            {
                typeof (OccCablesShieldGraph),
                typeof (OccCablesShieldGraphCond),
                typeof (OccCablesInsulatorGraph),
                typeof (OccCablesTwistGraph),
                typeof (OccWire),
                typeof (OccShieldWire)
            };
        }

        protected override IList<System.Type> GetAllowedOccurrences()
        {
            return new[] {
				typeof (OccCablesShieldGraph),
                typeof (OccCablesShieldGraphCond)
			};
        }

        protected override List<string> GetControlPoints(BaseOccurrence occ2D, FlexCableDrawing designer2D, FlexDesigner designer3D)
        {
            if (occ2D is ICableDrawingDerrivedOcc)
            {
                BaseOccurrence occurrenceForIDW = designer3D.GetOccurrenceByID((occ2D as ICableDrawingDerrivedOcc).IDW);

                if (occurrenceForIDW != null)
                {
                    // Only the exact types OccCablesShieldGraph and OccCablesShieldGraphCond pass.
                    // Any other type, a missing 3D occurrence, or a non-derived 2D occurrence
                    // yields an empty list.
                    if (GetAllowedOccurrences().Contains(occurrenceForIDW.GetType()))
                    {
                        return (occurrenceForIDW as OccCablesShieldGraph).GetAllControlPoints();
                    }
                    return new List<string>();
                }
            }

            return new List<string>();
        }

        /// <summary>
        /// Runs lazily as an iterator, so nothing, not even InitDesigners, happens until the caller
        /// enumerates. cp3dIds must hold an entry at cPointIndex. Connection pins go through
        /// GenerateControlPointsForConnectionPin, called on this adapter; any other point falls
        /// back to the base mapping, which also receives the cable unit.
        /// </summary>
        protected override IEnumerable<OccCPoint> GetCp2dForCp3d(OccCControlPath cPath2d, List<string> cp3dIds, int cPointIndex, FlexCableDrawing designer2d, FlexDesigner designer3d, OccurrenceTracker occTracker, OccCCableUnit cableUnit)
        {
            if (designer3d.GetOccurrenceByID(cp3dIds[cPointIndex]) is OccConnectionPin)
            {
                // The designers are stored before generation starts, so Designer and CableDrawing
                // return them while it runs.
                InitDesigners(designer3d, designer2d);
                foreach (OccCPoint cPoint in this.GenerateControlPointsForConnectionPin(cPath2d, designer2d, designer3d, cp3dIds, cPointIndex, occTracker))
                {
                    yield return cPoint;
                }
            }
            else
            {
                foreach (var cPoint in base.GetCp2dForCp3d(cPath2d, cp3dIds, cPointIndex, designer2d, designer3d, occTracker, cableUnit))
                    yield return cPoint;
            }
        }

        private void InitDesigners(FlexDesigner designer3d, FlexCableDrawing cableDrawing)
        {
            _designer3d = designer3d;
            _cableDrawing = cableDrawing;
        }

        public FlexDesigner Designer => _designer3d;

        public FlexCableDrawing CableDrawing => _cableDrawing;
    }
}
