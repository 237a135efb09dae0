/*
 * Dialog that lets the user choose which EPIS output documents to export for a project and hands
 * the choice back as a new ExportDocumentsConfig. The full constructor builds OutputDocument rows
 * from the document types the export action shows. It then adds harness-level and cable-unit-level
 * drawing rows, and one drawing row per harness and per cable unit, each preticked from the
 * incoming config. An OutputDocumentBinder shows these rows in the tree grid and marks mandatory
 * types. Selection changes drive the check box, and the check box ticks or unticks the selected
 * rows. Callers read ExportDocConfig, which rebuilds a config from the grid state and the
 * do-not-show-again box.
 */
namespace QUADATO.Harness.Actuator.Forms
{
  using System;
  using System.Linq;
  using Bindings;
  using C1.Win.C1FlexGrid;
  using Commands.EPIS;
  using Common;
  using Common.Extensions;
  using Common.Interfaces;
  using Common.LrsSystem;
  using Core;
  using Core.EPIS;
  using Core.Extensions;
  using DevComponents.DotNetBar;
  using Primitives.Utils;
  using QUADATO.Harness.Actuator.Bindings;

  public partial class ExportDocumentForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Incoming configuration that supplies preticks, mandatory types and dialog flags; the default
    /// constructor sets an empty one and the full constructor replaces it with the caller's.
    /// </summary>
    private readonly ExportDocumentsConfig _edc;
    private readonly ExportDocumentsConfig _edcLock;
    /// <summary>
    /// Links _content to gridDocuments and reports the selected rows, exported types and per-entity
    /// drawing sources.
    /// </summary>
    private OutputDocumentBinder _binder = new OutputDocumentBinder();
    private OutputDocumentList _content = new OutputDocumentList();
    /// <summary>
    /// True while the selection handler sets the check box from code, so that change is not taken
    /// as a user action.
    /// </summary>
    private bool _ignoreCheckUncheckChanged;
    private ProjectCore.FlexProject _project;

    /// <summary>
    /// The full constructor runs this first through this(), so texts, colours and grid styles exist
    /// before rows are built.
    /// </summary>
    public ExportDocumentForm()
    {
      this.InitializeComponent();
      this.Initialize();

      // The cast requires the global DotNetBar renderer to be an Office2007Renderer; any other
      // renderer throws InvalidCastException.
      this.BackColor = ((DevComponents.DotNetBar.Rendering.Office2007Renderer)DevComponents.DotNetBar.Rendering.GlobalManager.Renderer).ColorTable.RibbonBar.Default.TopBackground.Start;

      if (!this.DesignMode)
      {
        this._edc = new ExportDocumentsConfig();
      }

      #region FlexFlexGrid
      // Tree column 2 holds only until the full constructor sets it to 1.
      this.gridDocuments.Tree.Column = 2;

      // Both styles copy the grid's Normal style and change only colours: grey text, and for the
      // dark variant also a dark grey background.
      var disableRow = this.gridDocuments.Styles.Add("disableRow", this.gridDocuments.Styles.Normal);
      disableRow.ForeColor = System.Drawing.Color.LightGray;

      var disableRowDark = this.gridDocuments.Styles.Add("disableRowDark", this.gridDocuments.Styles.Normal);
      disableRowDark.BackColor = System.Drawing.Color.DarkGray;
      disableRowDark.ForeColor = System.Drawing.Color.LightGray;
      #endregion
    }

