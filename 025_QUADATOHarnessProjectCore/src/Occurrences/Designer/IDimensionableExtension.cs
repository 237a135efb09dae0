using System.Linq;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    public static class IDimensionableExtension
    {
        public static void UpdateDimensionOnCPMove(this IActiveDimensionable path, OccControlPoint cpoint)
        {
            // A missing path, organizer or point means there is nothing to update.
            if (path == null || path.ParentOrganizer == null || cpoint == null)
                return;

            // Only control-path dimensions slaved to the moved point and bound to this same path
            // are refreshed; dimensions of other paths sharing the point are skipped.
            foreach (var relation in path.ParentOrganizer.GetSlavedOccsIs<OccActiveDimensionBase, OccActiveDimensionBase>(cpoint).Where(d => Utils.ObjectIs<OccActiveDimensionControlPath>(d) && ((OccActiveDimensionControlPath)d).GetPath<IActiveDimensionable>() == path))
            {
                relation.UpdateDimension();
            }
        }
    }
}
