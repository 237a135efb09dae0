/*
 * Copies a 3D tie's library identity fields and color onto its 2D tie after the base
 * point-with-symbol copying.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization;
using Designer = QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    using CableDrawing = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

    internal class TieAdapter : BasePointWithSymbolAdapter
    {
        public override void CopyProperties(BaseOccurrence occ3D, BaseOccurrence occ2D, QUADATO.Harness.ProjectCore.Occurrences.Designer.OccCableUnit cableUnit3D, FlexDesigner designer3D, string elConfigId)
        {
            base.CopyProperties(occ3D, occ2D, cableUnit3D, designer3D, elConfigId);

            Occurrences.Designer.OccTie occ = occ3D as Occurrences.Designer.OccTie;
            CableDrawing.OccCTie occ_2d = occ2D as CableDrawing.OccCTie;
            // Both casts must succeed; if either occurrence is of another type, only the base copy
            // runs and these four fields keep their values.
            if (occ != null && occ_2d != null)
            {
                occ_2d.LibID = occ.LibID;
                occ_2d.LibVersion = occ.LibVersion;
                occ_2d.LibPrevId = occ.LibPrevId;
                // Color is assigned directly, as in the label adapter.
                occ_2d.Color = occ.Color;
            }
        }
    }
}
