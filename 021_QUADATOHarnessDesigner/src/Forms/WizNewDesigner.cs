/*
 * Abstract base for the wizards that create a new document, with a name page followed by a
 * template page. The constructor builds the controls, lets the subclass translate the captions,
 * and then proposes a name that is unique in the target location for the subclass's extension.
 * Leaving the name page runs TestFileCreation, which cancels the page change if the file already
 * exists or cannot be created. Finish is enabled only while "No template" is checked or the chosen
 * template file exists. Finish then checks read/write access, records the template path and sets
 * DialogResult to OK; the results are exposed through DesignerName, OpenPromptly and TemplatePath.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.AppCore;

namespace QUADATO.Harness.Designer.Forms
{
    public abstract partial class WizNewDesigner : FlexForm
    {
        /// <summary>
        /// File system of _location, needed by IsValidFileName to judge whether the entered name is
        /// legal there.
        /// </summary>
        private FILE_SYSTEM _filesys;
        private string _templatePath;
        private string _location;

        public string DesignerName { get { return txtName.Text; } }
        public bool OpenPromptly { get { return chkOpen.Checked; } }
        /// <summary>
        /// Remains null unless Finish succeeds while "Based on template" is selected.
        /// </summary>
        public string TemplatePath { get { return _templatePath; } }
        protected ImageList ImageList { get { return imlHeader; } }

        protected abstract Image Image { get; }
        protected abstract FlexDocType Type { get; }
        protected abstract string FileExtensions { get; }
        protected abstract string LrsKeyTemplateFilter { get; }
        protected abstract string FileTemplateExtensions { get; }
        protected abstract void TranslateControls();

        protected WizNewDesigner()
            : this(string.Empty, null)
        {
        }

        protected WizNewDesigner(string location, FlexDesigner designer)
        {
            // The order matters: the controls must exist before TranslateControls and SetControls
            // write to them, and _location must be set before the file system and unique name are
            // derived from it. The abstract members are called here, before the subclass
            // constructor body runs, so overrides must not rely on fields that the subclass
            // constructor sets.
            InitializeComponent();
            ControlUtils.SetWizardTo2007(wizDesigner);
            _location = location;
            _filesys = FlexIOBase.GetFileSystem(_location);
            TranslateControls();
            // The base name is the LRS text keyed by the type name, falling back to the type name
            // itself; for a workspace, that is "Workspace" combined with extension "hxw" and made
            // unique in _location.
            string designerName = FlexIOBase.GetUniqueName(_location, LRS.Instance[Type.ToString(), Type.ToString()], FileExtensions);
            SetControls(designerName);
        }

        private bool TestFileCreation()
        {
            string designerName = txtName.Text;

            void ShowMessageBox(string lrsKey) => FlexMessageBox.Error("Studio", lrsKey, designerName);

            // For example, the name "Plan" in a workdesk wizard gives _location combined with
            // "Plan.hxd".
            string path = FlexIOBase.BuildPath(_location, designerName + "." + FileExtensions);
            bool isFileExist = FlexIOBase.FileExists(path);
            if (isFileExist)
            {
                ShowMessageBox($"Err{Type}FileExists");
                return false;
            }
            // Both an illegal name for this file system and a failed marker-file check are
            // reported as the same CannotCreateFile error.
            if (!FlexIOBase.IsValidFileName(txtName.Text, _filesys)
                || !FileManager.CanCreateAccessMarkerFile(path))
            {
                ShowMessageBox($"Err{Type}CannotCreateFile");
                return false;
            }

            return true;
        }

        private void SetControls(string designerName)
        {
            txtName.Text = designerName;
            chkOpen.Checked = true;
            wizDesigner.HeaderImage = Image;
            wizDesigner.FormAcceptButton = eWizardFormAcceptButton.Finish;
            // If the LRS key is missing, the filter falls back to a pattern built from the
            // template extension, e.g. "(*.hxwdt)|*.hxwdt" for workdesks.
            fchTemplate.Filter = LRS.Instance[LrsKeyTemplateFilter, $"(*.{FileTemplateExtensions})|*.{FileTemplateExtensions}"];
            fchTemplate.InitialPath = StudioSettings.Instance.DefaultTemplatePath;
        }

        private eWizardButtonState ToWizardState(bool enabled)
        {
            // An enabled button maps to Auto and a disabled one to False.
            return enabled ? eWizardButtonState.Auto : eWizardButtonState.False;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            wizDesigner.HeaderImageSize = new Size(48, 48);
        }

        private void FinishButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string message;
            // On failure the error text is shown and the method returns before DialogResult is set
            // to OK.
            if (!IOUtils.HpdCanReadWrite(out message))
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, message);
                return;
            }

            if (rdbByTemplate.Checked)
            {
                // The chooser's path is taken only for the template option; with "No template",
                // _templatePath is left untouched.
                _templatePath = fchTemplate.Path;
            }
            DialogResult = DialogResult.OK;
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
        }

        private void fchTemplate_PathChanged(object sender, EventArgs e)
        {
            UpdateFinishButtonEnabledStatus();
        }

        private void rdbByTemplate_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, so the chooser and the Finish state update
            // whichever one toggles.
            fchTemplate.Enabled = rdbByTemplate.Checked;
            UpdateFinishButtonEnabledStatus();
        }

        private void UpdateFinishButtonEnabledStatus()
        {
            // For example, with "Based on template" checked and an empty or nonexistent path,
            // Finish is disabled.
            wzpTemplate.FinishButtonEnabled = ToWizardState(rdbNoTemplate.Checked || FlexIOBase.FileExists(fchTemplate.Path));
        }

        private void WizardPageChanging(object sender, WizardCancelPageChangeEventArgs e)
        {
            // Validation runs only when moving away from the name page; other page changes pass
            // unchecked.
            if (Equals(e.OldPage, wzpName) && !TestFileCreation())
            {
                e.Cancel = true;
            }
        }
    }
}
