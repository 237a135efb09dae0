// The row order of the BOM table.
// Rows are grouped by their type (the text in the type column) in the order the display
// configuration prefers; types it does not list come after, in text order. Within a type the rows
// follow the sort column, comparing text with embedded numbers as the other table sorts do.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common.StringComparer;

namespace QUADATO.Harness.ProjectCore.Tools
{
    public class BOMComparer : IComparer<string[]>
    {
        private readonly IComparer<string> _stringComparer = Common.StringComparer.StringComparer.TextDoubleComparer_Default();

        /// <summary>Column holding the row's type; negative when the type column is not shown.</summary>
        public int TypeIndex { get; set; } = -1;

        /// <summary>Column the rows are sorted by within a type; negative for none.</summary>
        public int SortIndex { get; set; } = -1;

        public SortOrder SortOrder { get; set; } = SortOrder.Ascending;

        /// <summary>The preferred order of the types.</summary>
        public IEnumerable<string> TypesOrder { get => _typesOrder; set => _typesOrder = value?.ToList(); }

        private List<string> _typesOrder = new List<string>();

        public int Compare(string[] x, string[] y)
        {
            if (x == null || y == null)
                return 0;

            if (TypeIndex >= 0 && TypeIndex < x.Length && TypeIndex < y.Length)
            {
                int byType = CompareTypes(x[TypeIndex], y[TypeIndex]);
                if (byType != 0)
                    return byType;
            }

            if (SortOrder == SortOrder.None || SortIndex < 0 || SortIndex >= x.Length || SortIndex >= y.Length)
                return 0;
            int result = _stringComparer.Compare(x[SortIndex] ?? string.Empty, y[SortIndex] ?? string.Empty);
            return SortOrder == SortOrder.Descending ? -result : result;
        }

        private int CompareTypes(string typeX, string typeY)
        {
            int indexX = _typesOrder?.IndexOf(typeX) ?? -1;
            int indexY = _typesOrder?.IndexOf(typeY) ?? -1;
            if (indexX >= 0 && indexY >= 0)
                return indexX.CompareTo(indexY);
            if (indexX >= 0)
                return -1;
            if (indexY >= 0)
                return 1;
            return string.CompareOrdinal(typeX ?? string.Empty, typeY ?? string.Empty);
        }
    }
}
