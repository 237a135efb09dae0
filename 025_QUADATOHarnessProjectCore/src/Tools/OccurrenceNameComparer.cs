/*
 * Orders occurrences by Name through CompareTextWithNumber; a null occurrence is passed as a null
 * name, and Ascending, false unless set, chooses the direction.
 */
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Tools
{
    public class OccurrenceNameComparer : IComparer<BaseOccurrence>
    {
        public bool Ascending { get; set; }

        public int Compare(BaseOccurrence x, BaseOccurrence y)
        {
            var x1 = x?.Name; var y1 = y?.Name;

            return Core.Utils.Utils.CompareTextWithNumber(x1, y1, Ascending);
        }
    }
}
