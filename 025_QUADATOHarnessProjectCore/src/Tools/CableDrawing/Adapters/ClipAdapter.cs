/*
 * Copies clip data from a 3D clip onto its 2D clip after the base point-with-symbol copying: the
 * ID of the clip's leading point and the library identity fields. Nothing extra is copied unless
 * both occurrences have the clip types.
 */
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Organization;
using Designer = QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    using CableDrawing = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

    internal class ClipAdapter : BasePointWithSymbolAdapter
    {
        public override void CopyProperties(BaseOccurrence occ3D, BaseOccurrence occ2D, QUADATO.Harness.ProjectCore.Occurrences.Designer.OccCableUnit cableUnit3D, FlexDesigner designer3D, string elConfigId)
        {
            base.CopyProperties(occ3D, occ2D, cableUnit3D, designer3D, elConfigId);

            Occurrences.Designer.OccClip occ = occ3D as Occurrences.Designer.OccClip;
            CableDrawing.OccCClip occ_2d = occ2D as CableDrawing.OccCClip;
            if (occ != null && occ_2d != null)
            {
                // Takes the first slaved OccPointLeadingPart of the 3D clip; if there is none,
                // Clip3dId keeps its earlier value.
                Occurrences.Designer.OccPointLeadingPart occ_leadingPoint = designer3D.GetSlavedOccs(occ).FirstOrDefault(o => o is Occurrences.Designer.OccPointLeadingPart) as Occurrences.Designer.OccPointLeadingPart;

                if (occ_leadingPoint != null)
                {
                    occ_2d.Clip3dId = occ_leadingPoint.ID;
                }

                // The library fields are copied whether or not a leading point was found.
                occ_2d.LibID = occ.LibID;
                occ_2d.LibVersion = occ.LibVersion;
                occ_2d.LibPrevId = occ.LibPrevId;
            }
        }
    }
}
