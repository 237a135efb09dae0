using System.Windows.Forms;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Studio.Controls
{
    /// <summary>
    /// The view of DocReport (written for issue 21 with it): the report's entries, one a line, and an Update button
    /// that derives the report again from its sources (FlexReport.UpdateReport) and marks the document modified when
    /// that changed it.
    /// </summary>
    public class CtrlReport : BaseControl
    {
        private readonly FlexReport _report;
        private readonly ListBox _entries = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public CtrlReport(BaseUIProvider uiprov, FlexReport report, bool readOnly) : base(uiprov)
        {
            _report = report;
            var btnUpdate = new Button { Dock = DockStyle.Top, Text = Singleton<LRS>.Instance["Report", "UpdateReport", "Update report"], Enabled = !readOnly };
            btnUpdate.Click += (s, e) =>
            {
                if (_report.UpdateReport())
                {
                    Modified = true;
                    FillEntries();
                }
            };
            Controls.Add(_entries);
            Controls.Add(btnUpdate);
            FillEntries();
        }

        private void FillEntries()
        {
            _entries.Items.Clear();
            foreach (var entry in _report.GetAllReportEntries())
                _entries.Items.Add(entry);
        }
    }
}
