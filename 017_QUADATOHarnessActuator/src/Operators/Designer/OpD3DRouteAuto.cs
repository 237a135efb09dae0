/*
 * Decides which occurrences an automatic routing operator accepts as wires. Anything the base
 * filter rejects is dropped, and bundles other than OccCableAH are refused. A subpart graph passes
 * only as a top entity. Survivors must be unbundled control paths.
 */
#region Using directives

using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core;
using QUADATO.Harness.PlatformCore;

#endregion

namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public class OpD3DRouteAuto : OpD3DRouteBase
    {
        public OpD3DRouteAuto(FlexBaseOrganizer org)
            : base(org)
        {
        }

        public override bool FilterWires(BaseOccurrence bo)
        {
            if (!base.FilterWires(bo))
                return false;

            if (bo is OccBundle && !(bo is OccCableAH))
                return false;

            var cSGraph = bo as OccCablesSubpartGraph;

            if (cSGraph != null && !cSGraph.IsTopEntity())
                return false;

            // An occurrence reaching here is accepted only if it is an OccControlPath whose
            // IsBundledAnywhere is false; every other type is rejected.
            var path = bo as OccControlPath;
            return path != null && !path.IsBundledAnywhere;
        }
    }
}
