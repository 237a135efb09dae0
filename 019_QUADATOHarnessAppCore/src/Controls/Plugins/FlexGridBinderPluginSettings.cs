/*
 * Binds a list of plugin view models to a FlexGrid as editable rows. SetColumns builds four
 * columns: an enabled checkbox, name, version and modules. DataIterate groups the items by Path
 * and writes one row per item, each holding a RowData in UserData. For a path that passes the
 * non-empty check, a merged read-only header row is added first and that group's item rows are
 * indented to node level 1. UpdateValue later finds an edited item's row through that UserData and
 * reloads it, then raises OnValueUpdate before the base update runs.
 */
using System;
using System.Linq;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.Primitives.Grids;
using System.Drawing;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.AppCore.Controls.Plugins
{
    internal class FlexGridBinderPluginSettings : FlexBinderRowEditable<IReportable<PluginsViewModel>, PluginsViewModel>
    {
        /// <see cref="Primitives.Grids.FlexGrid.Binders.FlexBinderRowReadOnly{TReport, TData}.SetRowData(TData, C1.Win.C1FlexGrid.Row, RowData{TData})"/>
        protected override void SetRowData(PluginsViewModel data, Row R, RowData<PluginsViewModel> RD)
        {
            // The plugin icon is drawn as a cell image at column index 1, the name column, rather
            // than stored as a cell value.
            _grid.SetCellImage(R.Index, 1, data.Image);
            R[COL_NAME_ENABLED.Item1] = data.Enabled;
            R[COL_NAME_NAME.Item1] = data.Name;
            // A null version leaves the cell null instead of holding empty text.
            R[COL_NAME_VERSION.Item1] = data.Version?.ToString();
            string modules = string.Empty;
            if (data.Modules != null)
            {
                // Each module's ToString is looked up as localized text under the "Core" section
                // with the key "HpDModule.<value>", falling back to empty; for example two modules
                // yield "A, B".
                modules = string.Join(", ", data.Modules.Select(m => Singleton<LRS>.Instance["Core", $"{nameof(HpDModule)}.{m.ToString()}", ""]));
            }
            R[COL_NAME_MODULES.Item1] = modules;
        }

        /// <see cref="Primitives.Grids.FlexGrid.Binders.FlexBinderRowReadOnly{TReport, TData}.CreateNewRowData(TData)"/>
        protected override RowData<PluginsViewModel> CreateNewRowData(PluginsViewModel D)
        {
            return new RowData<PluginsViewModel>(D, 0);
        }

        /// <see cref="Primitives.Grids.FlexGrid.Binders.FlexBinderRowReadOnly{TReport, TData}.DataIterate"/>
        protected override void DataIterate()
        {
            // GroupBy keeps the order in which each path first appears, so header rows follow the
            // source order.
            foreach (var f in _data.Iterator.GroupBy(p => p.Path))
            {
                // Groups whose path the IsNullOrEmpty check flags get no header row, and their
                // items stay at node level 0.
                var hassubdata = !f.Key.IsNullOrEmpty() && f.Any();
                if (hassubdata)
                {
                    var parrow = _grid.Rows.Add();
                    var path = f.First().Path;

                    parrow.IsNode = true;
                    parrow.AllowMerging = true;
                    parrow.AllowEditing = false;
                    // The header writes the path into the name, version and modules cells by their
                    // index (Item2); AllowMerging lets those equal cells show as one span, and the
                    // enabled cell stays empty.
                    parrow[COL_NAME_NAME.Item2] = parrow[COL_NAME_VERSION.Item2] = parrow[COL_NAME_MODULES.Item2] = path;
                    parrow.StyleNew.BackColor = SystemColors.Control;
                }
                foreach (var d in f)
                {
                    var R = _grid.Rows.Add();
                    R.IsNode = true;
                    // Level 1 nests the row under the header row added just above it for the same
                    // path.
                    R.Node.Level = hassubdata ? 1 : 0;
                    var RD = CreateNewRowData(d);
                    R.UserData = RD;
                    SetRowData(d, R, RD);
                    // Assigning the shared Alternate style replaces any style the row had.
                    R.Style = base.Grid.Styles.Alternate;
                }
            }
        }
        protected override bool UpdateValue(PluginsViewModel data, string columnName, object value, int row, int col)
        {
            // Any value in the enabled column that is not a bool, including null, disables the
            // plugin.
            if (columnName == COL_NAME_ENABLED.Item1)
            {
                if (value is bool enabled)
                    data.Enabled = enabled;
                else
                    data.Enabled = false;

                // The edited item's row is found by a linear scan comparing each row's
                // RowData.Data to the item with ==; header rows have no RowData and never match.
                var R = _grid.Rows.ToList<Row>().FirstOrDefault(r => (r.UserData as RowData<PluginsViewModel>)?.Data == data);
                if (R != null)
                    ReloadSingle(R);
            }
            // The event fires for edits to every column, not only the enabled column.
            OnValueUpdate(this, EventArgs.Empty);
            return base.UpdateValue(data, columnName, value, row, col);
        }
        /// <summary>
        /// Set flexgrid data columns
        /// </summary>
        protected override void SetColumns()
        {
            #region Visible

            // Columns are added in the same order as the Item2 indices 0 to 3, which the header
            // row in DataIterate relies on.
            var col = _grid.Cols.Add();
            col.Name = COL_NAME_ENABLED.Item1;
            col.Caption = Singleton<LRS>.Instance["Controls", COL_NAME_ENABLED.Item1, "Enabled"];
            col.DataType = typeof(bool);
            col.AllowEditing = true;
            col.AllowSorting = true;
            col.Width = 50;
            col.Style.Margins.Bottom = 0;
            col.Style.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;

            #endregion Visible

            #region Name

            col = _grid.Cols.Add();
            col.Name = COL_NAME_NAME.Item1;
            col.Caption = Singleton<LRS>.Instance["Controls", COL_NAME_NAME.Item1, "Name"];
            col.DataType = typeof(string);
            col.AllowEditing = false;
            col.AllowSorting = true;
            col.Width = 200;

            #endregion Name

            #region Version

            col = _grid.Cols.Add();
            col.Name = COL_NAME_VERSION.Item1;
            col.Caption = Singleton<LRS>.Instance["Controls", COL_NAME_VERSION.Item1, "Version"];
            col.DataType = typeof(string);
            col.AllowEditing = false;
            col.AllowSorting = true;
            col.Width = 40;

            #endregion Version

            #region Modules

            col = _grid.Cols.Add();
            col.Name = COL_NAME_MODULES.Item1;
            col.Caption = Singleton<LRS>.Instance["Controls", COL_NAME_MODULES.Item1, "Modules"];
            col.DataType = typeof(string);
            col.AllowEditing = false;
            col.AllowSorting = false;
            col.Width = 50;

            #endregion Modules

            // The base setup runs only after the four plugin columns exist.
            base.SetColumns();
        }

        /// <summary>
        /// Item1 is the column name used by SetRowData and UpdateValue, and Item2 is the position
        /// used by DataIterate. Both must stay in step with the order of Cols.Add in SetColumns.
        /// </summary>
        private static readonly (string, int) COL_NAME_ENABLED = ("PluginEnabled", 0);
        private static readonly (string, int) COL_NAME_NAME = ("PluginName", 1);
        private static readonly (string, int) COL_NAME_VERSION = ("PluginVersion", 2);
        private static readonly (string, int) COL_NAME_MODULES = ("PluginModules", 3);
        public System.EventHandler OnValueUpdate;
        public FlexGridBinderPluginSettings()
        {
            Autosize = false;
        }
        protected override string GetSortingIdentifier()
        {
            return string.Empty;
        }
    }
}
