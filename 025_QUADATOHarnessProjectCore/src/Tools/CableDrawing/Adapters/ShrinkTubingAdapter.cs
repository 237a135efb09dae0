/*
 * Copies the 3D shrink tubing's length correction onto the 2D shrink tubing after the base bundle
 * protection copy.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using Designer = QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    using CableDrawing = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

    internal class ShrinkTubingAdapter : BundleProtectionAdapter
    {
        public override void CopyProperties(BaseOccurrence occ3D, BaseOccurrence occ2D, OccCableUnit cableUnit3D, FlexDesigner designer3D, string elConfigId)
        {
            // The base copy runs first, so this value is set on top of it.
            base.CopyProperties(occ3D, occ2D, cableUnit3D, designer3D, elConfigId);
            CableDrawing.OccCShrinkTubing occ = occ2D as CableDrawing.OccCShrinkTubing;
            Occurrences.Designer.OccShrinkTubing occ2 = occ3D as Occurrences.Designer.OccShrinkTubing;
            if (occ != null && occ2 != null)
            {
                // The 3D LengthCorrection is written to the LengthCorrection_UI property through
                // Clone; if either cast fails, only the base copy has run.
                occ.LengthCorrection_UI = occ2.LengthCorrection.Clone();
            }
        }
    }
}
