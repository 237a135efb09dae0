/*
 * Lets the user choose what to import: a platform project or an .hpdex export file, together with
 * a product path and a rapid-prototype flag. The constructor loads localized filters and texts,
 * fills the product list, then calls SetSettingsToControls so incoming settings decide which radio
 * button is checked and what path is shown. The radio handlers swap the file chooser's filter and
 * clear its path. IsValid accepts only an existing file whose resolved type matches the checked
 * button, and FillProjectSettings writes the path and rapid flag back.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Import;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.PlatformCore.PlatformApi;

namespace QUADATO.Harness.Designer.Forms.P8ProjectImportCtrls
{
  public partial class P8ImportProjectSelection : UserControl, IOrderableControl, IValidateUserControl
  {
    private string _filterHpdexFile;

    private string _filterP8Project;

    public P8ImportProjectSelection(ProjectImportSettings importSettings)
    {
      _filterHpdexFile = LRS.Instance["PlatformProjDataImp_Filter", "QUADATO Platform schematic design data (*.hpdex)|*.hpdex"];
      _filterP8Project = LRS.Instance["PlatformProjectImp_Filter", "QUADATO Platform project (*.elk, *.ell)|*.elk;*.ell"];
      // Controls must exist before AssignLrsToControls and the help provider calls touch them.
      InitializeComponent();
      AssignLrsToControls();
      //load help file for control
      var helpKey = @"WSP_QuadatoElectric_Overview.htm";
      helpProvider1.SetHelpKeyword(this, helpKey);
      helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
      helpProvider1.SetHelpString(this, helpKey);

      BackColor = ControlUtils.GetFormBGColor();
      //set dialog for chose file for import with platform interface
      pathChooser.CheckFileExists = true;
      pathChooser.CheckPathExists = true;
      // This filter is replaced when SetSettingsToControls runs at the end of the constructor.
      pathChooser.Filter = LRS.Instance["P8ProjDataImp_Filter", "QUADATO Electric P8 schematic design data (*.hpdex)|*.hpdex"];
      pathChooser.PathChoosed += PathChooser_PathChoosed;

      var productPaths = PlatformUtils.GetQuadatoBinPathsWithNames();
      if (productPaths.Count > 0)
      {
        productComboBox.DataSource = new BindingSource(productPaths, null);
        productComboBox.DisplayMember = "Key";
        productComboBox.ValueMember = "Value";
        // Restores the product saved in UI settings, falling back to the first entry when nothing
        // was saved.
        productComboBox.SelectedValue = FormUISettings.Instance.GetValue(
                                          nameof(P8ImportProjectSelection) + ".SelectedLicenseType") ??
                                        productPaths[0].Value;
        // A saved value that matches no entry leaves nothing selected, so the first product is
        // chosen instead.
        if (productComboBox.SelectedValue == null)
        {
          productComboBox.SelectedValue = productPaths[0].Value;
        }
      }

      // The product cannot be changed while the platform bridge is connected.
      productComboBox.Enabled = !PlatformBridgeApi.Instance.IsConnected;

      SetSettingsToControls(importSettings);
    }

    public string GetSelectedProductPath()
    {
      // Null when no product is selected, for example when no product paths were found.
      return (string) productComboBox.SelectedValue;
    }

    private void PathChooser_PathChoosed(object sender, EventArgs e)
    {
      // Only an existing file updates the remembered folder, which becomes the chooser's initial
      // path next time.
      if (FlexIOBase.FileExists(pathChooser.Path))
      {
        StudioSettings.Instance.Path_ImportQUADATOPlatform_last_used = FlexIOBase.GetParentPath(pathChooser.Path);
      }
    }

    public void SetSettingsToControls(ProjectImportSettings importSettings)
    {
      // A null path counts as empty, so the type still resolves.
      var fileType = P8ExchangeTypeResolver.GetType(importSettings.ImportPath ?? string.Empty);
      var isHPDEX = fileType == P8ExchangeFileType.ELE_HPDEX;
      // Any type other than HPDEX, including an unknown or empty path, checks the project button.
      rbP8Project.Checked = !isHPDEX;
      rbHpdexFile.Checked = isHPDEX;

      // When the settings already name a project file, the source cannot be switched or changed.
      if (fileType == P8ExchangeFileType.ELK_ELL)
      {
        rbHpdexFile.Enabled = false;
        pathChooser.Enabled = false;
      }

      chbRapid.Checked = importSettings.AllowRapid;
      pathChooser.Filter = isHPDEX ? _filterHpdexFile : _filterP8Project;
      // Set after the radio buttons because their CheckedChanged handlers clear the path.
      pathChooser.Path = importSettings.ImportPath ?? string.Empty;
      pathChooser.InitialPath = StudioSettings.Instance.Path_ImportQUADATOPlatform_last_used;
    }

    public int Order { get; set; }

    public bool IsValid()
    {
      if (FlexIOBase.FileExists(pathChooser.Path))
      {
        var fileType = P8ExchangeTypeResolver.GetType(pathChooser.Path);
        // && binds tighter than ||, so each file type must pair with its own radio button.
        if (fileType == P8ExchangeFileType.ELK_ELL && rbP8Project.Checked ||
            fileType == P8ExchangeFileType.ELE_HPDEX && rbHpdexFile.Checked)
        {
          return true;
        }
      }

      return false;
    }

    public ProjectImportSettings GetProjectImportSettings()
    {
      ProjectImportSettings importSettings = new ProjectImportSettings();
      FillProjectSettings(importSettings);
      return importSettings;
    }

    public void FillProjectSettings(ProjectImportSettings importSettings)
    {
      // A null target is ignored.
      if (importSettings == null)
      {
        return;
      }

      importSettings.ImportPath = pathChooser.Path;
      importSettings.AllowRapid = chbRapid.Checked;
    }

    private void AssignLrsToControls()
    {
      // Keys join the control's name and the child's name, e.g.
      // "P8ImportProjectSelection.rbPlatformProject" for rbP8Project.
      productLabel.Text = LRS.Instance["Controls",
                            Name + "." + productLabel.Name, "Select license type:"] + ":";
      rbHpdexFile.Text = LRS.Instance["Controls", Name + "." + rbHpdexFile.Name,
        "Quadato Electric P8 export file"];
      rbP8Project.Text = LRS.Instance["Controls",
        Name + "." + rbP8Project.Name, "Quadato electric project"];
      grpOptions.Text = LRS.Instance["Controls",
        Name + "." + grpOptions.Name, "Import actions"];
      chbRapid.Text = LRS.Instance["Controls",
        Name + "." + chbRapid.Name, "Use Rapid Prototypes"];
    }

    private void rbHpdexFile_CheckedChanged(object sender, EventArgs e)
    {
      // Runs on both check and uncheck; only the newly checked button resets filter and path.
      pathChooser.Text = string.Empty;
      if (rbHpdexFile.Checked)
      {
        pathChooser.Filter = _filterHpdexFile;
        pathChooser.Path = string.Empty;
      }
    }

    private void rbP8Project_CheckedChanged(object sender, EventArgs e)
    {
      if (rbP8Project.Checked)
      {
        pathChooser.Filter = _filterP8Project;
        pathChooser.Path = string.Empty;
      }
    }
  }
}
