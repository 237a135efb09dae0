using QUADATO.Harness.Graphics.Renderables.Lib2D;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    // The column sets of the drawing tables. Their columns are filled from the report the table
    // shows (the report's properties) and from the drawing's custom properties
    // (TableColumns.UpdateCustomPropsList), so a new set starts empty; the sets differ in type
    // only, which tells the tables and display settings apart.

    /// <summary>
    /// The columns of a table of connectable objects (connector name, type, position); the report
    /// columns that only such a table shows are not offered to other tables.
    /// </summary>
    public abstract class ConnectableTableCols : TableColumns
    {
    }

    /// <summary>The columns of a connector table.</summary>
    public class ConnectorTableCols : ConnectableTableCols
    {
        /// <param name="assignEvent">Whether the table follows later changes of the report's columns.</param>
        public ConnectorTableCols(bool assignEvent = false)
        {
            AssignEvent = assignEvent;
        }

        public bool AssignEvent { get; }
    }

    /// <summary>
    /// A column set made for a new table (<see cref="Init"/>) or read from a document.
    /// </summary>
    public abstract class InitTableCols : TableColumns
    {
        protected InitTableCols(bool init)
        {
            Init = init;
        }

        /// <summary>Whether the set is being made for a new table (not read from a document).</summary>
        public bool Init { get; }
    }

    /// <summary>A column set that has the columns "PartOf" (the assembly a row belongs to) and "OccName".</summary>
    public abstract class PartOfTableCols : InitTableCols
    {
        protected PartOfTableCols(bool init) : base(init) { }

        public bool PartOfColumnVisible
        {
            get => IsColumnVisible("PartOf");
            set => SetColumnVisible("PartOf", value);
        }

        public bool NameColumnVisible
        {
            get => IsColumnVisible("OccName");
            set => SetColumnVisible("OccName", value);
        }
    }

    /// <summary>The columns of an assembly table.</summary>
    public class AssemblyTableCols : PartOfTableCols
    {
        public AssemblyTableCols(bool init = false) : base(init) { }
    }

    /// <summary>The columns of an accessory list table.</summary>
    public class AccessoryListTableCols : PartOfTableCols
    {
        public AccessoryListTableCols(bool init = false) : base(init) { }

        /// <summary>Whether the "Count" column shows.</summary>
        public bool QuantityColumnVisible
        {
            get => IsColumnVisible("Count");
            set => SetColumnVisible("Count", value);
        }
    }

    /// <summary>The columns of a part accessory table.</summary>
    public class PartAccessoryCols : InitTableCols
    {
        /// <param name="assignEvent">Made for a new table (callers name it so; see <see cref="InitTableCols.Init"/>).</param>
        public PartAccessoryCols(bool assignEvent = false) : base(assignEvent) { }
    }

    /// <summary>The columns of a special components (splice, resistor, capacitor, fuse ...) table.</summary>
    public class SpecialComponentsTableCols : InitTableCols
    {
        public SpecialComponentsTableCols(bool init = false) : base(init) { }
    }

    /// <summary>The texts shown at the legs of a splice spider.</summary>
    public class SpliceSpiderCols : InitTableCols
    {
        public SpliceSpiderCols(bool init = false) : base(init) { }
    }

    /// <summary>The columns of a surface protection pattern legend table.</summary>
    public class PatternLegendTableCols : InitTableCols
    {
        public PatternLegendTableCols(bool init = false) : base(init) { }
    }


    /// <summary>The columns of a control path table.</summary>
    public class ControlPathTableCols : InitTableCols
    {
        public ControlPathTableCols(bool init = false) : base(init) { }
    }

    /// <summary>The columns of a surface protection table.</summary>
    public class SurfProtTableCols : InitTableCols
    {
        public SurfProtTableCols(bool init = false) : base(init) { }
    }

    /// <summary>The columns of a wire run table.</summary>
    public class WireRunTableCols : InitTableCols
    {
        public WireRunTableCols(bool init = false) : base(init) { }
    }

    /// <summary>The columns of a harnesses table.</summary>
    public class HarnessesTableCols : InitTableCols
    {
        public HarnessesTableCols(bool init = false) : base(init) { }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.CableDrawing
{
    /// <summary>The columns of a cable drawing's notes table.</summary>
    public class CuNotesTableCols : Nailboard.InitTableCols
    {
        public CuNotesTableCols(bool init = false) : base(init) { }
    }

    /// <summary>The columns of a cable drawing's cable units table.</summary>
    public class CableUnitsTableCols : Nailboard.InitTableCols
    {
        public CableUnitsTableCols(bool init = false) : base(init) { }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>The columns of a bill of materials (rows that gather several objects: "ObjectNames").</summary>
    public abstract class BOMTableColsBase : Nailboard.InitTableCols
    {
        protected BOMTableColsBase(bool init) : base(init) { }
    }

    /// <summary>The columns of a bill of materials table.</summary>
    public class BOMTableCols : BOMTableColsBase
    {
        public BOMTableCols(bool init = false) : base(init) { }
    }
}
