/*
 * Renumbers the row-number column after a sort, for two specific table types, so the numbers
 * follow display order.
 */
using System.Collections.Generic;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Report;

namespace QUADATO.Harness.AppCore.ActuatorControls._2D
{
    public class EditTableStudio : InsertTableForm
    {
        public EditTableStudio(List<TableConfiguration> cfgs) : base(cfgs)
        {
        }
        protected override void AfterSort()
        {
            base.AfterSort();
            if (EditedTable is OccNHarnessesTable || EditedTable is OccCCableUnitsTable)
            {
                C1FlexGrid grid = Grid;
                ReportColumn rowNrCol = ReportFormater.CreateReportColumn("RowNr", false);
                // Row 1 is read as the header row. The column whose text matches the RowNr header
                // is rewritten from row 2 onward: row 2 becomes "1", row 3 becomes "2", and so on.
                for (int col = 0; col < grid.Cols.Count; col++)
                {
                    string s = grid[1, col].ToString();
                    if (s == rowNrCol.Text)
                    {
                        for (int row = 2; row < grid.Rows.Count; row++)
                        {
                            grid[row, col] = (row - 1).ToString();
                        }
                    }
                }
            }
        }
    }
}
