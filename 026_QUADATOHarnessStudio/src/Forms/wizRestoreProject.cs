/*
 * Shows a fixed-size dialog that collects a project name, a parent folder and three restore
 * options for a packed backup, then hands them back through read-only properties. The constructor
 * splits the suggested target directory into a name and a folder and lays out labels, text boxes
 * and check boxes in a two-column table. OK, or Enter through AcceptButton, runs CanRestore, and
 * only a passing check sets DialogResult to OK. Cancel, or Escape, closes the dialog with Cancel.
 * The properties read the controls live, so callers read them after ShowDialog returns.
 */
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.Forms;

namespace QUADATO.Harness.Studio.Forms
{
    /// <summary>
    /// Asks where a packed project backup is restored to (CtrlWelcome opens it before
    /// CmdUnpackProject runs). The project is unpacked into
    /// ProjectDirPath\ProjectName; the proposal comes from the target folder handed in. OK is refused while the name
    /// or the folder is empty, or while that project folder exists and overwriting is not chosen.
    /// </summary>
    public class wizRestoreProject : FlexForm
    {
        private readonly TextBox txtName = new TextBox();
        private readonly TextBox txtFolder = new TextBox();
        /// <summary>
        /// chkOverride feeds OverrrideProject and also lets CanRestore accept a project folder that
        /// exists already; chkClean and chkPreserve are only read back by the caller.
        /// </summary>
        private readonly CheckBox chkOverride = new CheckBox();
        private readonly CheckBox chkClean = new CheckBox();
        private readonly CheckBox chkPreserve = new CheckBox();

        public wizRestoreProject(string backupFile, string targetDir)
        {
            // The caption ends with the backup file's name, so the user can see which archive is
            // being restored.
            Text = Singleton<LRS>.Instance["Studio", "RestoreProject", "Restore project"] + " - " + FlexIOBase.GetFileName(backupFile);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(460, 210);

            // The name box gets the last part of targetDir and the folder box its parent, so
            // ProjectDirPath combined with ProjectName points back at targetDir until the user
            // edits either box.
            txtName.Text = FlexIOBase.GetFileName(targetDir);
            txtFolder.Text = FlexIOBase.GetParentPath(targetDir);
            chkOverride.Text = Singleton<LRS>.Instance["Studio", "RestoreOverride", "Overwrite an existing project"];
            chkClean.Text = Singleton<LRS>.Instance["Studio", "RestoreCleanDir", "Clean the project folder first"];
            chkPreserve.Text = Singleton<LRS>.Instance["Studio", "RestorePreserveBackup", "Keep the project's backups"];
            // Keeping backups starts checked; the other two options start cleared.
            chkPreserve.Checked = true;

            var table = new TableLayoutPanel { Dock = DockStyle.Top, Height = 160, ColumnCount = 2, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.Controls.Add(new Label { Text = Singleton<LRS>.Instance["Studio", "ProjectName", "Project name"], AutoSize = true }, 0, 0);
            table.Controls.Add(txtName, 1, 0);
            table.Controls.Add(new Label { Text = Singleton<LRS>.Instance["Studio", "ProjectFolder", "Folder"], AutoSize = true }, 0, 1);
            table.Controls.Add(txtFolder, 1, 1);
            table.Controls.Add(chkOverride, 1, 2);
            table.Controls.Add(chkClean, 1, 3);
            table.Controls.Add(chkPreserve, 1, 4);
            // Fill docking stretches the inputs across the percent column, which takes the width
            // left after the fixed 110-pixel label column.
            txtName.Dock = txtFolder.Dock = chkOverride.Dock = chkClean.Dock = chkPreserve.Dock = DockStyle.Fill;

            // OK carries no DialogResult of its own, so a click leaves the form open unless the
            // handler below accepts the input.
            var btnOk = new Button { Text = "OK", Location = new Point(290, 175) };
            var btnCancel = new Button { Text = Singleton<LRS>.Instance["Studio", "Cancel", "Cancel"], DialogResult = DialogResult.Cancel, Location = new Point(375, 175) };
            btnOk.Click += (s, e) =>
            {
                if (CanRestore())
                    DialogResult = DialogResult.OK;
            };
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Controls.Add(table);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        public bool OverrrideProject => chkOverride.Checked;

        public bool CleanProjectDir => chkClean.Checked;

        public bool PreserveBackup => chkPreserve.Checked;

        /// <summary>The folder the project folder is unpacked into.</summary>
        public string ProjectDirPath => txtFolder.Text.Trim();

        public string ProjectName => txtName.Text.Trim();

        private bool CanRestore()
        {
            // Empty fields fail without a message, so OK simply does nothing; only the
            // existing-folder case tells the user why.
            if (ProjectName.Length == 0 || ProjectDirPath.Length == 0)
                return false;
            // The check uses the same trimmed values the caller later reads. With overwriting
            // chosen, the folder is never looked at.
            if (!OverrrideProject && FlexIOBase.DirExists(FlexIOBase.BuildPath(ProjectDirPath, ProjectName)))
            {
                MessageBox.Show(this, Singleton<LRS>.Instance["Studio", "ProjectAlreadyExist", "A project folder of that name exists already."], Text);
                return false;
            }
            return true;
        }
    }
}
