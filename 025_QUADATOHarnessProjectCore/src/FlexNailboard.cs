namespace QUADATO.Harness.ProjectCore
{
  using QUADATO.Harness.Common;
  using QUADATO.Harness.Common.Extensions;
  using QUADATO.Harness.Common.Interfaces;
  using QUADATO.Harness.Common.LrsSystem;
  using QUADATO.Harness.Common.Persistence;
  using QUADATO.Harness.Common.Uvp;
  using QUADATO.Harness.Core;
  using QUADATO.Harness.Core.Attributes;
  using QUADATO.Harness.Core.Controls;
  using QUADATO.Harness.Core.Graphicals;
  using QUADATO.Harness.Core.Library;
  using QUADATO.Harness.Core.Props;
  using QUADATO.Harness.Core.Serialization.Interfaces;
  using QUADATO.Harness.Core.Settings;
  using QUADATO.Harness.Graphics;
  using QUADATO.Harness.Graphics.Renderables.Common;
  using QUADATO.Harness.Graphics.Renderables.Lib2D;
  using QUADATO.Harness.IO;
  using QUADATO.Harness.MathLib.Styling;
  using QUADATO.Harness.Primitives;
  using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
  using QUADATO.Harness.ProjectCore.Occurrences;
  using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
  using QUADATO.Harness.ProjectCore.Tools.DocComparer;
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using TranslationMapping = System.Collections.Generic.IList<System.Collections.Generic.KeyValuePair<string, string>>;
  [UvpClass("FlexNailboard", "pgnFlexNailboard", "pgdFlexNailboard", "PropGrid", UVPEnvironment.Studio)]
  public partial class FlexNailboard : Flex2DDrawing, IFlexStudioDocumentWithDataSource
  {
    #region JobConstants
    /// <summary>
    /// The extension
    /// </summary>
    public const string EXTENSION = "hxn";
    public const string LrsKeyTemplateFilter = "HXNT_Filter";
    private const int DERIVATION_HARNESS_STEPS = 11;
    #endregion

    #region JobMembers
    private OccNLocalRotateGrid _occLocalRotGrid = null;
    private OccNLocalShrinkGrid _occLocalShrGrid = null;
    private CompareResult _compareResultData;
    #endregion

    #region Properties
    /// <summary>
    /// Gets the data.
    /// </summary>
    public FlexNailboardData NailboardData => _data as FlexNailboardData;
    public override Dictionary<string, string> OldNewSourceIDs { get => NailboardData.OldNewSourceIDs; set => NailboardData.OldNewSourceIDs = value; }
    public bool StartPostDerivation { get => NailboardData.StartPostDerivation; set => NailboardData.StartPostDerivation = value; }
    public NailboardSettings Settings
    {
      get => NailboardData.Settings;
      set => NailboardData.Settings = value;
    }
    /// <summary>
    /// Gets or sets the Common Project Properties.
    /// </summary>
    public override CommonDocProps ProjCommonProps
    {
      get => NailboardData.ProjCommonProps;
      set => NailboardData.ProjCommonProps = value;
    }
    /// <summary>
    /// Gets or sets the Common Variant Properties.
    /// </summary>
    public override CommonDocProps VarCommonProps
    {
      get => NailboardData.VarCommonProps;
      set => NailboardData.VarCommonProps = value;
    }
    public override List<CommonDocProps> WorksCommonProps
    {
      get => NailboardData.WorksCommonProps;
      set => NailboardData.WorksCommonProps = value;
    }
    /// <summary>
    /// Gets the nailboard's obsolete BOM table
    /// </summary>
    public List<Obsolete_BOMRow> Obsolete_BOMTable => NailboardData.Obsolete_BOMTable;
    /// <summary>
    /// Gets the nailboard's obsolete wire run table
    /// </summary>
    public List<Obsolete_WireRunRow> Obsolete_WireRunTable => NailboardData.Obsolete_WireRunTable;
    /// <summary>
    /// Gets the nailboard's surface protection table
    /// </summary>
    public List<Obsolete_SurfProtRow> Obsolete_SurfProtTable => NailboardData.Obsolete_SurfProtTable;
    public OccNLocalRotateGrid OccLocalRotateGrid => _occLocalRotGrid;
    public OccNLocalShrinkGrid OccLocalShrinkGrid => _occLocalShrGrid;
    /// <summary>
    /// Gets the unique data sources.
    /// </summary>
    public override IDataSources DataSources => NailboardDataSources;
    public FlexNailboardData NailboardDrawingData => _data as FlexNailboardData;
    public ReportEntryLightList HarnessReport => NailboardDrawingData.HarnessReport;
    public NailboardSourceList NailboardDataSources
    {
      get
      {
        // The first read after a load moves NailSource into _dataSources as a clone and clears
        // NailSource, so later reads return the cached list; if NailSource is still null this
        // returns whatever _dataSources already holds.
        if (this._data != null && NailboardData.NailSource != null)
        {
          this._dataSources = NailboardData.NailSource?.Clone();
          NailboardData.NailSource = null;
        }
        return _dataSources as NailboardSourceList;
      }
    }
    protected override DisplayConfiguration CurrentCommonDisplayConfiguration => this.CurrentDisplayConfiguration;
    public NailboardDisplayConfiguration CurrentDisplayConfiguration
    {
      get => NailboardData.NailboardDisplayConfiguration;
      set => NailboardData.NailboardDisplayConfiguration = value;
    }
    public CompareResult CompareResultData
    {
      get => _compareResultData;
      set => _compareResultData = value;
    }
    public override FlexColor BackgroundColor => StudioSettings.Instance.BackgroundNBColor1;
    /// <summary>
    /// Is the nail symbol available for this nailboard setting?
    /// </summary>
    public bool CanNailBePlaced => Settings.NailStyleIsStandard || IsNailSymbolAvailable;
    /// <summary>
    /// Gets a value indicating whether this instance is the nail symbol available.
    /// </summary>
    public bool IsNailSymbolAvailable
    {
      get
      {
        return (LibrarySystem.LibraryProviderExists && LibrarySystem.Provider.StorageRead?.StorageContains(Settings.NailSymbolId) == true) ||
               LibraryPool?.LibraryProvider?.StorageRead?.StorageContains(Settings.NailSymbolId) == true;
      }
    }
    #endregion

    #region Constructors and Disposing.
    /// <summary>
    /// Initializes a new instance of the <see cref="FlexNailboard"/> class.
    /// This constructor is used from <see cref="BaseSerializer"/>.
    /// </summary>
    public FlexNailboard() : base()
    {
      CompareResultData = null;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FlexNailboard"/> class.
    /// This constructor is used when creating a new nailboard drawing inside the designer.
    /// </summary>
    /// <param name="name">The name of this nailboard to be created.</param>
    /// <param name="project">The project of this nailboard.</param>
    public FlexNailboard(string name, FlexProject project) : base(name, project)
    {
      this._dummyScene = null;
    }

    /// <summary>
    /// Override this method if you need to dispose your data.
    /// Don't forget to call the base function!
    /// </summary>
    public override void DisposeData()
    {
      if (_occLocalRotGrid != null)
      {
        _occLocalRotGrid.Dispose();
        _occLocalRotGrid = null;
      }
      if (_occLocalShrGrid != null)
      {
        _occLocalShrGrid.Dispose();
        _occLocalShrGrid = null;
      }

      base.DisposeData();
    }
    #endregion

    /// <summary>
    /// Save As.
    /// </summary>
    /// <param name="newName">The new nailboard name.</param>
    /// <returns>The new and saved nailboard.</returns>
    [APIMacroFunction(APIMacroFunctionAttribute.APIMacroFunctionStatus.Obsolete)]
    public FlexNailboard SaveAs(string newName)
    {
      Log.WriteVerbose("SaveAs, Type: {0}, OldName: {1}, NewName: {2}, ID: {3}", ToString(), Name, newName, ID);

      // Saving under the current name gives null and writes nothing.
      if (newName == Name)
      {
        return null;
      }

      string oldID = ID;
      string oldName = Name;
      FlexVariant variant = GetVariant();
      // After the write this instance carries the new name and ID; the old file is reread into a
      // new nailboard and added back, so the project keeps both.
      if (variant != null && WriteAs(newName))
      {
        Project.ChangeOrganizerID(oldID, ID, Name);
        FlexNailboard oldNailboard = new FlexNailboard(oldName, Project);
        if (oldNailboard.Read(DataReaderRequest.Common))
        {
          Project.AddNailboard(oldNailboard, variant);
        }

        Project.AddedEntities.Add(this);

        return oldNailboard;
      }

      return null;
    }

    /// <summary>
    /// Gets the type of the document.
    /// </summary>
    /// <returns>
    /// The document type.
    /// </returns>
    public override FlexDocType GetDocumentType() => FlexDocType.Nailboard;

    /// <summary>
    /// Gets the file extension.
    /// </summary>
    /// <returns>The possible file extension</returns>
    public override string GetFileExtension() => GetBackupPrefix() + EXTENSION;

    /// <summary>
    /// Gets the message prefix for errors or warnings.
    /// </summary>
    /// <value>
    /// The message prefix.
    /// </value>
    public override string MsgPrefix => "Nailboard";

    public override Dictionary<string, string> MutateData(bool undo)
    {
      base.MutateData(undo); // we store per default all and we have an empty datasource list, to avoid crashes...
      foreach (OccNDrawingHeader occDH in this.GetOrganizerOccurrences<OccNDrawingHeader, OccNDrawingHeader>())
      {
        foreach(DHItem itemDH in occDH.DHItems)
        {
          if (itemDH.RelEntity == DHItem.DHEntityType.Nailboard)
            itemDH.RelId = _ID;
        }
      }

      // On undo the mapping is inverted (new to old) before it is applied, so the same code
      // reverts the renaming.
      if (undo)  // Catch ReverseJoinIDs
      {
        _mutatedDesignerData = FlexProject.SwitchDictionaryKeyValue(_mutatedDesignerData);
      }

      // A null mapping leaves data sources and work IDs untouched, but the drawing header items
      // above are re-pointed to this nailboard's ID on every call.
      if (_mutatedDesignerData != null)  // this method is also called with null if a nailboard makes a SaveAs action... (It doesn't mutate anything...)
      {
        this.NailboardDataSources.MutateData(_mutatedDesignerData);

        foreach (OccBaseNailWork occ in this.GetOrganizerOccurrencesIs<OccBaseNailWork, OccBaseNailWork>())
        {
          string newID = string.Empty;
          // Only work items whose IDW is in the mapping are renamed; all others keep their IDs.
          if (_mutatedDesignerData.TryGetValue(occ.IDW, out newID))
          {
            occ.MutateIDW(newID);
          }
        }

        StorePropertiesForOffLineUse(true);
      }

      // Dropped after an undo so a later call cannot apply the inverted mapping again.
      if (undo) // delete hard stored informations
        _mutatedDesignerData = null;

      return this._renumberDict;
    }

    protected override ICloneable GetSettings() => Settings;

    /// <summary>
    /// User implements this AND ONLY the Read(reader) method from FlexSerializer to perform a XML deserialization.
    /// </summary>
    /// <param name="flxReader"> given xml reader</param>
    /// <param name="loadGraphics">Should the graphics be loaded?</param>
    /// <returns>Was reading successful?</returns>
    protected override bool ReadData(IFlexReader flxReader, bool loadGraphics)
    {
      bool hasOldData = base.ReadData(flxReader, loadGraphics);

      // The grid occurrences and the cached data sources are set up only when the base read
      // reports data.
      if (hasOldData)
      {
        _occLocalRotGrid = new OccNLocalRotateGrid(this);
        _occLocalShrGrid = new OccNLocalShrinkGrid(this);

        if (this._dataSources == null)
        {
          FlexNailboardData drawingData = _data as FlexNailboardData;
          if (drawingData.NailSource != null)
            _dataSources = drawingData.NailSource.Clone();
        }
        // A nailboard needs its variant fully loaded, so a partly read variant is read again in
        // full.
        if (Variant != null && Variant.ReaderStatus != DataReaderStatus.Full)
          Variant.Read(DataReaderRequest.Full);
      }

      return hasOldData;
    }

    /// <summary>
    /// User implements this function in order to write their data.
    /// </summary>
    /// <param name="flxWriter">The XML writer</param>
    protected override void WriteData(IFlexWriter flxWriter)
    {
      // With no open view the occurrences live only in the dummy scene, so that scene is written
      // first or its graphics would not be saved.
      if (this.CurrentView == null && this._dummyScene != null)
      {
        // Deliver also the _dummyScene to be saved inside the UVP...
        ControlSceneManager controlSceneManager = new ControlSceneManager(this._dummyScene);
        controlSceneManager.Dirty = true;
        controlSceneManager.Save(flxWriter, GetOrganizerDataName(), false, null, null);
      }
      base.WriteData(flxWriter);
    }

    /// <summary>
    /// Creates the camera for the nailboard preview image.
    /// </summary>
    /// <param name="fit">if set to <c>true</c> [perform fit].</param>
    /// <returns>A fitted camera of the nailboard</returns>
    public override QUADATO.Harness.Core.Graphicals.CameraBase CreatePreviewCamera(bool fit)
    {
      // The live camera is saved first and restored in the finally block, so fitting for the
      // preview never moves the user's view, even when fitting throws.
      QUADATO.Harness.Core.Graphicals.CameraBase now = CurrentView.Camera.Clone(); // store camera run-time state      
      try
      {
        CurrentView.AnimateCamera = false;

        switch (Settings.PreviewLayout)
        {
          case CommonSettings.Preview2DMode.FitToBackground:
            List<IRenderable> list = new List<IRenderable>();
            foreach (OccNBorder occBorder in this.GetOrganizerOccurrences<OccNBorder, OccNBorder>())
            {
              IRenderable border = occBorder.GetRenderable();
              if (border != null)
              {
                list.Add(border);
              }
            }
            // In Border mode only borders with a renderable count; with no borders the list passed
            // to Fit is empty.
            CurrentView.Fit(list);
            break;

          case CommonSettings.Preview2DMode.FitToAllEntities:
            CurrentView.Fit();
            break;
        }

        // The clone is taken before the finally block restores the camera, so it holds the fitted
        // state.
        return CurrentView.Camera.Clone(); // prefit camera with margin and correct target vector, but wrong size...
      }
      finally
      {
        CurrentView.Camera.Set(now); // recover camera run-time state
        CurrentView.UpdateCamera(false, true, false);
        CurrentView.AnimateCamera = true;
      }
    }

    /// <summary>
    /// Gets the serializable data
    /// </summary>
    /// <returns>A FlexOrganizerData</returns>
    public override FlexOrganizerData GetOrganizerData()
    {
      if (this._data == null)
      {
        this._data = new FlexNailboardData(this);
      }

      return _data;
    }

    /// <summary>
    /// This must be done, to have a normed name, which is not localized.
    /// </summary>
    /// <returns></returns>
    public override string GetOrganizerDataName() => EXTENSION;

    /// <summary>
    /// Nailboards are always using a dictionary.
    /// </summary>
    /// <returns>the dictionary use bool as the switch</returns>
    public override bool IsTranslationDictionaryEnabled() => Settings.TranslationDictionary.Enabled;

    /// <summary>
    /// Some people store the prefs in the PMX... (C1Grids)...
    /// </summary>
    public override void SaveGrids()
    {
      // The base grids are saved first; the rotate and shrink grid values are then copied into the
      // data object.
      base.SaveGrids(); // Save the default settings of FlexGrids

      FlexNailboardData data = (FlexNailboardData)_data;

      // rotation grid
      _occLocalRotGrid.GetLocalGrid(out ValueHolder angle, out ValueHolder lineW, out EPattern lineP, out FlexColor lineC);
      data.LGridAngle = angle;
      data.LGridLineW = lineW;
      data.LGridLineP = lineP;
      data.LGridLineC = lineC;

      // shrink grid
      _occLocalShrGrid.GetLocalGrid(out angle, out int dividing, out int multipling, out lineW, out lineP, out lineC);
      data.SGridAngle = angle;
      data.SGridDividing = dividing;
      data.SGridMultipling = multipling;
      data.SGridLineW = lineW;
      data.SGridLineP = lineP;
      data.SGridLineC = lineC;
    }

    /// <summary>
    /// Some people store the prefs in the PMX... (C1Grids)...
    /// </summary>
    public override void LoadGrids()
    {
      base.LoadGrids(); // load the default settings of FlexGrids

      FlexNailboardData data = (FlexNailboardData)_data;

      // A null angle means no grid values were stored, so the grid keeps its current settings.
      if (data.LGridAngle != null)
      {
        _occLocalRotGrid.SetLocalGrid(data.LGridAngle, data.LGridLineW, data.LGridLineP, data.LGridLineC);
      }
      if (data.SGridAngle != null)
      {
        _occLocalShrGrid.SetLocalGrid(data.SGridAngle, data.SGridDividing, data.SGridMultipling, data.SGridLineW, data.SGridLineP, data.SGridLineC);
      }
    }

    public override TransDictinarySetting? CustomTranslation => Settings?.TranslationDictionary;

    public IEnumerable<OccNControlPoint> GetPointsBetween(OccNControlPoint occAnchor, OccNControlPoint occGrip, OccNChannel path)
    {
      List<IDrawingPoint> pts = path.GetPathControlPoints();
      int iA = pts.FindIndex(point => point.ID == occAnchor.ID);
      int iG = pts.FindIndex(point => point.ID == occGrip.ID);
      // An empty list comes back when either point is not on the path or both are the same point.
      if (iA < 0 || iG < 0 || iA == iG)
        return new List<OccNControlPoint>();
      // The order is normalized so that picking the grip before the anchor on the path gives the
      // same result.
      if (iA > iG)
      {
        int iH = iA; iA = iG; iG = iH;
      }
      // Keeps only the points strictly between anchor and grip, both ends excluded. Example:
      // anchor at index 2 and grip at index 6 give GetRange(3, 3), the points at indexes 3, 4 and
      // 5. Adjacent points give an empty range.
      pts = pts.GetRange(iA + 1, iG - iA - 1);
      // Only nailboard control points are returned; other drawing points inside the range are
      // dropped.
      return pts.Where(point => point is OccNControlPoint).Cast<OccNControlPoint>();
    }
    public IList<OccNHarness> GetOccNBHarnesses()
    {
      List<OccNHarness> allHarnessNails = new List<OccNHarness>();
      foreach (OccNHarness occNBHarness in this.GetOrganizerOccurrences(typeof(OccNHarness)))
      {
        allHarnessNails.Add(occNBHarness);
      }
      return allHarnessNails;
    }
    public bool ImportFromTemplate(string templatePath, bool overrideStyle)
    {
      Dictionary<string, string> _renumberDict = null;
      FlexNailboardTemplate template;
      // Each import unpacks into its own GUID-named temp folder, so concurrent or repeated imports
      // never share files.
      string cacheDir = FlexIOBase.BuildPath(FlexIOBase.GetTempDir(), Guid.NewGuid().ToString("N"));
      string libDir = FlexIOBase.BuildPath(cacheDir, "Lib"); // used to copy to the project library...

      string locResTemplatePath = string.Empty;
      bool isHXNTv24 = true;
      try
      {
        var of = new FileStream(templatePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        // The filter returns false for every path.
        Func<string, bool> filter = new Func<string, bool>((path) => { return false; });
        Zipper.DecompressToDirectory(of, cacheDir, null, filter);
        of.Close();
      }
      catch (Exception)
      {
        QUADATO.Harness.Common.Log.Error("Project template version 2.4+ opening failed {0}", cacheDir);
        isHXNTv24 = false;
      }

      if (isHXNTv24)
      {
        // The first file with extension hxnt found in the unpacked folder is used as the template.
        foreach (string entry in FlexIOBase.GetFiles(cacheDir))
        {
          if (FlexIOBase.GetExtension(entry) == "hxnt")
          {
            locResTemplatePath = entry;
            break;
          }
        }
        try
        {
          if (FlexIOBase.DirExists(cacheDir))
          {
            if (FlexIOBase.DirExists(libDir))
            {
              foreach (String sourceFile in FlexIOBase.GetFiles(libDir))
              {
                // Library files already present in the project library are never overwritten.
                if (!FlexIOBase.FileExists(FlexIOBase.BuildPath(FlexProject.CurrentProject.LibraryPool.DataPath, FlexIOBase.GetFileName(sourceFile))))
                {
                  FlexIOBase.CopyFile(sourceFile, FlexIOBase.BuildPath(FlexProject.CurrentProject.LibraryPool.DataPath,
                    FlexIOBase.GetFileName(sourceFile)));
                }
              }
            }
          }
          else
          {
            QUADATO.Harness.Common.Log.Error("Project template version 2.4+ copy cache failed {0}", locResTemplatePath);
            if (FlexIOBase.DirExists(cacheDir))
            {
              // delete anyway, so we have just a possibility to the main directory
              FlexIOBase.DeleteDir(cacheDir, maskRec: true);
            }
          }
        }
        catch (Exception ex)
        {
          QUADATO.Harness.Common.Log.Error("Project template version 2.4+ failed {0}", locResTemplatePath + "  " + ex.ToString());
          FlexMessageBox.ShowText(FlexMessageBox.Type.WARNING, Singleton<LRS>.Instance["Commands", "ImportProjectDocFailed", "ImportProjectDocFailed"].FormatMe(templatePath));
          if (FlexIOBase.DirExists(cacheDir))
          {
            // delete anyway, so we have just a possibility to the main directory
            FlexIOBase.DeleteDir(cacheDir, maskRec: true);
          }

          isHXNTv24 = false;
        }
      }
      else locResTemplatePath = templatePath;

      // This check is true even when no hxnt file was found, because the path starts as an empty
      // string.
      if (locResTemplatePath != null)
      {
        template = new FlexNailboardTemplate(locResTemplatePath);
        if (template.Read(DataReaderRequest.Full))
        {
          // Imported borders, headers and tables are added to the dummy scene, which is created
          // here if it does not exist yet.
          if (_dummyScene == null)
          {
            _dummyScene = new EmptyTransformRenderable();
          }
          // Templates without a display configuration get one built from their settings, so the
          // clone below always has a source.
          if (template.CurrentDisplayConfiguration == null)
          {
            template.CurrentDisplayConfiguration = new NailboardDisplayConfiguration();
            template.CurrentDisplayConfiguration.ImportFromSettings(template.Settings);
          }
          NailboardData.Settings = (NailboardSettings)template.Settings.Clone();
          NailboardData.LayerMan = template.LayerMan.Clone();
          // With overrideStyle set, the current display configuration is kept and only settings
          // and layers come from the template.
          if (!overrideStyle)
            CurrentDisplayConfiguration = (template.CurrentDisplayConfiguration.Clone()) as NailboardDisplayConfiguration;
          foreach (OccNBorder border in (from occ in template.GetOrganizerOccurrences<OccNBorder, OccNBorder>() select occ).ToList())
          {
            if (border.GetRenderable() is BaseTransform2DVHSyncRenderable frame)
            {
              BaseTransform2DVHSyncRenderable newFrame = frame.Clone() as BaseTransform2DVHSyncRenderable;
              if (newFrame != null)
              {
                OccNBorder occBorder = new OccNBorder(this, border);
                AddOccurrence(occBorder);
                _dummyScene.Add(newFrame);
                AddRenderable(occBorder, newFrame);
                occBorder.Name = border.Name;
                occBorder.LayerId = border.LayerId;
                occBorder.Visible = border.Visible;
                occBorder.Selectable = border.Selectable;
              }
            }
          }
          foreach (OccNDrawingHeader occDH in (from occ in template.GetOrganizerOccurrences<OccNDrawingHeader, OccNDrawingHeader>() select occ).ToList())
          {
            if (occDH.GetRenderable() is BaseTransform2DVHSyncRenderable frame)
            {
              // Cloning the header frame records old to new IDs in _renumberDict; the header items
              // are then renumbered with the same map so they point at the cloned elements.
              BaseTransform2DVHSyncRenderable newFrame = frame.Clone(ref _renumberDict) as BaseTransform2DVHSyncRenderable;
              if (newFrame != null)
              {
                OccNDrawingHeader newOccDH = new OccNDrawingHeader(this, occDH);
                AddOccurrence(newOccDH);
                _dummyScene.Add(newFrame);
                AddRenderable(newOccDH, newFrame);
                newOccDH.Name = occDH.Name;
                newOccDH.LayerId = occDH.LayerId;
                newOccDH.Visible = occDH.Visible;
                newOccDH.Selectable = occDH.Selectable;

                newOccDH.DHItems = occDH.DHItems.Clone();
                newOccDH.DHItems.Renumber(_renumberDict);
                newOccDH.UpdateDrawingHeaderData();
                newOccDH.FillDrawingHeader(newFrame);
              }
            }
          }

          // copy all global Occurrences:
          CopyCommonOccurrencesToTemplate(template, this, this._dummyScene);

          // sorted in are also not common, but free Geometries like text, lines or so...
          CopyFreeGeometryToTemplate(template, this, this._dummyScene);

          // all tables need to be copied as they were inserted from an template
          CopyTablesToTemplate(template, this, this._dummyScene);

          // Custom properties are copied last because the occurrence copies above lose them.
          _commonDocProps.CustomProps = template.CommonProps.CustomProps.Clone();   //copy over common customs attributes as they have disappeared when copying SHT ocuurences

          // Clean-up errors are ignored: the import has already succeeded and true is returned
          // either way.
          try
          {
            template.DisposeData();
            template.DisposeDummyScene();
            template.Dispose();
          }
          catch (Exception) { }
          finally
          {
            try
            {
              FlexIOBase.DeleteDir(cacheDir, maskRec: true);
            }
            catch (Exception) { } // don't mind, this was just the temp folder...
          } // we are imported now,but need to delete this cache dir again...

          return true;
        }
      }
      // False is returned when the template cannot be read; in that case the temp folder is not
      // deleted.
      return false;
    }

    public void ResetOccPassed()
    {
      foreach (BaseOccurrence occCol in this.GetOrganizerOccurrences())
      {
        if (occCol is OccBaseNailboard)
          (occCol as OccBaseNailboard).IsPassed = false;
      }
    }

    /// <summary>
    /// Clears the update pass flag on every nailboard occurrence; other occurrence types are left
    /// unchanged.
    /// </summary>
    private void ResetOccPassedUpd()
    {
      foreach (BaseOccurrence occCol in this.GetOrganizerOccurrences())
      {
        if (occCol is OccBaseNailboard)
          (occCol as OccBaseNailboard).IsPassedUpd = false;
      }
    }

    public OccBaseNailWork GetOccurrenceByIDW(OccBaseNailWork masterOcc)
    {
      foreach (OccBaseNailWork occ in this.GetOrganizerOccurrencesIs<OccBaseNailWork, OccBaseNailWork>())
      {
        // The master occurrence itself is skipped, so this finds another item with the same IDW or
        // null.
        if (occ.IDW == masterOcc.IDW && occ != masterOcc)
          return occ;
      }
      return null;
    }
    public List<OccBaseNailWork> GetOccurrencesByIDWs(List<String> idws)
    {
      List<OccBaseNailWork> wresult = new List<OccBaseNailWork>();
      Dictionary<string, OccBaseNailWork> idwDict = new Dictionary<string, OccBaseNailWork>();
      foreach (OccBaseNailWork occ in this.GetOrganizerOccurrencesIs<OccBaseNailWork, OccBaseNailWork>())
      {
        // When IDWs repeat, the first occurrence found wins.
        if (!idwDict.ContainsKey(occ.IDW))
          idwDict.Add(occ.IDW, occ);
      }
      // The result lines up with the input: one entry per IDW, in the same order, with null for an
      // IDW not found. Duplicates in the input give duplicate entries.
      foreach (string idw in idws)
      {
        if (idwDict.ContainsKey(idw))
          wresult.Add(idwDict[idw]);
        else
          wresult.Add(null);
      }
      return wresult;
    }

    public OccBaseNailWork GetOccurrenceByIDW(string IDW)
    {
      foreach (OccBaseNailWork occ in this.GetOrganizerOccurrencesIs<OccBaseNailWork, OccBaseNailWork>())
      {
        // Returns the first match in enumeration order, or null.
        if (occ.IDW == IDW)
          return occ;
      }
      return null;
    }
  } // endOf FlexNailboard
} // endOf namespace
