using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>Sort order of a table (one member per meaning; see README.md for other spellings).</summary>
    /// <summary>How a table's rows are sorted (numbered as the API's sort order).</summary>
    public enum SortedOrder
    {
        NotSorted = 0,
        Descending = 1,
        Ascending = 2
    }

    /// <summary>A drawing whose custom (user-defined) properties can be shown as table columns.</summary>
    public interface ICustomPropertiesSource
    {
        IEnumerable<string> CustomPropertyNames { get; }
    }

    /// <summary>One column of a drawing table: its property name, header text and visibility.</summary>
    public class TableColumnSetting
    {
        public TableColumnSetting() { }

        public TableColumnSetting(string name, bool visible)
        {
            Name = name;
            Visible = visible;
        }

        public string Name { get; set; }

        private string _caption;

        /// <summary>Header text; the name until set.</summary>
        public string Caption
        {
            get => _caption ?? Name;
            set => _caption = value;
        }

        public bool Visible { get; set; } = true;

        public TableColumnSetting Clone() => (TableColumnSetting)MemberwiseClone();

        public override string ToString() => Name;
    }

    /// <summary>
    /// The columns of a drawing table in display order. Only visible columns make up the table
    /// (<see cref="ColsCount"/>, <see cref="GetHeader"/>); sort columns are indices of visible
    /// columns (-1: none).
    /// </summary>
    public class TableColumns : List<TableColumnSetting>, QUADATO.Harness.Core.Interfaces.ITableColumns
    {
        public TableColumns() { }

        public TableColumns(IEnumerable<TableColumnSetting> columns) : base(columns) { }

        public int ColsCount() => this.Count(c => c.Visible);

        /// <summary>Removes every column setting.</summary>
        public void ClearCols() => Clear();

        public IEnumerable<string> GetVisibleColumns() => this.Where(c => c.Visible).Select(c => c.Name);

        public string[] GetHeader() => GetHeader(true);

        /// <summary>Header texts of the visible columns, or of all columns when <paramref name="onlyVisible"/> is false.</summary>
        public string[] GetHeader(bool onlyVisible) => this.Where(c => c.Visible || !onlyVisible).Select(c => c.Caption).ToArray();

        /// <summary>
        /// Adds a column (hidden) for each custom property of the drawing that the columns lack.
        /// A drawing tells its custom properties through <see cref="ICustomPropertiesSource"/>.
        /// </summary>
        public void UpdateCustomPropsList(object drawing)
        {
            if (!(drawing is ICustomPropertiesSource source))
                return;
            foreach (var name in source.CustomPropertyNames)
                if (!ContainsKey(name))
                    Add(new TableColumnSetting(name, false));
        }

        /// <summary>Sets the visibility of the column of that name (if there is one).</summary>
        protected void SetColumnVisible(string name, bool visible)
        {
            foreach (var c in this.Where(c => c.Name == name))
                c.Visible = visible;
        }

        /// <summary>Adds a column of that property name with the given visibility.</summary>
        public void Add(string name, bool visible) => Add(new TableColumnSetting(name, visible));

        public bool ContainsKey(string name) => this.Any(c => c.Name == name);

        /// <summary>The column of that property name (null when there is none).</summary>
        public TableColumnSetting this[string name] => this.FirstOrDefault(c => c.Name == name);

        public bool IsColumnVisible(string name) => this.Any(c => c.Name == name && c.Visible);

        /// <summary>
        /// Takes order and visibility from display settings (Text: column name, Value: visible).
        /// Named columns come first in the settings' order; the others follow as they were.
        /// </summary>
        public void InitiateFromTableColumnSettings(IEnumerable<StringBoolStringTriple> settings)
        {
            var ordered = new List<TableColumnSetting>();
            foreach (var s in settings)
            {
                var col = this.FirstOrDefault(c => c.Name == s.Text);
                if (col == null || ordered.Contains(col))
                    continue;
                col.Visible = s.Value;
                ordered.Add(col);
            }
            ordered.AddRange(this.Where(c => !ordered.Contains(c)).ToList());
            Clear();
            AddRange(ordered);
        }

        /// <summary>
        /// The sort column in these columns for a sort column of <paramref name="oldColumns"/>:
        /// the visible index of the same column here, -1 when it is gone or hidden.
        /// </summary>
        public int GetNewSortColumn(int oldSortColumn, TableColumns oldColumns)
        {
            var oldVisible = oldColumns?.Where(c => c.Visible).ToList();
            if (oldVisible == null || oldSortColumn < 0 || oldSortColumn >= oldVisible.Count)
                return -1;
            var name = oldVisible[oldSortColumn].Name;
            return this.Where(c => c.Visible).Select(c => c.Name).ToList().IndexOf(name);
        }

        public virtual TableColumns Clone()
        {
            // The column sets take only optional arguments (init, assignEvent), which reflection does
            // not count as a parameterless constructor: those get their defaults.
            const System.Reflection.BindingFlags any = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
            var type = GetType();
            var copy = (TableColumns)(type.GetConstructor(any, null, System.Type.EmptyTypes, null) != null
                ? System.Activator.CreateInstance(type, true)
                : System.Activator.CreateInstance(type, any | System.Reflection.BindingFlags.OptionalParamBinding, null, new object[] { System.Type.Missing }, null));
            copy.Clear();
            copy.AddRange(this.Select(c => c.Clone()));
            return copy;
        }
    }
}
