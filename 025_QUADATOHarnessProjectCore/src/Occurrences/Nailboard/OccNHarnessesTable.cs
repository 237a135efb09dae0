/*
 * Shows the nailboard's harness report as a table occurrence. Rows come from
 * Nailboard.HarnessReport through TableTools, either unsorted for a plain rebind or sorted by the
 * current sort column and order when the column set is replaced. The serialized _tableColumns
 * field is the state both column setters share, and each setter refreshes the renderable only when
 * one of the expected type exists. Applying a display configuration clones the columns, reloads
 * them from the style's column settings and assigns them back through TableColumns, so that
 * setter's refresh path runs before the table is fitted.
 */
using Persistence = QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using static QUADATO.Harness.Common.Uvp.UVPEnvironment;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [ApiClass(DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Nailboard,
        ApiName = "OccNbHarnessesTable")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "AvoidApplyDisplayConfiguration" })]
    [Persistence.SerializedClass("OccNHarnessesTable")]
    [UvpClass("OccNHarnessesTable", "OCC_TYPE.nHARNESSES_TABLE", "OCC_TYPE.nHARNESSES_TABLE", "Studio", Studio)]    
    public class OccNHarnessesTable : OccNTable, ITranslateableTableOccurrence
    {
        #region Members
        // Shared by the TableColumns and HarnessesTableTableCols properties; replacing it through
        // either property is what triggers a content refresh.
        [Persistence.Serialized("tblcols")]
        protected HarnessesTableCols _tableColumns;
        #endregion

        #region Constructors/Destructors

        public OccNHarnessesTable()
        {
            Initialize();
        }

        public OccNHarnessesTable(Flex2DDrawing drawing2D)
            : base(drawing2D)
        {
            Initialize();
        }

        // Runs from both constructors, after the base constructor, so Drawing is whatever the base
        // set up by then.
        private void Initialize()
        {
            _independent = true;
            _treeNodeVisible = true;

            _type = OCC_TYPE.nHARNESSES_TABLE;
            _tableColumns = new HarnessesTableCols(true);
            _tableColumns.UpdateCustomPropsList(Drawing);
            // The column at index 4 starts hidden, which assumes the set built by
            // HarnessesTableCols(true) has at least five columns.
            _tableColumns[4].Visible = false;          
            
        }
        #endregion

        #region Methods

        // Sorts the report rows by the column index and order passed in; the column setters use
        // this so refreshed content keeps the user's sort.
        private string[,] GetTableContent(HarnessesTableCols cols, int sortCol, SortedOrder sortOrder)
        {
            ReportEntryLightList harnessReport = Nailboard.HarnessReport;
            return TableTools.GetTableContentSorted(this, harnessReport, sortCol, sortOrder);
        }

        // Unsorted variant used by RebindContent; the same report is read fresh on every call.
        public override string[,] GetTableContent()
        {
            ReportEntryLightList harnessReport = Nailboard.HarnessReport;
            return TableTools.GetTableContent(this, harnessReport);
        }

        public override void RebindContent()
        {
            // Nothing is refreshed when no renderable exists or it is not an R2DTable.
            if (GetRenderable() is R2DTable r2dTable)
            {
                r2dTable.RefreshContent(GetTableContent(), GetTableContentData(), Singleton<UserTranslation>.Instance["Nailboard", "HarnessesTableCaption"]);
            }
        }
        #endregion

        #region Style methods

        // Base configuration is applied first. The columns are then cloned, so the live instance
        // is not modified in place, and assigned through the setter so the renderable refreshes.
        // FitTable runs last, so sizing sees the new content.
        protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
        {
            base.ApplyDisplayConfiguration(style);
            TableUtilities.SetTableConfiguration(this, style.AsNailboardDisplayConfiguration.HarnessesTable);
            TableColumns tcSettings = TableColumns.Clone();
            tcSettings.InitiateFromTableColumnSettings(style.AsNailboardDisplayConfiguration.HarnessesTable.TableColumnSettings);
            TableColumns = tcSettings;
            FitTable();
        }
        #endregion

        #region Table properties
        /// <summary>
        /// This is set in user interface.
        /// 
        /// Returns table columns reference or getter.
        /// </summary>
        public override TableColumns TableColumns
        {
            get
            {
                return _tableColumns;
            }
            set
            {
                // Null or any other TableColumns type is ignored, leaving the current columns
                // unchanged.
                if (!(value is HarnessesTableCols htc))
                    return;

                _tableColumns = value as HarnessesTableCols;
                // UpdateDecorations runs even when there is no R2DHarnessesTable to refresh.
                if (GetRenderable() is R2DHarnessesTable r2dHarnessesTable)
                {
                    r2dHarnessesTable.TableCols = htc;
                    // The sort column and order come from this occurrence's TableConfigurationUI
                    // settings.
                    r2dHarnessesTable.RefreshContent(GetTableContent(htc, TableConfigurationUI.TSettings.SortColumn, TableConfigurationUI.TSettings.SortOrder), GetTableContentData());
                }
                UpdateDecorations();
            }
        }

        /// <summary>
        /// Table configuration for property grid.
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.TableEditorNB",
            Name = "pgnTable", Description = "pgdTable", Category = "pgcAdvanced")]
        [ForceRefresh]
        public override TableConfiguration TableConfigurationUI
        {
            get
            {
                var tc = base.TableConfigurationUI;
                if (tc != null)
                {
                    // Set on every read, so any configuration handed to the property grid keeps
                    // headers locked.
                    tc.LockContent = true; // You cannot change headers
                }
                
                    return tc;
            }
            set
            {
                base.TableConfigurationUI = value;
            }
        }


        /// <summary>
        /// Table cols configuration for property grid.
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ColumnsTableEditor", Name = "pgnColumns", Description = "pgdColumns", Category = "pgcAdvanced")]
        [ForceRefresh]
        public HarnessesTableCols HarnessesTableTableCols
        {
            get
            {
                return _tableColumns;
            }
            set
            {
                // Unlike TableColumns, this setter reads the sort settings from the renderable's
                // own configuration and does not call UpdateDecorations.
                R2DHarnessesTable harnessesTable = GetRenderable() as R2DHarnessesTable;                
                HarnessesTableCols oldColumns = _tableColumns;
                _tableColumns = value;
                if (harnessesTable != null)
                {
                    var tableSettings = harnessesTable.TableConfigurationUI.TSettings;
                    // The sort column is remapped to the new column set before the refresh, so
                    // sorting follows the same column after columns are added or removed. The
                    // previous column set is kept so it can be compared with the new one.
                    tableSettings.SortColumn = value.GetNewSortColumn(tableSettings.SortColumn, oldColumns);
                    harnessesTable.RefreshContent(GetTableContent(value, tableSettings.SortColumn, tableSettings.SortOrder), GetTableContentData());
                }
            }
        }
        #endregion
    }
}
