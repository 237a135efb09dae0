/*
 * Limits cable-element handling to insulator graphs. It names the 3D types that may appear beneath
 * an insulation and the one type the insulation itself may be. Its control points are read from
 * that 3D graph.
 */
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    internal class InsulationAdapter : CableElementAdapter
    {
        protected override IList<System.Type> GetAllowedSuboccurrences()
        {
            return new[]
            {
                typeof(OccCablesInsulatorGraph),
                typeof(OccCablesShieldGraph),
                typeof(OccCablesShieldGraphCond),
                typeof(OccCablesTwistGraph),
                typeof(OccWire),
                typeof(OccShieldWire)
            };
        }

        /// <summary>
        /// Used by GetControlPoints below as an exact-type whitelist for the 3D occurrence behind
        /// the 2D insulation.
        /// </summary>
        protected override IList<System.Type> GetAllowedOccurrences()
        {
            return new[]
            {
                typeof(OccCablesInsulatorGraph),
            };
        }

        protected override List<string> GetControlPoints(BaseOccurrence occ2D, FlexCableDrawing designer2D, FlexDesigner designer3D)
        {
            if (occ2D is ICableDrawingDerrivedOcc)
            {
                BaseOccurrence occurrenceForIDW = designer3D.GetOccurrenceByID((occ2D as ICableDrawingDerrivedOcc).IDW);

                if (occurrenceForIDW != null)
                {
                    // The check compares exact runtime types, so only an OccCablesInsulatorGraph
                    // itself passes, not a subclass. Any other 3D occurrence, a missing one, or a
                    // 2D occurrence not derived from a 3D one yields an empty list rather than
                    // null.
                    if (GetAllowedOccurrences().Contains(occurrenceForIDW.GetType()))
                    {
                        return (occurrenceForIDW as OccCablesInsulatorGraph).GetAllControlPoints();
                    }
                    return new List<string>();
                }
            }

            return new List<string>();
        }
    }
}
