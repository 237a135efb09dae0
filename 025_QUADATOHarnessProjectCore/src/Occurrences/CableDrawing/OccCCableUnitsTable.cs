/*
 * Lists the drawing's cable units as a table occurrence: rows come from the drawing's
 * CableUnitsReport, are formatted by TableTools and are shown through an R2DTable renderable. Both
 * constructors run Initialize, which sets the occurrence type and builds the column set held in
 * _tableColumns. The TableColumns and CableUnitsTableCols setters replace that set and, when the
 * renderable is an R2DCCableUnitsTable, refill it using the current sort column and order.
 * ApplyDisplayConfiguration copies the style's column settings onto a clone and assigns it back
 * through the TableColumns setter, so the renderable is refreshed before the table is refitted.
 */
namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    using QUADATO.Harness.CodeGenAttributes;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Common.Interfaces;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.Common.Uvp;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Attributes;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Core.Lrs;
    using QUADATO.Harness.Core.Relations;
    using QUADATO.Harness.Graphics.Renderables;
    using QUADATO.Harness.Graphics.Renderables.CableDrawing;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Nailboard;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.PlatformCore.Interfaces;
    using QUADATO.Harness.Primitives;
    using QUADATO.Harness.ProjectCore.Organization;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.ProjectCore.Tools;
    using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
    using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
    using System.Linq;
    using QUADATO.Harness.MathLib.Geometries;
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.Graphics.Renderables.Lib2D;
    using QUADATO.Harness.Graphics.GraphicsControls;
    using QUADATO.Harness.Graphics.NonInclude;

    /// <summary>
    /// Occurrence representing CableUnitsTable.
    /// </summary>
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project, ApiName = "OccCdCableUnitsTable")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Selectable", "LibraryName", "Supplier", "Manufacturer", "ERPNumber", "ManufacturingColor", "LeadTime", "Temperature", "MinimumOrderQuantity", "CostPerItem", "CostPerUnit", "WeightPerItem", "WeightPerUnit", "Width_VH", "Color", "Rotation_VH", "Scale_VH", "AvoidApplyDisplayConfiguration" })]
    [SerializedClass("OccCCableUnitsTable")]
    [UvpClass("OccCCableUnitsTable", "OCC_TYPE.cCABLEUNITS_TABLE", "OCC_TYPE.cCABLEUNITS_TABLE", "Studio", UVPEnvironment.Designer)]
    public class OccCCableUnitsTable : OccNTable, ITranslateableTableOccurrence
    {
        /// <summary>
        /// Serialized table columns.
        /// </summary>
        [Serialized("tblcols")]
        protected CableUnitsTableCols _tableColumns;

        /// <summary>
        /// Initializes a new instance of the <see cref="OccCCableUnitsTable"/> class.
        /// </summary>
        public OccCCableUnitsTable()
        {
            this.Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccCCableUnitsTable"/> class.
        /// </summary>
        /// <param name="drawing2D">The drawing2ds.</param>
        public OccCCableUnitsTable(Flex2DDrawing drawing2D)
            : base(drawing2D)
        {
            this.Initialize();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            this._independent = true; // occ not bound to any drawing content occurrences
            this._treeNodeVisible = true; // initial occ state visibility
            this._type = OCC_TYPE.cCABLEUNITS_TABLE;
            this._tableColumns = new CableUnitsTableCols(true);
            // Custom property columns are read from this.Drawing, so the list reflects whatever
            // drawing the base constructor has attached.
            this._tableColumns.UpdateCustomPropsList(this.Drawing);
            // The column at index 4 starts hidden; a display configuration applied later can
            // change its visibility through InitiateFromTableColumnSettings.
            this._tableColumns[4].Visible = false;
        }

        /// <summary>
        /// Get the table content for the specified columns.
        /// </summary>
        /// <param name="cols">The columns.</param>
        /// <param name="sortCol">The sort col.</param>
        /// <param name="sortOrder">The sort sortOrder.</param>
        /// <returns>
        /// The table content as 2 d array.
        /// </returns>
        private string[,] GetTableContent(CableUnitsTableCols cols, int sortCol, SortedOrder sortOrder)
        {
            // Rows are taken from the cable drawing's report and sorted by sortCol in sortOrder;
            // the column layout is read by TableTools from this table, so callers must store the
            // new columns in _tableColumns before calling.
            ReportEntryLightList report = CableDrawing.CableUnitsReport;
            return TableTools.GetTableContentSorted(this, report, sortCol, sortOrder);
        }

        /// <summary>
        /// Gets the table content.
        /// </summary>
        /// <returns>2d array as table content</returns>
        public override string[,] GetTableContent()
        {
            ReportEntryLightList report = this.CableDrawing.CableUnitsReport;
            // Unsorted variant used by RebindContent.
            return TableTools.GetTableContent(this, report);
        }

        /// <summary>
        /// Rebinds content to table renderable.
        /// </summary>
        public override void RebindContent()
        {
            R2DTable tableRndr = this.GetRenderable() as R2DTable;
            if (tableRndr != null)
            {
                // Refreshes both cell text and cell data and sets the translated caption; when no
                // R2DTable renderable exists, nothing happens.
                tableRndr.RefreshContent(this.GetTableContent(), this.GetTableContentData(), Singleton<UserTranslation>.Instance["CableDrawing", "CableUnitsTableCaption"]);
            }
        }

        /// <summary>
        /// Apply this style to an object.
        /// </summary>
        /// <param name="style">DisplayConfiguration</param>
        protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
        {
            base.ApplyDisplayConfiguration(style);
            // General table settings come from the CableUnitsTable section of the cable drawing
            // display configuration.
            TableUtilities.SetTableConfiguration(this, style.AsCableDrawingDisplayConfiguration.CableUnitsTable);

            // Clones table columns and copy the visibility settings from table style
            TableColumns clonedTableColumns = this.TableColumns.Clone();
            // The clone is changed rather than the current columns, so the setter below receives a
            // new object and refreshes the renderable with it.
            clonedTableColumns.InitiateFromTableColumnSettings(style.AsCableDrawingDisplayConfiguration.CableUnitsTable.TableColumnSettings);

            this.TableColumns = clonedTableColumns;
            // Refitting follows the column change because column visibility can alter the table
            // size.
            this.FitTable();
        }

        /// <summary>
        /// Gets or sets the table columns.
        /// </summary>
        /// <value>
        /// The table columns.
        /// </value>
        public override TableColumns TableColumns
        {
            get
            {
                return this._tableColumns;
            }
            set
            {
                // Values of any other TableColumns type are ignored, leaving the current columns
                // and renderable unchanged.
                CableUnitsTableCols cableCols = value as CableUnitsTableCols;
                if (cableCols == null)
                {
                    return;
                }
                // Stored before the refresh so the content is built for the new columns.
                this._tableColumns = cableCols;

                // Without a cable units table renderable the columns are only stored; content
                // appears at the next rebind.
                R2DCCableUnitsTable tableRndr = this.GetRenderable() as R2DCCableUnitsTable;
                if (tableRndr != null)
                {
                    tableRndr.TableCols = cableCols;
                    // Reading TableConfigurationUI here also sets LockContent on the returned
                    // configuration.
                    tableRndr.RefreshContent(this.GetTableContent(cableCols, this.TableConfigurationUI.TSettings.SortColumn, this.TableConfigurationUI.TSettings.SortOrder), this.GetTableContentData());
                }
            }
        }

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.TableEditorNB", Name = "pgnTable", Description = "pgdTable", Category = "pgcAdvanced")]
        [ForceRefresh]
        public override TableConfiguration TableConfigurationUI
        {
            get
            {
                TableConfiguration tConfigurationUI = base.TableConfigurationUI;
                if (tConfigurationUI != null)
                {
                    // Set on every read, so each caller of the getter, including the property grid
                    // editor, receives a configuration with content locked; a null configuration
                    // passes through untouched.
                    tConfigurationUI.LockContent = true;
                }
                return tConfigurationUI;
            }
            set
            {
                base.TableConfigurationUI = value;
            }
        }

        /// <summary>
        /// Gets or sets the table columns.
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ColumnsTableEditor", Name = "pgnColumns", Description = "pgdColumns", Category = "pgcAdvanced")]
        [ForceRefresh]
        public CableUnitsTableCols CableUnitsTableCols
        {
            get
            {
                return this._tableColumns;
            }
            set
            {
                R2DCCableUnitsTable tableRndr = this.GetRenderable() as R2DCCableUnitsTable;

                // The previous columns are kept so the sort column can be remapped against them.
                CableUnitsTableCols oldTableColumns = this._tableColumns;
                // Unlike the TableColumns setter, this setter performs no type check and the
                // renderable is not given the new columns.
                this._tableColumns = value;
                if (tableRndr != null)
                {
                    // Sort settings are taken from the renderable's own configuration, not from
                    // this occurrence's TableConfigurationUI.
                    TableSettings tSettings = tableRndr.TableConfigurationUI.TSettings;
                    // GetNewSortColumn translates the old sort column index from the previous
                    // column set into the new one, so a column added or removed before it does not
                    // shift the sort to another column.
                    tSettings.SortColumn = value.GetNewSortColumn(tSettings.SortColumn, oldTableColumns);

                    // Content is rebuilt with the updated sort column and the existing sort order.
                    tableRndr.RefreshContent(this.GetTableContent(value, tSettings.SortColumn, tSettings.SortOrder), this.GetTableContentData());
                }
            }
        }
    }
}
