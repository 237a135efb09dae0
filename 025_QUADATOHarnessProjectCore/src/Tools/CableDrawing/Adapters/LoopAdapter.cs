/*
 * Adds loop copying on top of the leading-part mapping: after the base copy has filled library
 * data and leading points, the 2D loop copies its own properties from the 3D loop.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using System;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    class LoopAdapter : BaseLeadingPartAdapter
    {
        public override void CopyProperties(BaseOccurrence occ3D, BaseOccurrence occ2D, OccCableUnit cableUnit3D, FlexDesigner designer3D, String elConfigId)
        {
            base.CopyProperties(occ3D, occ2D, cableUnit3D, designer3D, elConfigId);

            // Both sides must be loops; otherwise only the leading-part copy applies.
            if (occ3D is OccLoop && occ2D is OccCLoop)
            {
                var cLoop = (occ2D as OccCLoop);
                var loop = (occ3D as OccLoop);
                cLoop.CopyProperties(loop);
            }
        }
    }
}