    /// <summary>
    /// edc and project must not be null, since edc's settings and drawing sources and the project's
    /// variants are read while rows are built.
    /// </summary>
    public ExportDocumentForm(ExportDocumentsConfig edc, ExportDocumentsConfig edcLock, string languageCode, ProjectCore.FlexProject project, IHpDExportAction exportAction)
      : this()
    {
      if (!this.DesignMode)
      {
        this._edcLock = edcLock ?? new ExportDocumentsConfig();
        this._edc = edc;
      }

      this._project = project;

      #region exrtract EPIS scheme
      if (exportAction == null)
      {
        Log.Error("Export action cannot be null!", Log.VerbosityLevel.Minimal);
        throw new ArgumentNullException("exportAction", "Export action cannot be null!");
      }

      // First pass: one row per standard EPIS type the action shows, preticked when the incoming
      // settings flag that type as Output.
      foreach (var outputType in OutputDocumentTypesExtensions.GetStandardEPISDocumentTypes())
      {
        if (exportAction.Visible(outputType))
        {
          this._content.Add(new OutputDocument
            {
              Output = outputType.GetOutputString(),
              Schema = outputType.GetExportScheme(),
              Language = languageCode,
              DoOutput = edc.OutputDocumentSettings.Contains(outputType, OutputDocumentSetting.Output),
              DocumentType = outputType
            });
        }
      }

      // Get wire harnesses and cable units
      var variants = this._project.GetVariants();
      // Descriptors from every variant are flattened into sets, so an entity returned by several
      // variants appears once when its values compare equal.
      var wireHarnesses = variants.SelectMany(v => this._project.GetHarnessesDescriptors(v)).Select(hd => hd.Value).ToHashSet();
      var cableUnits = variants.SelectMany(v => this._project.GetCableUnitsDescriptors(v)).Select(cud => cud.Value).ToHashSet();

      // Harness-level rows are added only when the project has a harness; each visible 3D drawing
      // type adds its wire-harness counterpart unless that is None.
      if (wireHarnesses.Any())
      {
        // Add normal drawings (wire harness)
        foreach (var outputType in OutputDocumentTypesExtensions.GetStandardEPISDocumentTypes()
                                                                .Where(dt => dt.IsDrawing3DOutputType()))
        {
          if (exportAction.Visible(outputType))
          {
            var whType = outputType.GetWireHarnessType();
            if (whType != OutputDocumentTypes.None)
            {
              _content.Add(new OutputDocument
                {
                  Output = whType.GetSchemaString(),
                  Schema = outputType.GetExportScheme(),
                  Language = languageCode,
                  DoOutput = edc.OutputDocumentSettings.Contains(whType, OutputDocumentSetting.Output),
                  DocumentType = whType
                });
            }
          }
        }
      }

      // Same as the harness pass, using each visible 3D drawing type's cable-unit counterpart.
      if (cableUnits.Any())
      {
        // Add normal drawings (cable)
        foreach (var outputType in OutputDocumentTypesExtensions.GetStandardEPISDocumentTypes()
                                                                .Where(dt => dt.IsDrawing3DOutputType()))
        {
          if (exportAction.Visible(outputType))
          {
            var cuType = outputType.GetCableUnitType();
            if (cuType != OutputDocumentTypes.None)
            {
              _content.Add(new OutputDocument
                {
                  Output = cuType.GetSchemaString(),
                  Schema = outputType.GetExportScheme(),
                  Language = languageCode,
                  DoOutput = edc.OutputDocumentSettings.Contains(cuType, OutputDocumentSetting.Output),
                  DocumentType = cuType
                });
            }
          }
        }
      }

      // Add per entity (WireHarness/CableUnit) drawings (_3D drawings)
      foreach (var docType in OutputDocumentTypesExtensions.GetStandardEPISDocumentTypes().Where(dt => dt.IsDrawing3DOutputType()))
      {
        // Per-entity rows: with 2 visible 3D types, 3 harnesses and 1 cable unit this adds 2 × (3
        // + 1) = 8 rows.
        if (exportAction.Visible(docType))
        {
          foreach (var wh in wireHarnesses)
          {
            // Preticked if the harness-level type is flagged Output, which ticks every harness, or
            // if DrawingSourcesToExport lists this harness ID, typed Harness, with this drawing
            // type.
            _content.Add(new OutputDocument
              {
                Output = docType.GetOutputString(),
                Schema = docType.GetSchemaString(),
                Language = languageCode,
                DoOutput = edc.OutputDocumentSettings.Contains(docType.GetWireHarnessType(), OutputDocumentSetting.Output) ||
                           edc.DrawingSourcesToExport.Any(tup => tup.Item1.Id == wh.HarnessID && tup.Item2.Contains(docType) && tup.Item1.Type == DrawingSourceType.Harness),
                DocumentType = docType,
                SourceEntityID = wh.HarnessID,
                SourceEntityName = wh.HarnessName,
                DesignerID = wh.DesignerID,
                SourceType = DrawingSourceType.Harness
              });
          }

          foreach (var cu in cableUnits)
          {
            // Mirrors the harness rows, matching on CableUnitID and the CableUnit source type.
            _content.Add(new OutputDocument
              {
                Output = docType.GetOutputString(),
                Schema = docType.GetSchemaString(),
                Language = languageCode,
                DoOutput = edc.OutputDocumentSettings.Contains(docType.GetCableUnitType(), OutputDocumentSetting.Output) ||
                           edc.DrawingSourcesToExport.Any(tup => tup.Item1.Id == cu.CableUnitID && tup.Item2.Contains(docType) && tup.Item1.Type == DrawingSourceType.CableUnit),
                DocumentType = docType,
                SourceEntityID = cu.CableUnitID,
                SourceEntityName = cu.CableUnitName,
                DesignerID = cu.DesignerID,
                SourceType = DrawingSourceType.CableUnit
              });
          }
        }
      }

      // Switches the tree column from 2 to 1 before the binder gets the grid and rows.
      this.gridDocuments.Tree.Column = 1;
      this._binder.Grid = this.gridDocuments;
      this._binder.DataSource = this._content;

      // The two wire-harness drawing variants exclude each other: making one mandatory disables
      // the other's row.
      foreach (var mt in edc.OutputDocumentSettings.Mandatory)
      {
        this._binder.MakeTypeMandatory(mt);

        if (mt == OutputDocumentTypes._2DWHDrawingsWithoutBranching)
        {
          this._binder.DisableRow(OutputDocumentTypes.WireHarnessDrawings, true);
        }

        if (mt == OutputDocumentTypes.WireHarnessDrawings)
        {
          this._binder.DisableRow(OutputDocumentTypes._2DWHDrawingsWithoutBranching, true);
        }
      }

      // Only with ForceShowDialog is the box preset, to the inverse of the show flag from
      // LocalExportAction when present, else from ShowDialog; ShowOutputDocumentsDialog false
      // gives a checked box.
      if (this._edc.ForceShowDialog)
      {
        this.chkDoNowShowAgain.Checked = !(this._edc.LocalExportAction != null
                                             ? this._edc.LocalExportAction.ShowOutputDocumentsDialog
                                             : this._edc.ShowDialog);
      }

      #endregion
    }
    /// <summary>
    /// Each read builds a new config from the current grid state, so two reads return two separate
    /// objects.
    /// </summary>
    public ExportDocumentsConfig ExportDocConfig => this.PrepareExportDocumentConfig();

