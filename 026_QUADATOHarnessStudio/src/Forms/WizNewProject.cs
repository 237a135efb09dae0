using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.Forms;

namespace QUADATO.Harness.Studio.Forms
{
    /// <summary>
    /// Asks for the name, folder, library connection and variants of a new project (StudioApp
    /// opens it for File | New Project and fills CreateNewProjectData from it). The project's folder is ProjectLocation = parent folder\name; the parent is the default projects root at
    /// first and the name one not yet used there. Variants are given one a line; a project made from a template takes
    /// the template's variants, so templateMode hides them. OK is refused while the name, the folder or (without a
    /// template) the variants are empty, or while the project folder exists already.
    /// </summary>
    public class WizNewProject : FlexForm
    {
        private readonly bool _templateMode;
        private readonly TextBox txtName = new TextBox();
        private readonly TextBox txtParent = new TextBox();
        private readonly TextBox txtLibrary = new TextBox();
        private readonly TextBox txtVariants = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Height = 60 };

        public WizNewProject(bool templateMode)
        {
            _templateMode = templateMode;
            Text = Singleton<LRS>.Instance["Studio", "NewProject", "New project"];
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(480, 230);

            string root = StudioSettings.Instance.DeafultProjectsRoot ?? string.Empty;
            txtParent.Text = root;
            txtName.Text = FlexIOBase.DirExists(root)
                ? FlexIOBase.GetUniqueName(root, Singleton<LRS>.Instance["Project", "Project"], new string[0])
                : Singleton<LRS>.Instance["Project", "Project"];
            txtVariants.Text = Singleton<LRS>.Instance["Variant", "Variant"];

            var table = new TableLayoutPanel { Dock = DockStyle.Top, Height = 180, ColumnCount = 2, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(table, 0, "ProjectName", "Project name", txtName);
            AddRow(table, 1, "ProjectFolder", "Folder", txtParent);
            AddRow(table, 2, "LibraryConnection", "Library connection", txtLibrary);
            if (!templateMode)
                AddRow(table, 3, "ProjectVariants", "Variants (one a line)", txtVariants);

            var btnOk = new Button { Text = "OK", Location = new Point(310, 195) };
            var btnCancel = new Button { Text = Singleton<LRS>.Instance["Studio", "Cancel", "Cancel"], DialogResult = DialogResult.Cancel, Location = new Point(395, 195) };
            btnOk.Click += (s, e) =>
            {
                if (CanCreate())
                    DialogResult = DialogResult.OK;
            };
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Controls.Add(table);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        public string ProjectName => txtName.Text.Trim();

        /// <summary>The project's own folder.</summary>
        public string ProjectLocation => FlexIOBase.BuildPath(txtParent.Text.Trim(), ProjectName);

        /// <summary>The library connection file, or null when none is given.</summary>
        public string LibConnection => txtLibrary.Text.Trim().Length > 0 ? txtLibrary.Text.Trim() : null;

        public List<string> ProjectVariants => _templateMode
            ? new List<string>()
            : txtVariants.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).Distinct().ToList();

        private static void AddRow(TableLayoutPanel table, int row, string lrsKey, string text, Control editor)
        {
            table.Controls.Add(new Label { Text = Singleton<LRS>.Instance["Studio", lrsKey, text], AutoSize = true }, 0, row);
            editor.Dock = DockStyle.Fill;
            table.Controls.Add(editor, 1, row);
        }

        private bool CanCreate()
        {
            if (ProjectName.Length == 0 || txtParent.Text.Trim().Length == 0 || (!_templateMode && ProjectVariants.Count == 0))
                return false;
            if (FlexIOBase.DirExists(ProjectLocation))
            {
                MessageBox.Show(this, Singleton<LRS>.Instance["Studio", "ProjectAlreadyExist", "A project folder of that name exists already."], Text);
                return false;
            }
            return true;
        }
    }
}
