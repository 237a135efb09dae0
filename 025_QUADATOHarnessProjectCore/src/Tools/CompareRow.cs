/*
 * Orders table rows, given as string arrays, by one column; TableTools.GetTableContentSorted uses
 * it with List.Sort.
 */
using QUADATO.Harness.Common.StringComparer;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Tools
{
    public class CompareRow : IComparer<string[]>
    {
        private int _sortCol;

        private SortedOrder _sortOrder;

        private IComparer<string> _stringComparer;

        public CompareRow(int sortCol, SortedOrder sortOrder)
        {
            // A negative column falls back to 0, and NotSorted is treated as Ascending.
            _sortCol = sortCol < 0 ? 0 : sortCol;
            _sortOrder = sortOrder == SortedOrder.NotSorted ? SortedOrder.Ascending : sortOrder;
            _stringComparer = Common.StringComparer.StringComparer.TextDoubleComparer_Default();
        }

        public int Compare(string[] x, string[] y)
        {
            // Missing rows, empty rows or a null cell in the sort column compare as equal.
            if ((x == null || y == null) ||
                (x.Length == 0 || y.Length == 0) ||
                (x[_sortCol] == null || y[_sortCol] == null))
                return 0;

            // Descending order negates the string comparer's result.
            int ascFactor = _sortOrder == SortedOrder.Ascending ? 1 : -1;

            return _stringComparer.Compare(x[this._sortCol], y[this._sortCol]) * ascFactor;
        }
    }
}
