using System.Windows.Forms;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.IoC;

namespace QUADATO.Harness.Studio.Controls
{
    /// <summary>
    /// The view of DocReport: the report in a grid, a column per column of its formatter
    /// and a row per entry (each cell the entry's property shown with its unit), and an Update button that derives the
    /// report again from its sources (FlexReport.UpdateReport) and marks the document modified when that changed it.
    /// It is the program's ICtrlReport: the report export (017 CmdExportReports) resolves one, hands it the report and
    /// writes its grid.
    /// </summary>
    [IoCRegister(typeof(ICtrlReport))]
    public class CtrlReport : BaseControl, ICtrlReport
    {
        private FlexReport _report;
        private readonly FlexFlexGrid _grid = new FlexFlexGrid { Dock = DockStyle.Fill, AllowEditing = false, Cols = { Fixed = 0 } };

        private CtrlReport()
        {
            Controls.Add(_grid);
        }

        public CtrlReport(BaseUIProvider uiprov, FlexReport report, bool readOnly) : base(uiprov)
        {
            _report = report;
            var btnUpdate = new Button { Dock = DockStyle.Top, Text = Singleton<LRS>.Instance["Report", "UpdateReport", "Update report"], Enabled = !readOnly };
            btnUpdate.Click += (s, e) =>
            {
                if (_report.UpdateReport())
                {
                    Modified = true;
                    CreateReportInGrid();
                }
            };
            Controls.Add(_grid);
            Controls.Add(btnUpdate);
            CreateReportInGrid();
        }

        public FlexReport FlexReport { set { _report = value; } }

        public FlexFlexGrid Grid => _grid;

        public void CreateReportInGrid()
        {
            var columns = _report.Reporter.Formater.RepColumns;
            var entries = _report.Reporter.Formater.ReportEntries;
            _grid.Rows.Count = _grid.Rows.Fixed + entries.Count;
            _grid.Cols.Count = columns.Count;
            for (int c = 0; c < columns.Count; c++)
            {
                _grid.Cols[c].Name = columns[c].ColumnID;
                _grid.Cols[c].Caption = columns[c].ColumnName;
            }
            for (int r = 0; r < entries.Count; r++)
            {
                for (int c = 0; c < columns.Count; c++)
                {
                    var properties = columns[c].UserDefined ? entries[r].UserDefinedProperties : entries[r].Properties;
                    _grid[_grid.Rows.Fixed + r, c] = properties.TryGetValue(columns[c].ColumnID, out var p) ? p.GetDisplayValue() : string.Empty;
                }
            }
        }
    }
}
