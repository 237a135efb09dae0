using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Class that enables to call virtual methods on IOccBundle instances
    /// </summary>
    public static class IOccBundleExtension
    {
        /// <summary>
        /// Calls the same method in all paths that reference the bundle, as slave
        /// </summary>
        /// <param name="master"></param>
        public static void UpdateSlavedVectors(this IOccBundle master)
        {
            // Paths mastering both end points are gathered, and Distinct makes a path linked to
            // both ends update only once.
            master.GetRealEndPoints(out OccOrientedControlPoint ep1, out OccOrientedControlPoint ep2);

            List<OccControlPath> paths = new List<OccControlPath>();
            if (ep1 != null) paths.AddRange(ep1.ParentOrganizer.GetMasterOccsIs<OccControlPath, OccControlPath>(ep1));
            if (ep2 != null) paths.AddRange(ep2.ParentOrganizer.GetMasterOccsIs<OccControlPath, OccControlPath>(ep2));

            foreach (OccControlPath path in paths.Distinct())
            {
                path.SetStartEndVectors();
            }
        }
    }
}
