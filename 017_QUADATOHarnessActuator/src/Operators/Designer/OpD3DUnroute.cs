/*
 * Routing operator that lets wires be picked when they either pass the base filter or can be
 * unrouted. CanUnroute accepts only control paths that pass a series of rejections. The path's
 * routing relation path must also be bundled somewhere or have a clip point.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public class OpD3DUnroute : OpD3DRouteBase
    {
        public OpD3DUnroute(FlexBaseOrganizer org)
            : base(org)
        {
        }

        public static bool CanUnroute(BaseOccurrence occurence)
        {
            var path = occurence as OccControlPath;
            if(path==null)
                return false;

            // A path is rejected when its loop count equals its parent bundle count. It is also
            // rejected when it is dependent and has no parent bundle other than cable-subpart
            // ones, or when it is a cable-subpart graph that is not the top entity.
            if(path.GetLoops().Count() == path.GetParentIBundles<IOccBundle>().Count())
                return false;

            if (!path.Independent && path.GetParentIBundles<IOccBundle>().Where(ib => !ib.ObjectIs<IOccCablesSubpart>()).IsEmpty())
            {
                return false;
            }

            if (occurence is OccCablesSubpartGraph g && !g.IsTopEntity())
            {
                return false;
            }

            OccControlPath p = OccControlPath.GetForRouting_RelationPath(path);
            return p.IsBundledAnywhere || p.HasClipPoint;
        }

        public override bool FilterWires(BaseOccurrence bo)
        {
            return base.FilterWires(bo) || CanUnroute(bo);
        }
    }

}
