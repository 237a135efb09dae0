using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Lib2D;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    // The column sets of the drawing tables. A set made for a new table gets the columns of the
    // report the table shows from the program's report column service (020's
    // IReportColumnServiceForNailboard: every column its formatter makes, the default ones
    // visible), or, where the service has no report for it (control path, pattern legend), its
    // fixed columns; the drawing's custom properties are added by TableColumns.UpdateCustomPropsList.
    // A set read from a document starts empty. The sets differ in type otherwise, which tells
    // the tables and display settings apart.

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
            if (assignEvent)
                InitTableCols.FillFromReport(this);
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
            if (init && HasReportColumns)
                FillFromReport(this);
        }

        /// <summary>Whether the set is being made for a new table (not read from a document).</summary>
        public bool Init { get; }

        /// <summary>Whether the table shows a report whose columns the report column service gives (the others list columns of their own).</summary>
        protected virtual bool HasReportColumns => true;

        /// <summary>Fills the set with the columns of the report its table shows.</summary>
        internal static void FillFromReport(TableColumns cols) =>
            SimpleIoCContainer.GetInstance<IReportColumnServiceForNailboard>()?.GetColumns(cols);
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

    /// <summary>
    /// The columns of a part accessory table: those of the accessory list (the report column service makes them from
    /// the accessory report and drops "PartOf" and "OccName" for this set).
    /// </summary>
    public class PartAccessoryCols : AccessoryListTableCols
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
        /// <param name="init">Made for a new table: the pattern and object type columns (both shown; 025's legend reads them by these names).</param>
        public PatternLegendTableCols(bool init = false) : base(init)
        {
            if (init)
            {
                Add("colPattern", true);
                Add("colObjectType", true);
            }
        }

        protected override bool HasReportColumns => false;
    }


    /// <summary>The columns of a control path table.</summary>
    public class ControlPathTableCols : InitTableCols
    {
        /// <param name="init">Made for a new table: the columns 025's control path table fills, by its names, all shown.</param>
        public ControlPathTableCols(bool init = false) : base(init)
        {
            if (init)
                foreach (var name in new[] { "colPathType", "colPathPartNumber", "colPathLibVariant", "colPathName", "colParentName",
                             "colPathLength", "colPathColor", "colPathOuterDim", "colPathCoreSize", "colErpNumber" })
                    Add(name, true);
        }

        protected override bool HasReportColumns => false;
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

        protected override bool HasReportColumns => false;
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
