using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.Interfaces
{
    /// <summary>
    /// Orders the rows of an accessory report (StudioApp.ProjectAndPdmActions and 018's HelperFunctions register it
    /// for IAccessoryReportComparer). A row whose part-of cell names another
    /// row of the report is an accessory of that row: the other rows are sorted by the sort column and each is followed
    /// by its accessories, sorted the same way. Cells compare as text with numbers by value ("Wire2" before "Wire10").
    /// </summary>
    public class AccessoryReportComparer : IAccessoryReportComparer
    {
        private readonly IComparer<string> _cellComparer = Common.StringComparer.StringComparer.TextDoubleComparer_Default();

        /// <summary>
        /// A negative sort column keeps the rows in their order (accessories still follow their row). sortColumnName
        /// and quantityColumnIndex only tell which column is which; the quantity column sorts like any other.
        /// </summary>
        public List<string[]> SortAccessoryReport(List<string[]> items, SortOrder order, string sortColumnName, int sortColumnIndex, int partOfColumnIndex, int nameColumnIndex,
            int quantityColumnIndex = -1)
        {
            if (items == null || items.Count == 0)
                return items;

            // Rows are numbered so that equal cells keep their input order (a stable sort).
            var rows = items.Select((row, index) => new { Row = row, Index = index }).ToList();
            var names = new HashSet<string>(rows.Select(r => Cell(r.Row, nameColumnIndex)).Where(n => !string.IsNullOrEmpty(n)));

            var parents = rows.Where(r => !names.Contains(Cell(r.Row, partOfColumnIndex)) || Cell(r.Row, partOfColumnIndex) == Cell(r.Row, nameColumnIndex)).ToList();
            var accessories = rows.Except(parents).ToLookup(r => Cell(r.Row, partOfColumnIndex));

            int Compare(string[] a, string[] b)
            {
                if (sortColumnIndex < 0)
                    return 0;
                int c = _cellComparer.Compare(Cell(a, sortColumnIndex), Cell(b, sortColumnIndex));
                return order == SortOrder.Descending ? -c : c;
            }

            List<T> Sorted<T>(IEnumerable<T> source, System.Func<T, string[]> row, System.Func<T, int> index)
            {
                var list = source.ToList();
                list.Sort((a, b) =>
                {
                    int c = Compare(row(a), row(b));
                    return c != 0 ? c : index(a).CompareTo(index(b));
                });
                return list;
            }

            var result = new List<string[]>(items.Count);
            var placedRows = new HashSet<int>();
            var placedNames = new HashSet<string>();
            void Place(string[] row, int index)
            {
                if (!placedRows.Add(index))
                    return;
                result.Add(row);
                string name = Cell(row, nameColumnIndex);
                // Accessories of a name that stands on several rows follow the first of them only; an accessory
                // may carry accessories of its own.
                if (!string.IsNullOrEmpty(name) && placedNames.Add(name))
                    foreach (var accessory in Sorted(accessories[name], a => a.Row, a => a.Index))
                        Place(accessory.Row, accessory.Index);
            }
            foreach (var parent in Sorted(parents, p => p.Row, p => p.Index))
                Place(parent.Row, parent.Index);
            // Rows whose part-of chain runs in a circle have no top row: they come last, in sort order.
            foreach (var rest in Sorted(rows.Where(r => !placedRows.Contains(r.Index)), r => r.Row, r => r.Index))
                Place(rest.Row, rest.Index);
            return result;
        }

        private static string Cell(string[] row, int index)
        {
            return index >= 0 && index < row.Length ? row[index] ?? string.Empty : string.Empty;
        }
    }
}
