/*
 * Runs the first step of an export: the user picks a template, a target directory and a file name.
 * Templates come from the template folder, listed when they load and their machine type passes the
 * license check, or from the browse button. Choosing one in the combo loads its WCRConfig, which
 * sets up the file name box and the machine-type info and marks the step valid or not. IsValid
 * checks the inputs in turn and, on success, reports the directory through the owner's callback.
 * GetConfiguration then writes the chosen paths into the loaded configuration, so it must run
 * after a template has loaded.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport;
using QUADATO.Harness.IO;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.AppCore.Import
{
    public partial class ExportStep1Ctrl : UserControl, IValidateUserControl, IOrderableControl
    {
        #region Private members
        /// <summary>
        /// Folder the selected template is read from; it follows the browsed file's folder or falls
        /// back to _templateFolder for listed entries.
        /// </summary>
        private string _templatePath;
        private string _templateFolder;
        private Action<string> _templateChoosen;
        private string _templateFilter;
        private string _targetFolder;
        private Action<string> _targetDirChoosen;
        private string _extension;
        private string _fileName;
        /// <summary>
        /// Set only by cmbFileType_SelectedValueChanged; it is null until a template loads, and
        /// null again after a load fails.
        /// </summary>
        private WCRConfig _configuration;
        /// <summary>
        /// True only when the last selection loaded a configuration; IsValid starts from this
        /// value.
        /// </summary>
        private bool _valid;
        private WCRProjectConfig _projConfig;
        #endregion

        #region Properties
        public int Order { get; set; }        
        #endregion

        #region Constructors
        public ExportStep1Ctrl()
        {
            InitializeComponent();

            _templatePath = string.Empty;
            _templateFilter = string.Empty;

            _valid = false;
        }

        /// <summary>
        /// Both callbacks may be null; each is checked before it is called.
        /// </summary>
        public ExportStep1Ctrl(string templateFilter, string templateFolder, Action<string> templateChoosen, 
            string targetFolder, Action<string> targetDirChoosen, WCRProjectConfig prjConfig) 
            : this()
        {
            // If templateFolder does not exist, _templatePath starts empty while _templateFolder
            // keeps the given value, which is still used when a listed entry is selected.
            _templatePath = Directory.Exists(templateFolder) ? templateFolder : string.Empty;
            _templateFilter = templateFilter;
            _targetFolder = targetFolder;
            _templateFolder = templateFolder;
            _templateChoosen = templateChoosen;
            _targetDirChoosen = targetDirChoosen;
            _fileName = string.Empty;
            _valid = false;
            _projConfig = prjConfig;    
        }
        #endregion
                
        #region Events
        /// <summary>
        /// The fields are applied here because InitializeComponent has already run in this() before
        /// the second constructor sets them. The chooser opens at the parent folder of the target
        /// folder.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            
            if (!string.IsNullOrEmpty(_targetFolder))
            {
                directoryChoosertxt1.InitialPath = FlexIOBase.GetParentPath(_targetFolder);
                directoryChoosertxt1.Path = _targetFolder;
            }

            txtFileName.Text = _fileName;
            LoadCMB();            
        }

        private void btnBrowseTemplate_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.InitialDirectory = _templatePath;
            fd.Filter = _templateFilter;
            fd.CheckPathExists = fd.CheckFileExists = true;
            fd.RestoreDirectory = true;
            if (fd.ShowDialog() != DialogResult.OK)
                return;

            // The chosen folder goes to _templateChoosen and opens the next browse; selecting the
            // item below raises SelectedValueChanged, which takes the folder from the item itself.
            _templatePath = FlexIOBase.GetParentPath(fd.FileName);
            if (_templateChoosen != null)
                _templateChoosen(_templatePath);

            cmbFileType.Items.Add(fd.FileName);
            cmbFileType.SelectedItem = fd.FileName;           
        }

        private void LoadCMB()
        {
            if (_templateFilter == "")
                return;

            // The filter must contain at least one '|'; the part after the first one is the file
            // pattern. For example "Templates (*.xml)|*.xml" gives exts "*.xml" and _extension
            // ".xml".
            string exts = _templateFilter.Split('|')[1].Trim();
            _extension = exts.TrimStart('*');

            if (!FlexIOBase.DirExists(_templatePath))
                return;

            // Files that fail to parse or whose machine type is not licensed are skipped. Entries
            // are added without folder or extension, so selecting one resolves the file against
            // _templateFolder.
            foreach (string file in FlexIOBase.GetFiles(_templatePath, false, exts))
            {
                WCRConfig cfg = WCRConfig.LoadFromXML(file);
                if (cfg != null)
                {
                    if (ExportWireProcessingDataForm.CheckLicense(cfg.MachineType))
                        cmbFileType.Items.Add(FlexIOBase.GetFileNameWithoutExt(file));
                }
            }
        }

        private void directoryChoosertxt1_PathChoosed(object sender, EventArgs e)
        {
            if (_targetDirChoosen != null) _targetDirChoosen(directoryChoosertxt1.Path);
        }

        /// <summary>
        /// Checks run in order: directory, template, file name, overwrite, and finally _valid. The
        /// first failure shows its own message and returns false.
        /// </summary>
        public bool IsValid()
        {
            bool rVal = _valid;

            if (directoryChoosertxt1.txtPath.Text.IsEmpty() || !FlexIOBase.DirExists(directoryChoosertxt1.txtPath.Text))
            {
                directoryChoosertxt1.txtPath.IsControlInvalid = true;
                FlexMessageBox.Error("Controls", "ExportWPDNoDirectorySelected", "No directory selected");
                return false;
            }
            else
                directoryChoosertxt1.txtPath.IsControlInvalid = false;

            if (cmbFileType.Text.IsEmpty())
            {
                cmbFileType.IsControlInvalid = true;
                FlexMessageBox.Error("Controls", "ExportWPDEmptyTemplate", "No template selected");
                return false;
            }

            // With no loaded configuration, rVal becomes false and the invalid-template message
            // below is shown.
            if (_configuration != null)
            {
                WCRMachineType machineType = _configuration.MachineType;
                // Komax writes files of fixed names and has the file name box disabled, so an
                // empty name is accepted for it.
                if (machineType != WCRMachineType.KOMAX && txtFileName.Text.IsNullOrEmpty())
                {
                    FlexMessageBox.Error("Controls", "ExportWPDEmptyFileName", "No file name filled");
                    return false;
                }

                // The overwrite prompt covers only the file the machine type writes: .csv for
                // CadCabel and Metzner, .xml for Schleuniger. Other types are never prompted.
                bool checkFileExist = (machineType == WCRMachineType.CadCabel || machineType == WCRMachineType.Metzner) &&
                    System.IO.File.Exists(System.IO.Path.Combine(directoryChoosertxt1.txtPath.Text, txtFileName.Text + ".csv"));
                if (machineType == WCRMachineType.Schleuniger && System.IO.File.Exists(System.IO.Path.Combine(directoryChoosertxt1.txtPath.Text, txtFileName.Text + ".xml")))
                    checkFileExist = true;

                if (checkFileExist)
                {
                    // Cancel makes the step invalid; OK lets validation go on.
                    if (FlexMessageBox.Warning(FlexMessageBox.Buttons.OK_CANCEL, "Controls", "FileExistOverwrite") != DialogResult.OK)
                        return false;
                }
            }
            else
                rVal = false;
            
            if (!rVal)
                FlexMessageBox.Error("Controls", "ExportWPDInvalidTemplate", "Selected template isn't valid");

            // The directory is reported again here, so the owner gets the final path even if it
            // was typed rather than picked.
            if (rVal && _targetDirChoosen != null)
                _targetDirChoosen(directoryChoosertxt1.Path);

            return rVal;
        }

        /// <summary>
        /// The template file is _templatePath joined with the combo text. For a browsed entry the
        /// text is a rooted path, which Path.Combine returns unchanged, e.g. "C:\\t\\a.xml" stays
        /// "C:\\t\\a.xml".
        /// </summary>
        public WCRConfig GetConfiguration()
        {
            _configuration.FileOptions.FillData(Path.Combine(_templatePath, cmbFileType.Text), 
                directoryChoosertxt1.txtPath.Text, txtFileName.Text);

            return _configuration;
        }

        private void cmbFileType_SelectedValueChanged(object sender, EventArgs e)
        {
            // An empty name leaves the previous configuration and _valid untouched.
            string fileName = Path.GetFileNameWithoutExtension(cmbFileType.Text);
            if (fileName.IsEmpty())
                return;

            // The template is always read as name + ".xml" under _templatePath, and any folder or
            // extension in the combo text is dropped. _templatePath follows the selected item: the
            // browsed file's folder, or the template folder for listed templates.
            _templatePath = Path.IsPathRooted(cmbFileType.Text) ? FlexIOBase.GetParentPath(cmbFileType.Text) : _templateFolder;
            _configuration = WCRConfig.LoadFromXML(Path.Combine(_templatePath, fileName + ".xml"));
            if (_configuration != null)
            {
                WCRMachineType machineType = _configuration.MachineType;

                if (machineType != WCRMachineType.KOMAX)
                {
                    txtFileName.Enabled = true;

                    // For non-Komax types the project settings are merged into the template, and
                    // the suggested file name is built from the project config.
                    _configuration.ProjectProperties = _configuration.ProjectProperties.MergeProjConfig(_projConfig);
                    txtFileName.Text = _configuration.FileOptions.GetMappedFileName(_projConfig);
                }
                else
                {
                    txtFileName.Text = "";
                    txtFileName.Enabled = false;
                }

                // The info box shows the translated name of the machine type.
                txtInfo.Text = Singleton<LRS>.Instance.GetEnum("Designer", typeof(WCRMachineType), machineType);

                _valid = true;
            }
            else
            {
                // A failed load clears the name and info boxes and sets _valid false, so IsValid
                // will reject this template.
                FlexMessageBox.Error("Controls", "ValidateXMLByXSD", "Select valid XML file");

                txtFileName.Text = "";
                txtInfo.Text = "";

                _valid = false;
            }
        }
        #endregion
    }
}
