/*
 * Binds electric configurations to a flex grid, one row per configuration. The columns are a name
 * column, one bool column for each electric option of the current project, then a part-number
 * column and a description column. SetRowData fills a row in that same order, and UpdateValue
 * writes an edited cell back by column name. Option columns are named by their zero-based index.
 * Grid_BeforeEdit keeps the cell's old text in _cfgVal, and Grid_AfterEdit puts it back when an
 * edited name is blank or repeats another row's name, ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
using QUADATO.Harness.ProjectCore;


namespace QUADATO.Harness.AppCore.StudioCommon.Binders
{
    public class ElectricConfigurationBinder : FlexBinderRowUpdatable<IUpdatableReportable<ElectricConfiguration>, ElectricConfiguration>
    {
        public const int FIRST_OPTION_COL_INDEX = 2;
        public const int EXTRA_COLS_COUNT = 4;

        /// <summary>
        /// Text the cell held before the current edit, or an empty string if the cell was null.
        /// Only Grid_AfterEdit reads it, when it rejects a name.
        /// </summary>
        private string _cfgVal = string.Empty;

        protected override void SetColumns()
        {
            // Counter for option column names "0", "1", "2" and so on. UpdateValue parses these
            // names back into indexes into ElOptions.
            int i = 0;
            Column col = _grid.Cols.Add();
            col.Name = "NAME";
            col.Caption = Singleton<LRS>.Instance["Name", "Name"];
            col.Width = 160;
            col.AllowEditing = true;
            col.AllowSorting = true;
            col.DataType = typeof(string);
            // Option columns follow the project's ElOptions order. SetRowData writes each
            // configuration's ElOptions in its own order, so the two lists must line up item by
            // item.
            foreach (ElectricOption eOpt in FlexProject.CurrentProject.ElOptions)
            {
                col = _grid.Cols.Add();
                col.Name = (i++).ToString();
                col.Caption = eOpt.Name;
                col.Width = 80;
                col.AllowEditing = true;
                col.AllowSorting = true;
                col.DataType = typeof(bool);
            }
            col = _grid.Cols.Add();
            col.Name = "PARTNAME";
            col.Caption = Singleton<LRS>.Instance["PartNr", "PartNr"];
            col.Width = 160;
            col.AllowEditing = true;
            col.AllowSorting = true;
            col.DataType = typeof(string);
            col = _grid.Cols.Add();
            col.Name = "DESCRIPTION";
            col.Caption = Singleton<LRS>.Instance["Description", "Description"];
            col.Width = 160;
            col.AllowEditing = true;
            col.AllowSorting = true;
            col.DataType = typeof(string);
            CopySortingFlagsFromColumnsAllowSortingAttribute();
            base.SetColumns();
        }

        protected override void SetRowData(ElectricConfiguration data, Row R, QUADATO.Harness.Primitives.Grids.RowData<ElectricConfiguration> RD)
        {
            // Starts at the first non-fixed column and must keep the column order built in
            // SetColumns. For example, with one fixed column and three options, the name goes to
            // column 1, the options to 2–4, the part name to 5 and the description to 6.
            int i = _grid.Cols.Fixed;
            R[i++] = data.Name;
            foreach (ElectricOption eo in data.ElOptions)
                R[i++] = eo.IsUsed;
            R[i++] = data.PartName;
            R[i] = data.Description;
        }

        protected override bool UpdateValue(ElectricConfiguration data, string columnName, object value, int row, int col)
        {
            if (data == null)
                return false;
            switch (columnName)
            {
                case "NAME":
                    data.Name = value.ToString();
                    break;
                case "PARTNAME":
                    data.PartName = value.ToString();
                    break;
                case "DESCRIPTION":
                    data.Description = value.ToString();
                    break;
                // Any other column name is an option index from SetColumns. An index at or past
                // ElOptions.Count changes nothing, yet the method still returns true.
                default:    //electric option
                    if (Convert.ToInt32(columnName) < data.ElOptions.Count)
                        data.ElOptions[Convert.ToInt32(columnName)].IsUsed = (bool)value;
                    break;
            }
            return true;
        }

        protected override QUADATO.Harness.Primitives.Grids.RowData<ElectricConfiguration> CreateNewRowData(ElectricConfiguration D)
        {
            return new QUADATO.Harness.Primitives.Grids.RowData<ElectricConfiguration>(D, 0);
        }

        protected override string GetSortingIdentifier()
        {
            return this.ToString();
        }

        protected override void Grid_BeforeEdit(object sender, RowColEventArgs e)
        {
            // Runs before every edit, whatever the column, so _cfgVal always matches the cell now
            // being edited.
            _cfgVal = _grid[e.Row, e.Col] != null ? _grid[e.Row, e.Col].ToString() : string.Empty;
        }

        protected override void Grid_AfterEdit(object sender, RowColEventArgs e)
        {
            if (_grid.Cols[e.Col].Name == "NAME")
            {
                // True means the new name is accepted. It turns false when the cell is blank or
                // when any two rows share a name, which makes the cell revert below.
                bool nameExists = true;
                if ((_grid[e.Row, e.Col] != null) && (!String.IsNullOrWhiteSpace(_grid[e.Row, e.Col].ToString())))
                {
                    Dictionary<string, string> uniqueNames = new Dictionary<string, string>();
                    // Checks rows 1 to Count-2, leaving out row 0 and the last row. Names are
                    // upper-cased, so "Cfg" and "CFG" count as the same. Any repeat among these
                    // rows rejects the edit, even one that does not involve the edited row.
                    for (int i = 1; i < _grid.Rows.Count - 1; i++)
                    {
                        if (!uniqueNames.ContainsKey(_grid[i, e.Col].ToString().ToUpper()))
                            uniqueNames.Add(_grid[i, e.Col].ToString().ToUpper(), _grid[i, e.Col].ToString());
                        else
                        {
                            nameExists = false;
                            break;
                        }
                    }
                }
                else
                    nameExists = false;

                if (!nameExists)
                    _grid[e.Row, e.Col] = _cfgVal;
            }
            // Runs after the name check, so the base handler sees the name that was restored, if
            // any.
            base.Grid_AfterEdit(sender, e);
            // When the base cancels the edit, the cell is reset by the type of its current value:
            // a bool becomes false and a string becomes empty.
            if (e.Cancel)
            {
                if (_grid[e.Row, e.Col].GetType() == typeof(bool))
                    _grid[e.Row, e.Col] = false;
                if (_grid[e.Row, e.Col].GetType() == typeof(string))
                    _grid[e.Row, e.Col] = string.Empty;
            }
        }
    }
}
