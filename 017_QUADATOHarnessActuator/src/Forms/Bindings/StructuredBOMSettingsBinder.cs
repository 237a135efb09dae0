/*
 * Binds structured BOM groups to an editable grid with four columns: criterion, external group
 * name, output flag, and a view column showing whether the group validates. Whether the name and
 * output can be edited follows the EPIS dialog configuration. A changed value raises
 * OnValidationChanged and reloads that group's row so its validity image updates. When outputs are
 * enabled, a left click on the view cell of a single selected row raises OnGroupPreview with the
 * group as sender.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Actuator.Properties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Primitives.Grids;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Report.StructuredBOM;
using QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis;

namespace QUADATO.Harness.Actuator.Forms.Bindings
{
    public class StructuredBOMSettingsBinder : FlexBinderRowEditable<IReportable<StructuredBOMGroup>, StructuredBOMGroup>
    {
        private const string COL_NAME_CRITERION = "Criterion";
        private const string COL_NAME_EXTERNALGROUPNAME = "ExternalGroupName";
        private const string COL_NAME_OUTPUT = "Output";
        private const string COL_NAME_VIEW = "View";

        private static readonly Bitmap ViewImageValid = Resources._16_ResolveTask;
        private static readonly Bitmap ViewImageInvalid = Resources._16_Exclamation;

        /// <summary>
        /// Resolved from the IoC container at construction. Its dialog configuration decides which
        /// columns are editable and whether preview clicks are handled.
        /// </summary>
        private readonly IEPISInfo _episInfo = SimpleIoCContainer.GetInstance<IEPISInfo>();

        public event EventHandler OnGroupPreview;
        public event EventHandler OnValidationChanged;

        protected override void Grid_BeforeEdit(object sender, RowColEventArgs e)
        {
            base.Grid_BeforeEdit(sender, e);
            // Editing is cancelled for columns with an empty name, after the base handler has run.
            if (_grid.Cols[e.Col].Name == "")
            {
                e.Cancel = true;
            }
        }

        protected override string GetSortingIdentifier()
        {
            return String.Empty;
        }

        protected override void SetRowData(StructuredBOMGroup data, Row R, RowData<StructuredBOMGroup> RD)
        {
            R[COL_NAME_CRITERION] = data.CriterionValue;
            R[COL_NAME_EXTERNALGROUPNAME] = data.ExternalGroupName;
            R[COL_NAME_OUTPUT] = data.Output;
            // Validity is recomputed on every row load, which is why a change reloads the row.
            R[COL_NAME_VIEW] = data.Validate() ? ViewImageValid : ViewImageInvalid;
        }

        protected override bool UpdateValue(StructuredBOMGroup data, string columnName, object value, int row, int col)
        {
            var anyChange = false;
            // Only the external group name and output columns are written back. Any other column
            // leaves the group untouched and anyChange false.
            if (columnName == COL_NAME_EXTERNALGROUPNAME)
            {
                // ToString is called on the new cell value, so a null value throws here.
                anyChange = data.ExternalGroupName != value.ToString();
                data.ExternalGroupName = value.ToString();
            }
            else if (columnName == COL_NAME_OUTPUT)
            {
                // The cast relies on the column's bool data type. Comparing before assigning means
                // anyChange reflects a real change, such as false to true.
                anyChange = data.Output != (bool)value;
                data.Output = (bool)value;
            }

            if (anyChange)
            {
                // Listeners learn of the change before the row reloads.
                OnValidationChanged?.Invoke(this, EventArgs.Empty);

                // find the row related to this group and reload it
                var relatedRows = _grid.Rows
                    .ToList<Row>()
                    .FirstOrDefault(r => (r.UserData as RowData<StructuredBOMGroup>)?.Data == data);

                // The row is found by comparing the bound group by reference; if no row matches,
                // null is passed to ReloadSingle.
                ReloadSingle(relatedRows);
            }

            // The base update runs in every case, after any reload.
            return base.UpdateValue(data, columnName, value, row, col);
        }

        protected override RowData<StructuredBOMGroup> CreateNewRowData(StructuredBOMGroup D)
        {
            return new RowData<StructuredBOMGroup>(D, 0);
        }

        protected override void SetColumns()
        {
            var colCriterion = _grid.Cols.Add();
            colCriterion.Name = COL_NAME_CRITERION;
            colCriterion.Caption = LRS.Instance["Epis", "StructuredBOM.criterion", COL_NAME_CRITERION];
            colCriterion.DataType = typeof(string);
            { colCriterion.AllowEditing = false; };
            colCriterion.AllowSorting = false;

            var colExternalgroupname = _grid.Cols.Add();
            colExternalgroupname.Name = COL_NAME_EXTERNALGROUPNAME;
            colExternalgroupname.Caption = LRS.Instance["Epis", "StructuredBOM.externalGroupName", COL_NAME_EXTERNALGROUPNAME];
            colExternalgroupname.DataType = typeof(string);
            { colExternalgroupname.AllowEditing = _episInfo.Config.StructuredBom.Dialog.ExternalGroupNamesEnabled; };
            colExternalgroupname.AllowSorting = false;
            // A single-line text box serves as the cell editor for group names.
            TextBoxStd textbox = new TextBoxStd();
            textbox.Multiline = false;
            colExternalgroupname.Editor = textbox;

            var colOutput = _grid.Cols.Add();
            colOutput.Name = COL_NAME_OUTPUT;
            colOutput.Caption = LRS.Instance["Epis", "StructuredBOM.output", COL_NAME_OUTPUT];
            colOutput.DataType = typeof(bool);
            { colOutput.AllowEditing = _episInfo.Config.StructuredBom.Dialog.OutputsEnabled; };
            colOutput.AllowSorting = false;

            var colView = _grid.Cols.Add();
            colView.Name = COL_NAME_VIEW;
            colView.Caption = LRS.Instance["Library", COL_NAME_VIEW, COL_NAME_VIEW];
            colView.DataType = typeof(Image);
            colView.ImageAlign = ImageAlignEnum.LeftCenter;
            { colView.AllowEditing = false; };
            colView.AllowSorting = false;

            base.SetColumns();
        }

        protected override void MouseClick(object sender, MouseEventArgs e)
        {
            // Only left clicks are handled.
            if (e.Button != MouseButtons.Left)
                return;

            try
            {
                // All of these must hold: a subscriber exists, a column is current, outputs are
                // enabled, the view column was clicked, and exactly one row is selected.
                if (OnGroupPreview != null &&
                    Grid.Col != -1 &&
                    _episInfo.Config.StructuredBom.Dialog.OutputsEnabled &&
                    Grid.Cols[Grid.Col].Name == COL_NAME_VIEW &&
                    Grid.GetSelectedRows().Count() == 1)
                {
                    var data = (Grid.Rows[Grid.Row].UserData as RowData<StructuredBOMGroup>)?.Data;
                    if (data != null)
                        OnGroupPreview(data, EventArgs.Empty);

                    // The cursor moves off the view column once the preview has been raised.
                    Grid.Col = 0;
                }
            }
            catch (Exception ex)
            {
                // Any failure while raising the preview is reported through an assertion carrying
                // the exception message, and it does not propagate.
                RedPillMod.Assert(false, "dev.owner", "Failed to generate group preview dialog (" + ex.Message + ")");
            }
        }
    }
}
