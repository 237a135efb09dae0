// Binding of a list of row models to a FlexFlexGrid: one row per item, one column per [Reportable] property.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Common.Binding;
using QUADATO.Harness.Primitives.Grids.FlexGrid;

namespace QUADATO.Harness.Primitives.Grids
{
    /// <summary>What a binder keeps in Row.UserData: the bound item and its tree level.</summary>
    public class RowData<T>
    {
        /// <summary>The row of an item on the top level.</summary>
        public RowData(T data) : this(data, 0) { }

        public RowData(T data, int level)
        {
            Data = data;
            Level = level;
        }

        public T Data { get; set; }

        public int Level { get; }

        /// <summary>Two row data of the same item on the same level stand for the same row (e.g. after the grid was rebuilt).</summary>
        public override bool Equals(object obj) =>
            obj is RowData<T> o && o.Level == Level && EqualityComparer<T>.Default.Equals(o.Data, Data);

        public override int GetHashCode() => (Data == null ? 0 : EqualityComparer<T>.Default.GetHashCode(Data)) ^ Level;
    }
}

namespace QUADATO.Harness.Primitives.Grids.FlexGrid.Binding
{
    /// <summary>
    /// Shows a list of <typeparamref name="T"/> in a grid: the properties marked [Reportable] become columns (in their
    /// Order, with the LRS caption), each item a row whose UserData is the item. A property marked
    /// [ReportableRowStyle] names the grid style of its row. Edits of editable columns are written back to the item;
    /// items that raise PropertyChanged update their row. A click on a column header sorts by that column's
    /// comparison (see <see cref="SetComparison"/>), else by the column's values. A bound collection that raises
    /// CollectionChanged is followed (new items as the last rows, removed items' rows go); the row of an item with a
    /// public bool IsVisible property is hidden while it is false.
    /// </summary>
    public class FlexBinding<T> : IDisposable where T : class
    {
        private const string RowStyleAttributeName = "ReportableRowStyleAttribute";

        private readonly Dictionary<string, Comparison<T>> _comparisons = new Dictionary<string, Comparison<T>>();
        private readonly List<(PropertyInfo prop, ReportableAttribute attr)> _columns;
        private readonly PropertyInfo _rowStyleProperty;
        private readonly PropertyInfo _isVisibleProperty;
        private INotifyCollectionChanged _source;
        private List<T> _data = new List<T>();
        private Comparison<T> _defaultComparison;
        private Comparison<T> _currentComparison;

        public FlexBinding()
        {
            _columns = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(p => (prop: p, attr: p.GetCustomAttribute<ReportableAttribute>(true)))
                .Where(x => x.attr != null)
                .OrderBy(x => x.attr.Order)
                .ToList();
            _rowStyleProperty = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(p => p.GetCustomAttributes(true).Any(a => a.GetType().Name == RowStyleAttributeName));
            _isVisibleProperty = typeof(T).GetProperty("IsVisible", BindingFlags.Public | BindingFlags.Instance);
            if (_isVisibleProperty != null && (_isVisibleProperty.PropertyType != typeof(bool) || !_isVisibleProperty.CanRead))
                _isVisibleProperty = null;
        }

        public FlexFlexGrid Grid { get; private set; }

        /// <summary>The bound items, in the order shown.</summary>
        public IEnumerable<T> Data => _data;

        /// <summary>Called with the item and the column name when a data cell is clicked.</summary>
        public Action<T, string> OnCellClicked { get; set; }

        /// <summary>Called after the rows were (re)built from the data.</summary>
        public Action<FlexBinding<T>> OnAfterDataLoaded { get; set; }

        /// <summary>Called with the selected items when the selection changes.</summary>
        public Action<List<T>> OnRowSelectionChanged { get; set; }

        /// <summary>Called with the column name and direction when the user sorts by a column.</summary>
        public Action<FlexBinding<T>, string, bool> OnSortConditionChanged { get; set; }

        public FlexBinding<T> BindGrid(FlexFlexGrid grid)
        {
            UnhookGrid();
            Grid = grid;
            Grid.BeforeSort += Grid_BeforeSort;
            Grid.AfterEdit += Grid_AfterEdit;
            Grid.Click += Grid_Click;
            Grid.SelChange += Grid_SelChange;
            SetupColumns();
            OnGridBound();
            return this;
        }