    /// <summary>
    /// Each text is looked up in the Epis section with an English default passed as the third
    /// argument.
    /// </summary>
    private void Initialize()
    {
      this._ignoreCheckUncheckChanged = false;

      this.lblProject.Text = LRS.Instance["Epis", "ExportDocumentForm.lblProject.Text", "Project"];
      this.grpProject.Text = LRS.Instance["Epis", "ExportDocumentForm.grpOutput.Text", "Output"];
      this.chkCheckUncheckSelected.Text = LRS.Instance["Epis", "ExportDocumentForm.chkCheckUncheckAll.Text", "Check / Uncheck selected"];
      this.chkDoNowShowAgain.Text = LRS.Instance["Epis", "ExportDocumentForm.chkDoNotShowAgain.Text", "Do not show again"];
      this.btnOK.Text = LRS.Instance["Epis", "ExportDocumentForm.btnOK.Text", "OK"];
      this.btnCancel.Text = LRS.Instance["Epis", "ExportDocumentForm.btnCancel.Text", "Cancel"];
      this.Text = LRS.Instance["Epis", "ExportDocumentForm.Text", "Output documents"];
    }

    /// <summary>
    /// Backed by the project text box, which the designer disables, so the user sees the name but
    /// cannot edit it.
    /// </summary>
    public string ProjectName
    {
      get => this.txtProject.Text;
      set => this.txtProject.Text = value;
    }

    public bool DoNotShowAgainCheckboxVisible
    {
      get => this.chkDoNowShowAgain.Visible;
      set => this.chkDoNowShowAgain.Visible = value;
    }

    /// <summary>
    /// Restores saved form state under the type name outside the designer; OnClosed saves it under
    /// the same key.
    /// </summary>
    protected override void OnCreateControl()
    {
      base.OnCreateControl();
      if (!this.DesignMode)
      {
        UIFormSet.LoadForm(this.GetType().Name, this);
      }
    }

