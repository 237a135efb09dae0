/*
 * Extends bundle-protection copying for braided sleeves: after the base properties are copied, the
 * 3D sleeve's LengthCorrection is written to the 2D sleeve's LengthCorrection_UI.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using System;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    class BraidedSleeveAdapter : BundleProtectionAdapter
    {

        public override void CopyProperties(BaseOccurrence occ3D, BaseOccurrence occ2D, OccCableUnit cableUnit3D, FlexDesigner designer3D, String elConfigId)
        {
            base.CopyProperties(occ3D, occ2D, cableUnit3D, designer3D, elConfigId);
            var cBraidedSlv = occ2D as OccCBraidedSleeve;
            var braiedSleeve = occ3D as OccBraidedSleeve;
            // If either side is not a braided sleeve, only the base copy takes effect.
            if (braiedSleeve != null && cBraidedSlv != null)
            {
                cBraidedSlv.LengthCorrection_UI = braiedSleeve.LengthCorrection;
            }
        }
    }
}