        /// <summary>Sets the order used for the column <paramref name="columnName"/>; without a name, the order of the data.</summary>
        public FlexBinding<T> SetComparison(Comparison<T> comparison, string columnName = null)
        {
            if (columnName == null) _defaultComparison = comparison;
            else _comparisons[columnName] = comparison;
            return this;
        }

        public FlexBinding<T> BindData(IEnumerable<T> data)
        {
            foreach (T item in _data.OfType<INotifyPropertyChanged>().Cast<T>()) ((INotifyPropertyChanged)item).PropertyChanged -= Item_PropertyChanged;
            if (_source != null) _source.CollectionChanged -= Source_CollectionChanged;
            _source = data as INotifyCollectionChanged;
            if (_source != null) _source.CollectionChanged += Source_CollectionChanged;
            _data = data?.ToList() ?? new List<T>();
            foreach (INotifyPropertyChanged item in _data.OfType<INotifyPropertyChanged>()) item.PropertyChanged += Item_PropertyChanged;
            Comparison<T> order = _currentComparison ?? _defaultComparison;
            if (order != null) _data.Sort(order);
            LoadRows();
            return this;
        }

        /// <summary>The item shown in grid row <paramref name="row"/>; null for a header or a row out of range.</summary>
        public T GetRowData(int row)
        {
            if (Grid == null || row < Grid.Rows.Fixed || row >= Grid.Rows.Count) return null;
            return Grid.Rows[row].UserData as T;
        }

        public IEnumerable<T> GetSelectedData()
        {
            if (Grid == null) return Enumerable.Empty<T>();
            return Grid.GetSelectedRows().Select(r => r.UserData as T).Where(d => d != null).ToList();
        }

        /// <summary>Sorts the rows by the column <paramref name="columnName"/>.</summary>
        public void Sort(string columnName, bool ascending)
        {
            Comparison<T> cmp = ComparisonFor(columnName);
            _currentComparison = ascending ? cmp : (a, b) => cmp(b, a);
            _data.Sort(_currentComparison);
            LoadRows();
            int col = Grid.Cols.IndexOf(columnName);
            if (col >= 0) Grid.ShowSortAt(ascending ? SortFlags.Ascending : SortFlags.Descending, col);
            OnSortConditionChanged?.Invoke(this, columnName, ascending);
        }

        private Comparison<T> ComparisonFor(string columnName)
        {
            if (_comparisons.TryGetValue(columnName, out Comparison<T> c)) return c;
            PropertyInfo p = _columns.FirstOrDefault(x => x.prop.Name == columnName).prop;
            if (p == null) return _defaultComparison ?? ((a, b) => 0);
            return (a, b) =>
            {
                object va = p.GetValue(a), vb = p.GetValue(b);
                if (va is IComparable ca && vb != null && va.GetType() == vb.GetType()) return ca.CompareTo(vb);
                return string.Compare(Convert.ToString(va), Convert.ToString(vb), StringComparison.CurrentCulture);
            };
        }

        private void SetupColumns()
        {
            Grid.Cols.Count = _columns.Count;
            Grid.Cols.Fixed = 0;
            Grid.Rows.Fixed = 1;
            for (int i = 0; i < _columns.Count; i++)
            {
                var (prop, attr) = _columns[i];
                Column c = Grid.Cols[i];
                c.Name = prop.Name;
                c.Caption = attr.GetCaption(prop.Name);
                if (attr.Width > 0) c.Width = attr.Width;
                c.AllowEditing = attr.AllowEditing && prop.CanWrite;
                c.AllowResizing = attr.AllowResize;
                c.AllowSorting = attr.AllowSorting;
                c.DataType = prop.PropertyType;
            }
        }

        private void LoadRows()
        {
            if (Grid == null) return;
            Grid.BeginUpdate();
            try
            {
                Grid.Rows.Count = Grid.Rows.Fixed + _data.Count;
                for (int i = 0; i < _data.Count; i++) FillRow(Grid.Rows.Fixed + i, _data[i]);
            }
            finally { Grid.EndUpdate(); }
            OnRowsLoaded();
            OnAfterDataLoaded?.Invoke(this);
        }

