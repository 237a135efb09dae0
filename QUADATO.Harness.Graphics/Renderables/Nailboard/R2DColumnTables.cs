/*
 * Gives each kind of drawing table its own typed column set on top of the shared R2DTable base.
 * The generic base stores one column object per table and passes position, content, caption, note,
 * widths, settings and the register flag straight through to R2DTable. Each derived table fixes
 * the column type, substitutes a fresh column set when the caller passes null, and exposes Columns
 * again under its own property name. A few tables add flags for unconnected rows or direct access
 * to their table configuration.
 */
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>A drawing table that shows a column set of its own (<typeparamref name="TCols"/>).</summary>
    public abstract class R2DColumnsTable<TCols> : R2DTable where TCols : TableColumns
    {
        /// <summary>
        /// The only store behind Columns and behind every derived class's alias property, so
        /// writing through either name replaces the same object.
        /// </summary>
        private TCols _cols;

        /// <param name="cols">The columns; a table read back from a drawing has none yet, so each table passes
        /// fresh ones, which its occurrence fills from its report.</param>
        protected R2DColumnsTable(Point3 topPosition, Point3 bottomPosition, string[,] content, string caption, string note, TCols cols, float[] colWidths, TableSettings settings, bool register)
            : base(topPosition, bottomPosition, content, caption, note, colWidths, settings ?? new TableSettings(), register)
        {
            // The base call has already turned a null settings into a default TableSettings, which
            // is why the harness, notes and cable-units tables can pass null for it. The cols
            // argument itself is not null-checked here; the derived constructors do that before
            // calling.
            _cols = cols;
        }

        /// <summary>The columns shown; the content is refreshed by the table's occurrence when they change.</summary>
        public TCols Columns
        {
            get => _cols;
            // The setter only swaps the reference and accepts null; it does not redraw or rebuild
            // the content itself, so whatever relies on new columns has to refresh the table
            // afterwards.
            set => _cols = value;
        }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>
    /// Connector table; besides its columns it carries two row filters, both true by default, so
    /// pins without a wire and wires without a pin are both listed until switched off.
    /// </summary>
    public class R2DConnectorTable : R2DColumnsTable<ConnectorTableCols>
    {
        /// <summary>
        /// A null cols becomes an empty ConnectorTableCols, so Columns is non-null right after
        /// construction; every table below follows the same pattern with its own column type.
        /// </summary>
        public R2DConnectorTable(Point3 topPosition, Point3 bottomPosition, string[,] content, string caption, string note, ConnectorTableCols cols, float[] colWidths, TableSettings settings, bool register)
            : base(topPosition, bottomPosition, content, caption, note, cols ?? new ConnectorTableCols(), colWidths, settings, register) { }

        /// <summary>
        /// Alias of Columns: reads and writes go to the same field, so the two names can never
        /// disagree.
        /// </summary>
        public ConnectorTableCols ConnTableCols { get => Columns; set => Columns = value; }

        /// <summary>Whether rows of pins without a wire are listed.</summary>
        public bool UnconnectedPins { get; set; } = true;

        /// <summary>Whether rows of wires without a pin are listed.</summary>
        public bool UnconnectedWires { get; set; } = true;
    }

    /// <summary>
    /// Adds nothing beyond the typed column set; a table built with null columns starts with a new
    /// AssemblyTableCols.
    /// </summary>
    public class R2DAssemblyTable : R2DColumnsTable<AssemblyTableCols>
    {
        public R2DAssemblyTable(Point3 topPosition, Point3 bottomPosition, string[,] content, string caption, string note, AssemblyTableCols cols, float[] colWidths, TableSettings settings, bool register)
            : base(topPosition, bottomPosition, content, caption, note, cols ?? new AssemblyTableCols(), colWidths, settings, register) { }

        public AssemblyTableCols AssemblyTableCols { get => Columns; set => Columns = value; }
    }

    public class R2DAccessoryListTable : R2DColumnsTable<AccessoryListTableCols>
    {
        public R2DAccessoryListTable(Point3 topPosition, Point3 bottomPosition, string[,] content, string caption, string note, AccessoryListTableCols cols, float[] colWidths, TableSettings settings, bool register)
            : base(topPosition, bottomPosition, content, caption, note, cols ?? new AccessoryListTableCols(), colWidths, settings, register) { }

        public AccessoryListTableCols AccessoryListTableCols { get => Columns; set => Columns = value; }
    }

    public class R2DPartAccessoryTable : R2DColumnsTable<PartAccessoryCols>
    {
        public R2DPartAccessoryTable(Point3 topPosition, Point3 bottomPosition, string[,] content, string caption, string note, PartAccessoryCols cols, float[] colWidths, TableSettings settings, bool register)
            : base(topPosition, bottomPosition, content, caption, note, cols ?? new PartAccessoryCols(), colWidths, settings, register) { }

        public PartAccessoryCols PartAccessoryCols { get => Columns; set => Columns = value; }
    }

    /// <summary>
    /// Has its own copies of the two unconnected-row flags, also true by default and independent of
    /// the connector table's.
    /// </summary>
    public class R2DSpecialComponentsTable : R2DColumnsTable<SpecialComponentsTableCols>
    {
        public R2DSpecialComponentsTable(Point3 topPosition, Point3 bottomPosition, string[,] content, string caption, string note, SpecialComponentsTableCols cols, float[] colWidths, TableSettings settings, bool register)
            : base(topPosition, bottomPosition, content, caption, note, cols ?? new SpecialComponentsTableCols(), colWidths, settings, register) { }

        public SpecialComponentsTableCols SpecialComponentsTableCols { get => Columns; set => Columns = value; }

        /// <summary>Whether rows of pins without a wire are listed.</summary>
        public bool UnconnectedPins { get; set; } = true;

        /// <summary>Whether rows of wires without a pin are listed.</summary>
        public bool UnconnectedWires { get; set; } = true;
    }

    public class R2DPatternLegendTable : R2DColumnsTable<PatternLegendTableCols>
    {
        public R2DPatternLegendTable(Point3 topPosition, Point3 bottomPosition, string[,] content, string caption, string note, PatternLegendTableCols cols, float[] colWidths, TableSettings settings, bool register)
            : base(topPosition, bottomPosition, content, caption, note, cols ?? new PatternLegendTableCols(), colWidths, settings, register) { }

        /// <summary>
        /// Although named like the base constraint type TableColumns, this property returns and
        /// stores the pattern legend's own PatternLegendTableCols.
        /// </summary>
        public PatternLegendTableCols TableColumns { get => Columns; set => Columns = value; }
    }

    public class R2DBOMTable : R2DColumnsTable<BOMTableCols>
    {
        public R2DBOMTable(Point3 topPosition, Point3 bottomPosition, string[,] content, string caption, string note, BOMTableCols cols, float[] colWidths, TableSettings settings, bool register)
            : base(topPosition, bottomPosition, content, caption, note, cols ?? new BOMTableCols(), colWidths, settings, register) { }

        public BOMTableCols BOMTableCols { get => Columns; set => Columns = value; }
    }

    public class R2DControlPathTable : R2DColumnsTable<ControlPathTableCols>
    {
        public R2DControlPathTable(Point3 topPosition, Point3 bottomPosition, string[,] content, string caption, string note, ControlPathTableCols cols, float[] colWidths, TableSettings settings, bool register)
            : base(topPosition, bottomPosition, content, caption, note, cols ?? new ControlPathTableCols(), colWidths, settings, register) { }

        public ControlPathTableCols ControlPathTableCols { get => Columns; set => Columns = value; }
    }

    public class R2DSurfProtTable : R2DColumnsTable<SurfProtTableCols>
    {
        public R2DSurfProtTable(Point3 topPosition, Point3 bottomPosition, string[,] content, string caption, string note, SurfProtTableCols cols, float[] colWidths, TableSettings settings, bool register)
            : base(topPosition, bottomPosition, content, caption, note, cols ?? new SurfProtTableCols(), colWidths, settings, register) { }

        public SurfProtTableCols SurfProtTableCols { get => Columns; set => Columns = value; }
    }

    public class R2DWireRunTable : R2DColumnsTable<WireRunTableCols>
    {
        public R2DWireRunTable(Point3 topPosition, Point3 bottomPosition, string[,] content, string caption, string note, WireRunTableCols cols, float[] colWidths, TableSettings settings, bool register)
            : base(topPosition, bottomPosition, content, caption, note, cols ?? new WireRunTableCols(), colWidths, settings, register) { }

        public WireRunTableCols WireRunTableCols { get => Columns; set => Columns = value; }
    }

    /// <summary>
    /// Unlike the nailboard tables above, its constructor takes no settings.
    /// </summary>
    public class R2DHarnessesTable : R2DColumnsTable<HarnessesTableCols>
    {
        /// <summary>
        /// Passes null settings, which the base replaces with a default TableSettings, so this
        /// table always starts with default settings.
        /// </summary>
        public R2DHarnessesTable(Point3 topPosition, Point3 bottomPosition, string[,] content, string caption, string note, HarnessesTableCols cols, float[] colWidths, bool register)
            : base(topPosition, bottomPosition, content, caption, note, cols ?? new HarnessesTableCols(), colWidths, null, register) { }

        public HarnessesTableCols TableCols { get => Columns; set => Columns = value; }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.CableDrawing
{
    public class R2DCCuNotesTable : R2DColumnsTable<CuNotesTableCols>
    {
        /// <summary>
        /// Also passes null settings and therefore starts with a default TableSettings; a null cols
        /// becomes a new CuNotesTableCols.
        /// </summary>
        public R2DCCuNotesTable(Point3 topPosition, Point3 bottomPosition, string[,] content, string caption, string note, CuNotesTableCols cols, float[] colWidths, bool register)
            : base(topPosition, bottomPosition, content, caption, note, cols ?? new CuNotesTableCols(), colWidths, null, register) { }

        public CuNotesTableCols TableCols { get => Columns; set => Columns = value; }

        /// <summary>
        /// Read-only view of the base's TableConfigurationUI. This is the same object that
        /// SetTableContent writes into. That method only sets TContent, turning null into an empty
        /// 0 x 0 array, and does not lay the table out.
        /// </summary>
        public TableConfiguration TableConfig => TableConfigurationUI;

        /// <summary>Replaces the content without laying the table out (callers refresh it next).</summary>
        public void SetTableContent(string[,] content) => TableConfigurationUI.TContent = content ?? new string[0, 0];
    }

    public class R2DCCableUnitsTable : R2DColumnsTable<CableUnitsTableCols>
    {
        /// <summary>
        /// Same construction as the notes table: default settings, and a new CableUnitsTableCols
        /// when cols is null.
        /// </summary>
        public R2DCCableUnitsTable(Point3 topPosition, Point3 bottomPosition, string[,] content, string caption, string note, CableUnitsTableCols cols, float[] colWidths, bool register)
            : base(topPosition, bottomPosition, content, caption, note, cols ?? new CableUnitsTableCols(), colWidths, null, register) { }

        /// <summary>
        /// Alias of Columns under the name the notes table also uses, so code holding either table
        /// sees its columns as TableCols.
        /// </summary>
        public CableUnitsTableCols TableCols { get => Columns; set => Columns = value; }
    }
}