    protected override void OnClosed(EventArgs e)
    {
      UIFormSet.SaveForm(this.GetType().Name, this);
      base.OnClosed(e);
    }

    /// <summary>
    /// All selected rows ticked gives Checked; none ticked, or no selection, gives Unchecked; a mix
    /// such as ticked, unticked, ticked gives Indeterminate.
    /// </summary>
    private void gridDocuments_SelChange(object sender, EventArgs eventArgs)
    {
      try
      {
        // Set first and cleared in finally, so setting CheckState here cannot tick or untick rows,
        // even if the lookup throws.
        this._ignoreCheckUncheckChanged = true;

        var selectedItems = this._binder.GetSelectedUserDatas().ToList<OutputDocument>();

        if (selectedItems.Count > 0)
        {
          if (selectedItems.All(selectedItem => selectedItem.DoOutput))
          {
            this.chkCheckUncheckSelected.CheckState = System.Windows.Forms.CheckState.Checked;
          }
          else if (selectedItems.All(selectedItem => !selectedItem.DoOutput))
          {
            this.chkCheckUncheckSelected.CheckState = System.Windows.Forms.CheckState.Unchecked;
          }
          else
          {
            this.chkCheckUncheckSelected.CheckState = System.Windows.Forms.CheckState.Indeterminate;
          }
        }
        else
        {
          this.chkCheckUncheckSelected.CheckState = System.Windows.Forms.CheckState.Unchecked;
        }
      }
      finally
      {
        this._ignoreCheckUncheckChanged = false;
      }
    }

    /// <summary>
    /// Only user changes reach the binder: when Checked is true the selected rows are ticked,
    /// otherwise they are unticked.
    /// </summary>
    private void chkCheckUncheckSelected_CheckChanged(object sender, EventArgs eventArgs)
    {
      if (this._ignoreCheckUncheckChanged)
      {
        return;
      }

      if (this.chkCheckUncheckSelected.Checked)
      {
        this._binder.CheckSelected();
        return;
      }

      this._binder.UncheckSelected();
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // DialogResult is set before Close so a modal ShowDialog call returns OK.
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.Close();
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.Close();
    }

    /// <summary>
    /// _edc is only read here; the result is a separate config.
    /// </summary>
    private ExportDocumentsConfig PrepareExportDocumentConfig()
    {
      var edc = new ExportDocumentsConfig();

      foreach (var item in this._binder.ExportedTypes)
      {
        edc.AddOutputType(item);
      }

      // A checked box means do not show again, so ShowDialog is its inverse.
      edc.ShowDialog = !this.chkDoNowShowAgain.Checked;

      // Mandatory flags carry over from the incoming config; skipped when _edc or its Mandatory
      // list is null.
      if (this._edc?.OutputDocumentSettings.Mandatory != null)
      {
        edc.OutputDocumentSettings.AddOrUpdateFlagRange(this._edc?.OutputDocumentSettings.Mandatory, OutputDocumentSetting.Mandatory);
      }

      // Add per entity sources
      foreach (var ds in this._binder.DrawingSourceEntitiesForExport)
      {
        // Each entity's source is written back as a single DrawingId typed as its rows are,
        // Harness or CableUnit, so the dialog ticks them again when it opens with this config.
        var id = new System.Collections.Generic.List<DrawingId>(1) { new DrawingId(ds.Item1.DrawingSourceID, ds.Item1 is ProjectCore.WHarness ? DrawingSourceType.Harness : DrawingSourceType.CableUnit) };
        edc.AddDrawingSourceToExport(id, ds.Item2);
      }

      // Cleared and refilled so OutputTypes holds exactly the Output-flagged settings and nothing
      // else.
      edc.OutputTypes.Clear();
      edc.OutputTypes.AddRange(edc.OutputDocumentSettings.Output);

      // Without an incoming config the command falls back to Unknown and the local action is null.
      edc.EpisCommnad = this._edc?.EpisCommnad ?? EpisCommandEnum.Unknown;
      edc.LocalExportAction = this._edc?.LocalExportAction;

      return edc;
    }
  }
}
