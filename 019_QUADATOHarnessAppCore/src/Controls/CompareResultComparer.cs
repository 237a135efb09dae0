/*
 * Orders flex grid rows for a column sort. It compares text taken from each row's CompareResultRow
 * user data, picking the field by the column index in the sort arguments. Strings are compared
 * with current-culture comparison. Rows without CompareResultRow data, and column indexes outside
 * 0 to 5, produce empty strings.
 */
using System;
using System.Collections;
using System.Globalization;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.ProjectCore.Tools.DocComparer;

namespace QUADATO.Harness.AppCore.Controls
{
    /// <summary>
    /// Class for 2dim/3dim and connection list grid sorting
    /// </summary>
    class CompareResultComparer : IComparer
    {
        /// <summary>
        /// Col and Order are read again on every Compare, so this must stay the same sort request
        /// for the whole sort.
        /// </summary>
        SortColEventArgs _sorgArgs;

        /// <summary>
        /// Create Comparer
        /// </summary>
        /// <param name="sortArgs">Sort args</param>
        public CompareResultComparer(SortColEventArgs sortArgs)
        {
            _sorgArgs = sortArgs;
        }

        #region IComparer Members

        /// <summary>
        /// Get compare result
        /// </summary>
        /// <param name="x">Object x</param>
        /// <param name="y">Object y</param>
        /// <returns>Compare result</returns>
        public int Compare(object x, object y)
        {
            var row1 = x as Row;
            var row2 = y as Row;

            var val1 = GetValueFormRow(row1, _sorgArgs.Col);
            var val2 = GetValueFormRow(row2, _sorgArgs.Col);
            // Any order other than Ascending swaps the arguments. For values "A" and "B",
            // Compare("B", "A") is positive, so "B" sorts first.
            if (_sorgArgs.Order != SortFlags.Ascending)
                return System.String.Compare(val2, val1, CultureInfo.CurrentCulture, CompareOptions.None);
            else
                return System.String.Compare(val1, val2, CultureInfo.CurrentCulture, CompareOptions.None);
        }

        private string GetValueFormRow(Row row, int colIndex)
        {
            var val = string.Empty;
            var itemData = row.UserData as CompareResultRow;
            if (itemData != null)
            {
                // Enum fields are compared by their ToString names, so OccType, Category and
                // Change sort alphabetically by name rather than by numeric value.
                switch (colIndex)
                {
                    case 0:
                        val = itemData.OccType.ToString();
                        break;
                    case 1:
                        val = itemData.OccName;
                        break;
                    case 2:
                        val = itemData.Category.ToString();
                        break;
                    case 3:
                        val = itemData.Change.ToString();
                        break;
                    case 4:
                        val = itemData.OldValue;
                        break;
                    case 5:
                        val = itemData.NewValue;
                        break;
                }
            }
            return val;
        }
        #endregion
    }
}
