using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Forms
{
    /// <summary>
    /// Settings of a structured BOM export (CmdExportStructuredBomR and StudioApp open it before the export): the config's criterion, sums, group output and names in a property grid (every group to the output when the config
    /// sends all groups). The config
    /// is edited in place; Cancel puts back what it held before (StructuredBOMConfig.Restore). Config is the result.
    /// The config exists twice (020 Core.EPIS.StructuredBOM for StudioApp, 025
    /// Report.StructuredBOM.Epis for CmdExportStructuredBomR); the form takes either, and Config hands back the
    /// caller's own type.
    /// </summary>
    public class StructuredBOMSettings : FlexForm
    {
        private readonly object _backup;

        public StructuredBOMSettings(FlexProject project, System.ICloneable config)
        {
            Config = config;
            _backup = config.Clone();
            // "Send all groups" of the EPIS configuration puts every group to the output.
            if (Config.SendAllGroups)
                foreach (var group in Config.GroupList)
                    group.Output = true;
            Text = Singleton<LRS>.Instance["Studio", "StructuredBOMSettings", "Structured BOM"] + (project != null ? " - " + project.Name : string.Empty);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(460, 420);

            var grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = config, ToolbarVisible = false };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var btnCancel = new Button { Text = Singleton<LRS>.Instance["Studio", "Cancel", "Cancel"], DialogResult = DialogResult.Cancel };
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.Add(grid);
            Controls.Add(buttons);
        }

        public dynamic Config { get; }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                Config.Restore((dynamic)_backup);
            base.OnFormClosed(e);
        }
    }
}
