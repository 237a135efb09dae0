// The row binders: one grid row per item of a report source (020's IReportable<T> and kin). Row.UserData holds the
// item's RowData<T>; a subclass adds the columns (SetColumns) and fills a row from its item (SetRowData). Editable
// binders write edits back (UpdateValue), updatable ones add and delete items with the grid's rows, and the
// incremental one adds a row for each item the source reports as added.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Primitives.Grids.FlexGrid.Binders
{
    /// <summary>Shows the items of <typeparamref name="TReport"/> in a grid, read only.</summary>
    public abstract class FlexBinderRowReadOnly<TReport, TData> : IDisposable where TReport : IReportable<TData>
    {
        // The sort column (by name) and order each binder kind last used, kept over reloads.
        private static readonly Dictionary<string, KeyValuePair<string, SortFlags>> _sortings = new Dictionary<string, KeyValuePair<string, SortFlags>>();

        protected FlexFlexGrid _grid;
        protected TReport _data;

        /// <summary>One flag per non-fixed column: a header click sorts only the columns whose flag is set (null: all).</summary>
        protected bool[] _allowSortingOnColumns;

        /// <summary>Whether a load sorts the rows as the user last sorted this grid (default true).</summary>
        protected bool SortAfterLoad { get; set; } = true;

        /// <summary>Whether a load sizes the columns to their content (default false: the widths SetColumns gave stay).</summary>
        public bool Autosize { get; set; }

        public FlexFlexGrid Grid
        {
            get => _grid;
            set
            {
                if (_grid != null) RemoveGridEvents();
                _grid = value;
                if (_grid == null) return;
                _grid.Cols.Count = _grid.Cols.Fixed;
                SetColumns();
                SetupGridEvents();
                Reload();
            }
        }

        public TReport DataSource
        {
            get => _data;
            set
            {
                if (_data != null) _data.DataChanged -= Data_DataChanged;
                _data = value;
                if (_data != null) _data.DataChanged += Data_DataChanged;
                OnDataSourceChanged();
                Reload();
            }
        }

        private void Data_DataChanged(object sender, EventArgs e) => Reload();

        /// <summary>Fills the grid from the data source again (one row per item).</summary>
        public void Load() => Reload();

        /// <summary>Fills one row again from its item (SetRowData of the row's RowData).</summary>
        public void ReloadSingle(Row row)
        {
            if (row?.UserData is RowData<TData> rd)
                SetRowData(rd.Data, row, rd);
        }

        /// <summary>Fills the row of that index again (see <see cref="ReloadSingle(Row)"/>).</summary>
        public void ReloadSingle(int row)
        {
            if (row >= 0 && row < Grid.Rows.Count)
                ReloadSingle(Grid.Rows[row]);
        }

        protected virtual void OnDataSourceChanged()
        {
        }

        /// <summary>Rebuilds the rows from the source and sorts them as the user last did.</summary>
        private void Reload()
        {
            if (_grid == null || _data == null) return;
            _grid.StoreSelectedRows();
            _grid.BeginUpdate();
            try
            {
                _grid.Rows.Count = _grid.Rows.Fixed;
                DataIterate();
                if (SortAfterLoad && _sortings.TryGetValue(GetSortingIdentifier(), out var s) && _grid.Cols.Contains(s.Key))
                    _grid.Sort(s.Value, _grid.Cols.IndexOf(s.Key));
            }
            finally { _grid.EndUpdate(); }
            if (Autosize) AutosizeGrid();
            _grid.RestoreSelectedRows();
            _grid.RedrawAllRowsAlternationStyle();
        }

        /// <summary>Adds a row for each item of the source that <see cref="ShouldAddRow"/> takes.</summary>
        protected virtual void DataIterate()
        {
            foreach (TData d in _data.Iterator.ToList())
                if (ShouldAddRow(d)) AddRow(d);
        }

        protected Row AddRow(TData d)
        {
            Row r = _grid.Rows.Add();
            RowData<TData> rd = CreateNewRowData(d);
            r.UserData = rd;
            SetRowData(d, r, rd);
            return r;
        }

        protected virtual bool ShouldAddRow(TData data) => true;

        /// <summary>Adds the columns; the subclass adds its own first, then calls this.</summary>
        protected virtual void SetColumns()
        {
        }

        protected abstract void SetRowData(TData data, Row R, RowData<TData> RD);

        protected virtual RowData<TData> CreateNewRowData(TData D) => new RowData<TData>(D, 0);

        /// <summary>The key under which the user's sorting of this grid is kept.</summary>
        protected virtual string GetSortingIdentifier() => GetType().FullName;

        /// <summary>Adds a column of that name, caption, type and width (pixels); <paramref name="allowMerging"/> is not shown by this grid.</summary>
        protected Column AddColumn(string name, string caption, Type type, int width, bool isReadOnly = false, bool allowMerging = false)
        {
            Column col = _grid.Cols.Add();
            col.Name = name;
            col.Caption = caption;
            col.DataType = type;
            col.Width = width;
            col.AllowEditing = !isReadOnly;
            return col;
        }

        protected virtual void SetupGridEvents()
        {
            _grid.BeforeEdit += Grid_BeforeEdit;
            _grid.AfterEdit += Grid_AfterEdit;
            _grid.MouseClick += MouseClick;
            _grid.BeforeSort += Grid_BeforeSort;
        }

        protected virtual void RemoveGridEvents()
        {
            _grid.BeforeEdit -= Grid_BeforeEdit;
            _grid.AfterEdit -= Grid_AfterEdit;
            _grid.MouseClick -= MouseClick;
            _grid.BeforeSort -= Grid_BeforeSort;
        }

        /// <summary>Takes the sort flags of the non-fixed columns from their AllowSorting.</summary>
        protected void CopySortingFlagsFromColumnsAllowSortingAttribute()
        {
            if (_grid == null) return;
            int fixedCols = _grid.Cols.Fixed;
            _allowSortingOnColumns = new bool[Math.Max(0, _grid.Cols.Count - fixedCols)];
            for (int i = 0; i < _allowSortingOnColumns.Length; i++)
                _allowSortingOnColumns[i] = _grid.Cols[fixedCols + i].AllowSorting;
        }

        private void Grid_BeforeSort(object sender, SortColEventArgs e)
        {
            int nonFixedIndex = e.Col - _grid.Cols.Fixed;
            if (_allowSortingOnColumns != null && nonFixedIndex >= 0 && nonFixedIndex < _allowSortingOnColumns.Length && !_allowSortingOnColumns[nonFixedIndex])
            {
                e.Cancel = true;
                return;
            }
            BeforeSortGridHandler(e);
            if (!e.Cancel && e.Col >= 0 && e.Col < _grid.Cols.Count)
                _sortings[GetSortingIdentifier()] = new KeyValuePair<string, SortFlags>(_grid.Cols[e.Col].Name, e.Order);
        }

        protected virtual void BeforeSortGridHandler(SortColEventArgs e)
        {
        }

        /// <summary>Sorts the scrollable rows of the grid with a comparer of rows (e.g. FlexGridComparerStringWrapper).</summary>
        protected void SortRowsInternal(System.Collections.IComparer comparer)
        {
            if (_grid == null || comparer == null) return;
            _grid.Sort(_grid.Rows.Fixed, _grid.Rows.Count - _grid.Rows.Fixed, comparer);
        }

        /// <summary>A read-only grid lets no cell be edited.</summary>
        protected virtual void Grid_BeforeEdit(object sender, RowColEventArgs e)
        {
            e.Cancel = true;
        }

        protected virtual void Grid_AfterEdit(object sender, RowColEventArgs e)
        {
        }

        protected virtual void MouseClick(object sender, MouseEventArgs e)
        {
        }

        public virtual void AutosizeGrid()
        {
            _grid?.AutoSizeCols();
        }

        /// <summary>The item of grid row <paramref name="row"/>; default for a header or a row without item.</summary>
        public TData GetUserData(int row)
        {
            if (_grid == null || row < _grid.Rows.Fixed || row >= _grid.Rows.Count) return default(TData);
            return _grid.Rows[row].UserData is RowData<TData> rd ? rd.Data : default(TData);
        }

        public TData GetSelectedUserData() => _grid == null ? default(TData) : GetUserData(_grid.Row);

        /// <summary>The items of all rows below the header, in row order.</summary>
        public IEnumerable<TData> GetAllUserData()
        {
            if (_grid == null) return Enumerable.Empty<TData>();
            var items = new List<TData>();
            for (int r = _grid.Rows.Fixed; r < _grid.Rows.Count; r++)
                if (_grid.Rows[r].UserData is RowData<TData> rd) items.Add(rd.Data);
            return items;
        }

        public IEnumerable<TData> GetSelectedUserDatas()
        {
            if (_grid == null) return Enumerable.Empty<TData>();
            return _grid.GetSelectedRows().Where(r => r.UserData is RowData<TData>).Select(r => ((RowData<TData>)r.UserData).Data).ToList();
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (_grid != null) RemoveGridEvents();
            if (_data != null) _data.DataChanged -= Data_DataChanged;
        }
    }

    /// <summary>A binder whose cells may be edited; each edit goes to <see cref="UpdateValue"/>.</summary>
    public abstract class FlexBinderRowEditable<TReport, TData> : FlexBinderRowReadOnly<TReport, TData> where TReport : IReportable<TData>
    {
        protected override void Grid_BeforeEdit(object sender, RowColEventArgs e)
        {
        }

        /// <summary>Hands the new value to <see cref="UpdateValue"/>; a refused value gives the row its item's values back.</summary>
        protected override void Grid_AfterEdit(object sender, RowColEventArgs e)
        {
            if (e.Row < _grid.Rows.Fixed || !(_grid.Rows[e.Row].UserData is RowData<TData> rd)) return;
            if (!UpdateValue(rd.Data, _grid.Cols[e.Col].Name, _grid.GetData(e.Row, e.Col), e.Row, e.Col))
                SetRowData(rd.Data, _grid.Rows[e.Row], rd);
        }

        /// <summary>Writes <paramref name="value"/> of column <paramref name="columnName"/> to the item; false refuses it.</summary>
        protected virtual bool UpdateValue(TData data, string columnName, object value, int row, int col) => true;
    }

    /// <summary>An editable binder whose grid adds and deletes items of the source with its rows.</summary>
    public abstract class FlexBinderRowUpdatable<TReport, TData> : FlexBinderRowEditable<TReport, TData>
        where TReport : IUpdatableReportable<TData> where TData : class
    {
        protected override void SetupGridEvents()
        {
            base.SetupGridEvents();
            _grid.AfterAddRow += Grid_AfterAddRow;
            _grid.AfterDeleteRow += Grid_AfterDeleteRow;
        }

        protected override void RemoveGridEvents()
        {
            base.RemoveGridEvents();
            _grid.AfterAddRow -= Grid_AfterAddRow;
            _grid.AfterDeleteRow -= Grid_AfterDeleteRow;
        }

        /// <summary>A new grid row gets a new empty item of the source.</summary>
        private void Grid_AfterAddRow(object sender, RowColEventArgs e)
        {
            if (_data == null || e.Row < _grid.Rows.Fixed) return;
            TData d = _data.AddEmptyItem();
            Row r = _grid.Rows[e.Row];
            RowData<TData> rd = CreateNewRowData(d);
            r.UserData = rd;
            SetRowData(d, r, rd);
        }

        /// <summary>The items whose rows are gone are deleted from the source.</summary>
        private void Grid_AfterDeleteRow(object sender, RowColEventArgs e)
        {
            if (_data == null) return;
            var shown = new HashSet<TData>();
            for (int i = _grid.Rows.Fixed; i < _grid.Rows.Count; i++)
                if (_grid.Rows[i].UserData is RowData<TData> rd) shown.Add(rd.Data);
            foreach (TData d in _data.Iterator.Where(d => ShouldAddRow(d) && !shown.Contains(d)).ToList())
                _data.Delete(d);
        }
    }

    /// <summary>An updatable binder that adds one row for each item the source reports as added, without a reload.</summary>
    public abstract class FlexBinderRowUpdatableInc<TReport, TData> : FlexBinderRowUpdatable<TReport, TData>
        where TReport : IUpdatableReportable<TData>, IReportableInc<TData> where TData : class
    {
        private TReport _hooked;

        protected override void OnDataSourceChanged()
        {
            if (_hooked != null) _hooked.ItemAdded -= Data_ItemAdded;
            _hooked = _data;
            if (_hooked != null) _hooked.ItemAdded += Data_ItemAdded;
        }

        private void Data_ItemAdded(object sender, QUADATO.Harness.Common.Events.EventArgs<TData> e)
        {
            if (_grid == null || !ShouldAddRow(e.Object)) return;
            AddRow(e.Object);
            _grid.RedrawAllRowsAlternationStyle();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _hooked != null) _hooked.ItemAdded -= Data_ItemAdded;
            base.Dispose(disposing);
        }
    }
}
