/*
 * Sorts an accessory table's content rows through an IAccessoryReportComparer. The sort also
 * carries two per-row value lists, OccName and PartOf, that are not grid columns. GetRows copies
 * each row's grid cells and appends the two lists' entries, and the comparer sorts these widened
 * rows. SaveAddedColumns then pulls the trailing values back into the lists so they follow the new
 * order, and SetRows writes only the grid part back. NameColumnValues and PartOfColumnValues
 * expose the lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.AppCore.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.AppCore.ActuatorControls._2D
{
    public class InsertAccessoryTableForm : EditTableStudio, IInsertAccessoryTableForm
    {
        private const int HEADER_ROWS = 1;

        /// <summary>
        /// Each list holds one value per content row in display order. GetRows indexes it by row
        /// minus startRow, so it needs at least as many entries as there are content rows.
        /// </summary>
        private readonly Dictionary<string, StringList> _columnsToAddForSorting;

        private readonly List<string> _columnsToAddOrder;

        public InsertAccessoryTableForm(List<TableConfiguration> tableCfgs, StringList nameColumnValues,
            StringList partOfColumnValues) : base(tableCfgs)
        {
            _columnsToAddForSorting = new Dictionary<string, StringList>
                                      {
                                          { "OccName", nameColumnValues },
                                          { "PartOf", partOfColumnValues }
                                      };
            // Fixes where the appended values go: OccName second to last and PartOf last in every
            // widened row.
            _columnsToAddOrder = new List<string> {"OccName", "PartOf"};
        }
        
        protected override void SortGrid(int column, C1.Win.C1FlexGrid.SortFlags order)
        {
            List<string[]> rows = GetRows();
            // Returns early when there is no single table configuration or no content rows.
            if (!rows.Any()) return;

            int origRowLength = rows[0].Length;
            System.Windows.Forms.SortOrder sortOrder = order == SortFlags.Ascending ? System.Windows.Forms.SortOrder.Ascending : System.Windows.Forms.SortOrder.Descending;
            IAccessoryReportComparer accessortyReportComparer = SimpleIoCContainer.GetInstance<IAccessoryReportComparer>();
            // With 5 grid columns the rows are 7 long, so PartOf is at index 6 and OccName at
            // index 5.
            int firstAddedColumnAfterSortingIndex = GetAddedColumnIndex(origRowLength, "PartOf");
            int secondAddedColumnAfterSortingIndex = GetAddedColumnIndex(origRowLength, "OccName");

            List<string[]> sortedRows = accessortyReportComparer.SortAccessoryReport(rows, sortOrder,
                string.Empty, column, firstAddedColumnAfterSortingIndex, secondAddedColumnAfterSortingIndex);
            // Must run before SetRows, which discards the appended values. It rebinds the
            // dictionary entries to the sorted order.
            SaveAddedColumns(sortedRows, origRowLength);

            SetRows(sortedRows);
        }

        private int GetAddedColumnIndex(int rowLength, string addedColumnID)
        {
            int indexOfColumn = _columnsToAddOrder.FindIndex(item => item == addedColumnID);
            // An unknown ID maps to column 0.
            if (indexOfColumn < 0) return 0;
            return rowLength - _columnsToAddOrder.Count + indexOfColumn;
        }

        private void SaveAddedColumns(List<string[]> sortedRows, int rowLength)
        {
            for (int i = 0; i < _columnsToAddOrder.Count; i++)
            {
                string addedColumnID = _columnsToAddOrder[i];
                StringList extractedColumn = TwoDimensionalStructuresUtils.ExtractColumn(sortedRows,
                    /*first moved column */ rowLength - _columnsToAddOrder.Count + i);

                // On a failed extraction the loop stops, so this list and every later one keep
                // their previous values.
                if (extractedColumn == null)
                {
                    RedPillMod.Fail("jan.novak", $"Failed to extract one of the added columns with name '{addedColumnID}'. Sorting skipped.", false);
                    return;
                }

                _columnsToAddForSorting[addedColumnID] = extractedColumn;
            }
        }

        private List<string[]> GetRows()
        {
            var rows = new List<string[]>();

            if (TableConfigurations.SingleOrDefaultSafe() is TableConfiguration tableConfiguration)
            {
                (int startRow, int endRow) = GetIndicesOfContentRows(tableConfiguration);

                for (int row = startRow; row <= endRow; row++)
                {
                    var rowContent = new string[Grid.Cols.Count - Grid.Cols.Fixed + 2]; // two additional columns - manually initialize them

                    // The appended slots lie past the grid part, which fills only indices 0
                    // through the non-fixed column count minus one.
                    for (int i = 0; i < _columnsToAddOrder.Count; i++)
                    {
                        string addedColumnName = _columnsToAddOrder[i];

                        rowContent[rowContent.Length - _columnsToAddOrder.Count + i] = _columnsToAddForSorting[addedColumnName][row-startRow];
                    }

                    for (int col = Grid.Cols.Fixed; col < Grid.Cols.Count; col++)
                    {
                        // Reads the grid column directly and stores it at its offset past the fixed
                        // columns.
                        rowContent[col - Grid.Cols.Fixed] = ReadCellValue(row, col);
                    }

                    rows.Add(rowContent);
                }
            }

            return rows;
        }

        private void SetRows(IEnumerable<string[]> sortedRows)
        {
            List<string[]> sortedRowList = sortedRows.ToList();

            if (!(TableConfigurations.SingleOrDefaultSafe() is TableConfiguration tableConfiguration)
                || !sortedRowList.Any()) return;

            int colsToFill = Grid.Cols.Count - Grid.Cols.Fixed;
            // Every row must hold exactly the grid's non-fixed columns plus the appended ones;
            // otherwise the grid is left untouched.
            if (!sortedRows.All(row => row.Length - _columnsToAddOrder.Count == colsToFill)) return;

            (int startRow, int endRow) = GetIndicesOfContentRows(tableConfiguration);
            for (int row = startRow; row <= endRow; row++)
            {
                // Only the first colsToFill entries are written, so the appended values never
                // reach the grid.
                for (int col = 0; col < colsToFill; col++)
                {
                    Grid[row, col + Grid.Cols.Fixed] = sortedRowList[row - startRow][col];
                }
            }
        }

        private (int startRow, int endRow) GetIndicesOfContentRows(TableConfiguration tableConfiguration)
        {
            // With 1 fixed row and 10 rows, a header on top gives content rows 2 to 9, and a
            // header at the bottom gives rows 1 to 8.
            int startRow = tableConfiguration.TSettings.HeaderOnBtm
                               ? Grid.Rows.Fixed
                               : Grid.Rows.Fixed + HEADER_ROWS; // + Header rows => first 'content' row
            int endRow = tableConfiguration.TSettings.HeaderOnBtm
                             ? Grid.Rows.Count - 1 - 1
                             : Grid.Rows.Count - 1; // -1 => last row, additional -1 for the header at the bottom

            return (startRow, endRow);
        }

        public string ReadCellValue(int row, int column)
        {
            // A TableCell yields its Value, or an empty string when that is null. A string yields
            // itself, and anything else, null included, yields an empty string.
            object cellObject = Grid[row, column];
            if (cellObject is TableCell tableCellObject)
            {
                return tableCellObject.Value ?? string.Empty;
            }

            if (cellObject is string stringObject)
            {
                return stringObject;
            }

            return string.Empty;
        }

        public StringList NameColumnValues => _columnsToAddForSorting.TryGetValue("OccName", out StringList value) ? value : null;

        public StringList PartOfColumnValues => _columnsToAddForSorting.TryGetValue("PartOf", out StringList value) ? value : null;

        /// <summary>
        /// Explicit interface implementation that forwards to the form's own ShowDialog.
        /// </summary>
        DialogResult IInsertTableForm.ShowDialog()
        {
            return base.ShowDialog();
        }
    }
}
