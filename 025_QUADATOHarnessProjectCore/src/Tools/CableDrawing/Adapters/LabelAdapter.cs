/*
 * Copies a 3D label's library identity, text, customized text, width and color onto its 2D label
 * after the base point-with-symbol copying. Mismatched types get only the base copy.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization;
using Designer = QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Primitives;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    using CableDrawing = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

    internal class LabelAdapter : BasePointWithSymbolAdapter
    {
        public override void CopyProperties(BaseOccurrence occ3D, BaseOccurrence occ2D, QUADATO.Harness.ProjectCore.Occurrences.Designer.OccCableUnit cableUnit3D, FlexDesigner designer3D, string elConfigId)
        {
            base.CopyProperties(occ3D, occ2D, cableUnit3D, designer3D, elConfigId);

            Occurrences.Designer.OccLabel occ = occ3D as Occurrences.Designer.OccLabel;
            CableDrawing.OccCLabel occ_2d = occ2D as CableDrawing.OccCLabel;
            if (occ != null && occ_2d != null)
            {
                // Both casts must succeed; otherwise none of the fields below are touched.
                occ_2d.LibID = occ.LibID;
                occ_2d.LibVersion = occ.LibVersion;
                occ_2d.LibPrevId = occ.LibPrevId;

                occ_2d.LabelText = occ.LabelText;
                occ_2d.CustomizedText = occ.CustomizedText;
                // Width comes from Width_VH through Clone, while the text and color fields are
                // assigned directly.
                occ_2d.Width = occ.Width_VH.Clone();
                occ_2d.Color = occ.Color;
            }
        }
    }
}