        /// <summary>Called when <see cref="BindGrid"/> has set up the grid's columns.</summary>
        protected virtual void OnGridBound()
        {
        }

        /// <summary>Called when the rows were (re)built, before <see cref="OnAfterDataLoaded"/>.</summary>
        protected virtual void OnRowsLoaded()
        {
        }

        protected virtual void FillRow(int row, T item)
        {
            Row r = Grid.Rows[row];
            r.UserData = item;
            for (int c = 0; c < _columns.Count; c++) Grid[row, c] = _columns[c].prop.GetValue(item);
            if (_rowStyleProperty != null)
            {
                string style = _rowStyleProperty.GetValue(item) as string;
                r.Style = style == null ? null : Grid.Styles[style];
            }
            if (_isVisibleProperty != null) r.Visible = (bool)_isVisibleProperty.GetValue(item);
        }

        /// <summary>Follows the bound collection: added items become the last rows, removed items lose their rows.</summary>
        private void Source_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                BindData((IEnumerable<T>)sender);
                return;
            }
            foreach (T item in (e.OldItems ?? new T[0]).OfType<T>())
            {
                if (_data.Remove(item) && item is INotifyPropertyChanged n) n.PropertyChanged -= Item_PropertyChanged;
            }
            foreach (T item in (e.NewItems ?? new T[0]).OfType<T>())
            {
                _data.Add(item);
                if (item is INotifyPropertyChanged n) n.PropertyChanged += Item_PropertyChanged;
            }
            LoadRows();
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Grid == null || !(sender is T item)) return;
            for (int i = Grid.Rows.Fixed; i < Grid.Rows.Count; i++)
                if (ReferenceEquals(Grid.Rows[i].UserData, item)) { FillRow(i, item); break; }
        }

        private void Grid_BeforeSort(object sender, SortColEventArgs e)
        {
            // The binding orders its data itself, so the rows keep matching the list.
            e.Cancel = true;
            Sort(Grid.Cols[e.Col].Name, (e.Order & SortFlags.Descending) == 0);
        }

        private void Grid_AfterEdit(object sender, RowColEventArgs e)
        {
            T item = GetRowData(e.Row);
            if (item == null || e.Col < 0 || e.Col >= _columns.Count) return;
            PropertyInfo p = _columns[e.Col].prop;
            if (!p.CanWrite) return;
            object v = Grid[e.Row, e.Col];
            try
            {
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                p.SetValue(item, v == null || t.IsInstanceOfType(v) ? v : Convert.ChangeType(v, t));
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                // A value the property cannot take: the row shows the item's value again.
            }
            FillRow(e.Row, item);
        }

        private void Grid_Click(object sender, EventArgs e)
        {
            if (OnCellClicked == null) return;
            var p = Grid.PointToClient(System.Windows.Forms.Control.MousePosition);
            HitTestInfo hit = Grid.HitTest(p.X, p.Y);
            T item = GetRowData(hit.Row);
            if (item != null && hit.Column >= 0 && hit.Column < Grid.Cols.Count) OnCellClicked(item, Grid.Cols[hit.Column].Name);
        }

        private void Grid_SelChange(object sender, EventArgs e)
        {
            OnRowSelectionChanged?.Invoke(GetSelectedData().ToList());
        }

        protected virtual void UnhookGrid()
        {
            if (Grid == null) return;
            Grid.BeforeSort -= Grid_BeforeSort;
            Grid.AfterEdit -= Grid_AfterEdit;
            Grid.Click -= Grid_Click;
            Grid.SelChange -= Grid_SelChange;
        }

        public void Dispose()
        {
            foreach (INotifyPropertyChanged item in _data.OfType<INotifyPropertyChanged>()) item.PropertyChanged -= Item_PropertyChanged;
            if (_source != null) _source.CollectionChanged -= Source_CollectionChanged;
            _source = null;
            UnhookGrid();
            Grid = null;
        }
    }
}
