/*
 * Fills a read-only grid that previews the report entries of one structured BOM group. Columns are
 * built first: a status image, the group criterion, then one string column for each mandatory and
 * each user-required EPIS property, named by index. Each row is then validated. A failing row gets
 * an error image, and its messages are stored by row index so the mouse-enter handler can show
 * them as a tooltip over the status cell. Property values come from the EPIS helper, using the
 * cable-length mapping flag given at construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Actuator.Properties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Primitives.Grids;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Report.StructuredBOM;
using QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis;
using QUADATO.Harness.ProjectCore.Reports.StructuredBOM.Epis;

namespace QUADATO.Harness.Actuator.Forms.Bindings
{
    public class StructuredBOMGroupPreviewBinder : FlexBinderRowReadOnly<IReportable<BaseReportEntry>, BaseReportEntry>
    {
        private const string COL_NAME_STATUS = "Status";
        private const string COL_NAME_CRITERION = "Criterion";

        private static readonly Bitmap StatusOkImage = Resources._16_ResolveTask;
        private static readonly Bitmap StatusErrorImage = Resources._16_Exclamation;

        private readonly IEPISInfo _episInfo;
        /// <summary>
        /// Maps a row index to its newline-joined validation messages; only failing rows have
        /// entries, and Add throws if the same index is filled twice.
        /// </summary>
        private readonly Dictionary<int, string> _errorMessages;
        private readonly ToolTip _errorTooltip;
        private readonly string _criterion;
        private readonly bool _cableLengthMapping;


        public StructuredBOMGroupPreviewBinder(string criterion, bool cableLengthMapping)
        {
            _cableLengthMapping = cableLengthMapping;
            _criterion = criterion;
            // Resolved from the IoC container once. The same property lists drive both SetColumns
            // and SetRowData, so column names and row keys line up.
            _episInfo = SimpleIoCContainer.GetInstance<IEPISInfo>();
            _errorMessages = new Dictionary<int, string>();
            _errorTooltip = new ToolTip();
        }

        private void _grid_MouseEnterCell(object sender, RowColEventArgs e)
        {
            // The tooltip is set only over the status column of a failing row, and leaving any
            // cell clears it again.
            if (_grid.Cols[e.Col].Name == COL_NAME_STATUS && _errorMessages.ContainsKey(e.Row))
                _errorTooltip.SetToolTip(_grid, _errorMessages[e.Row]);
        }

        private void _grid_MouseLeaveCell(object sender, RowColEventArgs e)
        {
            _errorTooltip.SetToolTip(_grid, null);
        }

        protected override void SetupGridEvents()
        {
            // The base wiring is kept, and the cell hover handlers are added on top.
            base.SetupGridEvents();
            _grid.MouseEnterCell += _grid_MouseEnterCell;
            _grid.MouseLeaveCell += _grid_MouseLeaveCell;
        }

        protected override string GetSortingIdentifier()
        {
            return String.Empty;
        }

        protected override void SetRowData(BaseReportEntry data, Row R, RowData<BaseReportEntry> RD)
        {
            List<string> messages;
            // The validator returns the outcome and fills the messages. On failure they are joined
            // with newlines, so two messages become a two-line tooltip.
            if (StructuredBOMGroup.PartValidator.ValidatePart(data, out messages))
            {
                R[COL_NAME_STATUS] = StatusOkImage;
            }
            else
            {
                R[COL_NAME_STATUS] = StatusErrorImage;
                _errorMessages.Add(R.Index, String.Join("\n", messages));
            }
            R[COL_NAME_CRITERION] = _criterion;
            // The counter restarts for each property list, so keys run mandatory_0, mandatory_1
            // and so on, then userRequired_0 and so on, matching the names set in SetColumns.
            var i = 0;
            foreach (var property in _episInfo.StructuredBOMProperties.MandatoryProperties)
            {
                R[string.Format("mandatory_{0}", i++)] = EpisReportHelper.GetEpisPropertyValue(data, property,_cableLengthMapping);
            }
            i = 0;
            foreach (var property in _episInfo.StructuredBOMProperties.UserRequiredProperties)
            {
                R[string.Format("userRequired_{0}", i++)] = EpisReportHelper.GetEpisPropertyValue(data, property,_cableLengthMapping);
            }
        }

        protected override RowData<BaseReportEntry> CreateNewRowData(BaseReportEntry D)
        {
            return new RowData<BaseReportEntry>(D, 0);
        }

        protected override void SetColumns()
        {
            // Columns are added in this order: status, criterion, mandatory properties, then
            // user-required properties. The base call at the end runs after all of them exist.
            var c0 = _grid.Cols.Add();
            c0.Name = COL_NAME_STATUS;
            // The caption comes from the localization table, with the column name passed as the
            // last argument.
            c0.Caption = LRS.Instance["Core", COL_NAME_STATUS, COL_NAME_STATUS];
            c0.DataType = typeof(Image);
            c0.ImageAlign = ImageAlignEnum.CenterCenter;
            c0.AllowEditing = false;
            c0.AllowSorting = false;

            var c1 = _grid.Cols.Add();
            c1.Name = COL_NAME_CRITERION;
            c1.Caption = LRS.Instance["Epis", "StructuredBOM.criterion", COL_NAME_CRITERION];
            c1.DataType = typeof(string);
            { c1.AllowEditing = false; };
            c1.AllowSorting = false;

            var i = 0;
            foreach (IEpisBOMProperty property in _episInfo.StructuredBOMProperties.MandatoryProperties)
            {
                // The cast expects each mandatory property to be a StructuredEpisBomProperty; any
                // other type throws InvalidCastException.
                var p = (StructuredEpisBomProperty)property;
                var iCol = _grid.Cols.Add();
                iCol.Name = string.Format("mandatory_{0}", i++);
                iCol.Caption = p.UserPropertyName;
                iCol.DataType = typeof(string);
                { iCol.AllowEditing = false; };
                // Property columns allow sorting, while the status and criterion columns do not.
                iCol.AllowSorting = true;
            }

            i = 0;
            foreach (IEpisBOMProperty property in _episInfo.StructuredBOMProperties.UserRequiredProperties)
            {
                var p = (StructuredEpisBomProperty)property;
                var iCol = _grid.Cols.Add();
                iCol.Name = string.Format("userRequired_{0}", i++);
                iCol.Caption = p.UserPropertyName;
                iCol.DataType = typeof(string);
                { iCol.AllowEditing = false; };
                iCol.AllowSorting = true;
            }

            base.SetColumns();
        }
    }
}
