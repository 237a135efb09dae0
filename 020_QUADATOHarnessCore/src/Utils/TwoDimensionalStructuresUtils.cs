// Column operations on table content given as rows of cells
// (List<string[]>), which 025's report tables (OccNAssemblyTable, OccNAccessoryListTable) call.
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Core.Utils
{
    public static class TwoDimensionalStructuresUtils
    {
        /// <summary>
        /// The cells of the column, top to bottom; null for a negative index or when a row is too short for it.
        /// </summary>
        public static StringList ExtractColumn(this List<string[]> rows, int columnIndex)
        {
            if (rows == null || columnIndex < 0 || rows.Any(row => row == null || row.Length <= columnIndex))
                return null;
            var column = new StringList();
            column.AddRange(rows.Select(row => row[columnIndex]));
            return column;
        }

        /// <summary>
        /// New rows without the column; rows too short for it, and all rows for a negative index, stay as they are.
        /// </summary>
        public static List<string[]> RemoveColumn(this List<string[]> rows, int columnIndex)
        {
            if (rows == null)
                return null;
            return rows.Select(row => row == null || columnIndex < 0 || columnIndex >= row.Length
                    ? row
                    : row.Where((cell, i) => i != columnIndex).ToArray())
                .ToList();
        }
    }
}
