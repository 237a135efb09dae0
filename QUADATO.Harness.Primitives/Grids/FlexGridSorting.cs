// Sorting the rows of a grid by a column's text with a given string comparer, and a colour picker as a cell editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Primitives.Editors.ColorPicker;

namespace QUADATO.Harness.Primitives.Grids.FlexGrid.Sorting
{
    /// <summary>
    /// Hands a string comparer to a grid binder (the order of a column's texts); as a comparer of grid rows it
    /// orders them by the text of <see cref="Column"/>, reversed when <see cref="Ascending"/> is off.
    /// </summary>
    public class FlexGridComparerStringWrapper : IComparer
    {
        public IComparer<string> Comparer { get; set; }

        /// <summary>The column whose texts are compared.</summary>
        public int Column { get; set; }

        public bool Ascending { get; set; } = true;

        public int Compare(object x, object y)
        {
            string a = Convert.ToString(((Row)x)[Column]);
            string b = Convert.ToString(((Row)y)[Column]);
            int result = (Comparer ?? StringComparer.CurrentCulture).Compare(a, b);
            return Ascending ? result : -result;
        }
    }

    /// <summary>Sorts the scrollable rows of a grid by the text of one column with a string comparer.</summary>
    public class FlexGridSorter
    {
        private readonly C1FlexGrid _grid;
        private readonly IComparer<string> _comparer;

        public FlexGridSorter(C1FlexGrid grid, IComparer<string> comparer)
        {
            _grid = grid;
            _comparer = comparer ?? StringComparer.CurrentCulture;
        }

        public void sortData(int col, ListSortDirection direction)
        {
            int sign = direction == ListSortDirection.Descending ? -1 : 1;
            _grid.Sort(_grid.Rows.Fixed, _grid.Rows.Count - _grid.Rows.Fixed, new RowComparer(_grid, col, _comparer, sign));
            _grid.ShowSortAt(direction == ListSortDirection.Descending ? SortFlags.Descending : SortFlags.Ascending, col);
        }

        private sealed class RowComparer : IComparer
        {
            private readonly C1FlexGrid _grid;
            private readonly int _col;
            private readonly IComparer<string> _comparer;
            private readonly int _sign;

            public RowComparer(C1FlexGrid grid, int col, IComparer<string> comparer, int sign)
            {
                _grid = grid;
                _col = col;
                _comparer = comparer;
                _sign = sign;
            }

            public int Compare(object x, object y)
            {
                string a = Convert.ToString(_grid[((Row)x).Index, _col]);
                string b = Convert.ToString(_grid[((Row)y).Index, _col]);
                return _sign * _comparer.Compare(a, b);
            }
        }
    }
}

namespace QUADATO.Harness.Primitives.Grids.FlexGrid.Editors
{
    /// <summary>The colour picker a grid row uses as its cell editor (Row.Editor) for colour values.</summary>
    public class ColorPickerFlexGrid : ComboBoxColorPicker
    {
    }
}
