using System.Collections.Generic;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Organization;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    public static class IOccCableExtension
    {
        /// <summary>
        /// Combines all occurrences which represent the cable plug needed by cable. Does not includes subparts which are located lower that first level (ex. spliced two cables)
        /// </summary>
        public static List<BaseOccurrence> GetAllSubEntities(this IOccCable cable)
        {
            BaseOccurrence bo_Cable = cable as BaseOccurrence;
            return GetCableSubparts(bo_Cable);
        }

        /// <summary>
        /// Recurses over slaved subparts depth-first, each parent before its children. A cycle in
        /// the slave relations would never end.
        /// </summary>
        public static List<BaseOccurrence> GetCableSubparts(BaseOccurrence spParent)
        {
            List<BaseOccurrence> resultList = new List<BaseOccurrence>();

            IEnumerable<BaseOccurrence> subParts = spParent.ParentOrganizer.GetSlavedOccsIs<IOccCablesSubpart>(spParent).Cast<BaseOccurrence>();

            foreach (BaseOccurrence sp in subParts)
            {
                resultList.Add(sp);
                resultList.AddRange(GetCableSubparts(sp));
            }

            return resultList;
        }
    }
}
