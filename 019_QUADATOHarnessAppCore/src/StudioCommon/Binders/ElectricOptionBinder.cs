/*
 * Shows ElectricOption objects in a grid with two editable, sortable columns, NAME and
 * DESCRIPTION, and copies each edit back into the object. Name edits are checked. Before an edit
 * starts, Grid_BeforeEdit saves the cell text. After the edit, Grid_AfterEdit puts that saved text
 * back if the new name is blank or if any two scanned rows share a name, ignoring case. Only then
 * does it pass the event on to the base handler.
 */
namespace QUADATO.Harness.AppCore.StudioCommon.Binders
{
    using C1.Win.C1FlexGrid;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.LrsSystem;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Primitives.Grids;
    using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
    using QUADATO.Harness.ProjectCore;
    using System;
    using System.Collections.Generic;

    public class ElectricOptionBinder : FlexBinderRowUpdatable<IUpdatableReportable<ElectricOption>, ElectricOption>
    {
        protected override void SetColumns()
        {
            Column newcol = this._grid.Cols.Add();
            newcol.Name = "NAME";
            newcol.Caption = Singleton<LRS>.Instance["Name", "Name"];
            newcol.Width = 160;
            newcol.AllowEditing = true;
            newcol.AllowSorting = true;
            newcol.DataType = typeof(string);

            newcol = this._grid.Cols.Add();
            newcol.Name = "DESCRIPTION";
            newcol.Caption = Singleton<LRS>.Instance["Description", "Description"];
            newcol.AllowEditing = true;
            newcol.AllowSorting = true;
            newcol.DataType = typeof(string);
            // Sorting flags are copied after both columns are added, so each added column is
            // covered.
            this.CopySortingFlagsFromColumnsAllowSortingAttribute();

            base.SetColumns();
        }

        protected override void SetRowData(ElectricOption data, C1.Win.C1FlexGrid.Row R, RowData<ElectricOption> RD)
        {
            // These hard-coded cell indices have to match the order in which SetColumns adds NAME
            // and DESCRIPTION.
            R[1] = data.Name;
            R[2] = data.Description;
        }

        protected override bool UpdateValue(ElectricOption data, string columnName, object value, int row, int col)
        {
            // Column names other than NAME and DESCRIPTION are ignored, and the method still
            // reports success.
            switch (columnName)
            {
                case "NAME":
                    data.Name = value.ToString();
                    break;
                case "DESCRIPTION":
                    data.Description = value.ToString();
                    break;
            }
            return true;
        }

        protected override RowData<ElectricOption> CreateNewRowData(ElectricOption D)
        {
            return new RowData<ElectricOption>(D, 0);
        }

        protected override string GetSortingIdentifier()
        {
            return this.ToString();
        }

        /// <summary>
        /// Cell text saved by Grid_BeforeEdit, or an empty string if the cell was null.
        /// Grid_AfterEdit uses it as the value to restore.
        /// </summary>
        string _optVal = string.Empty;

        protected override void Grid_BeforeEdit(object sender, RowColEventArgs e)
        {
            this._optVal = (this._grid[e.Row, e.Col] == null) ? string.Empty : this._grid[e.Row, e.Col].ToString();
        }

        protected override void Grid_AfterEdit(object sender, RowColEventArgs e)
        {
            if (this._grid.Cols[e.Col].Name == "NAME")
            {
                bool isValid = true;
                // A null, empty or whitespace-only name is rejected at once, without scanning the
                // other rows.
                if (this._grid[e.Row, e.Col] != null && !String.IsNullOrWhiteSpace(this._grid[e.Row, e.Col].ToString()))
                {
                    // Names are keyed by their upper-case form, so the check ignores case. For
                    // example, "Feed" in one row and "FEED" in another count as a duplicate.
                    System.Collections.Generic.Dictionary<String, string> seen = new Dictionary<string, string>();
                    // Scans rows 1 through Count-2, which leaves out row 0 and the last row. The
                    // edited row is included, because it already holds the new text. A duplicate
                    // between two other rows also fails the check.
                    for (int gridRow = 1; gridRow < this._grid.Rows.Count - 1; gridRow++)
                    {
                        if (!seen.ContainsKey(this._grid[gridRow, e.Col].ToString().ToUpper()))
                        {
                            seen.Add(this._grid[gridRow, e.Col].ToString().ToUpper(), this._grid[gridRow, e.Col].ToString());
                        }
                        else
                        {
                            isValid = false;
                            break;
                        }
                    }
                }
                else isValid = false;

                if (!isValid)
                {
                    // Puts back the text saved before the edit.
                    this._grid[e.Row, e.Col] = this._optVal;
                }
            }
            // Runs after any restore, so the base handler sees the restored text, not the rejected
            // one.
            base.Grid_AfterEdit(sender, e);
        }
    }
}
