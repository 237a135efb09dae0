/*
 * Copies the overlap settings of a 3D wrap tape onto its 2D wrap tape after the base bundle
 * protection copy.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization;
using Designer = QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    using CableDrawing = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

    internal class WrapTapeAdapter : BundleProtectionAdapter
    {
        public override void CopyProperties(BaseOccurrence occ3D, BaseOccurrence occ2D, QUADATO.Harness.ProjectCore.Occurrences.Designer.OccCableUnit cableUnit3D, FlexDesigner designer3D, string elConfigId)
        {
            base.CopyProperties(occ3D, occ2D, cableUnit3D, designer3D, elConfigId);

            Occurrences.Designer.OccWrapTape occ = occ3D as Occurrences.Designer.OccWrapTape;
            CableDrawing.OccCWrapTape occ_2d = occ2D as CableDrawing.OccCWrapTape;
            if (occ_2d != null && occ != null)
            {
                // The 3D OverlapL_VH feeds OverlapLength_VH, and OverlapP_VH feeds
                // OverlapRatio_VH. Both are assigned directly, and nothing is set unless both
                // casts succeed.
                occ_2d.OverlapLength_VH = occ.OverlapL_VH;
                occ_2d.OverlapRatio_VH = occ.OverlapP_VH;
            }
        }
    }
}
