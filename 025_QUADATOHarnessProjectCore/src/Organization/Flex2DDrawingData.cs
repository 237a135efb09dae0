/*
 * Holds the persisted state of a 2D drawing: scale text, a map from old to new source IDs, common
 * document properties, a layer manager, light report lists, global grid settings and offline
 * copies of data sources. Both constructors run Init for defaults, and serialization then
 * overwrites the fields. After deserialization the report lists are upgraded. After a full load,
 * accessory tables in older files are rebound. Attaching a parent organizer rebinds the layer
 * manager. DataSourceOffLineStorage copies a live data source and, when its parent designer can be
 * fully read, adds part, ERP and electrical configuration details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Reports;

namespace QUADATO.Harness.ProjectCore.Organization
{
  
  /// <summary>
  /// Abstract base that organizer data for 2D drawings derives from; subclasses can override Init
  /// to add their own defaults.
  /// </summary>
  public abstract class Flex2DDrawingData : FlexOrganizerData
  {
    #region serialized

    /// <summary>
    /// Each Serialized key is the stored name of its field, so changing a key affects how existing
    /// saved data maps back onto these fields.
    /// </summary>
    [Serialized("scx")]
    protected string _scaleText = string.Empty;

    /// <summary>
    /// Not set by Init, so it stays null until it is assigned or deserialized.
    /// </summary>
    [Serialized("onids")]
    protected Dictionary<string, string> _oldNewSourceIDs;

    [Serialized("prjcp")]
    protected CommonDocProps _projCommonProps;

    [Serialized("varcp")]
    protected CommonDocProps _varCommonProps;

    [Serialized("workcp")]
    protected CommonDocPropsList _worksCommonProps;

    [Serialized("layman")]
    protected LayerManager _layerMan;
    
    [Serialized("surfprotReport")]
    protected ReportEntryLightList _surfProtReport;

    [Serialized("bomReport")]
    protected ReportEntryLightList _bomReport;

    [Serialized("accReport")]
    protected AccessoryReportLight _accessoryReport;

    [Serialized("wirerunReport")]
    protected ReportEntryLightList _wireRunReport;

    [Serialized("assReport")]
    protected ReportEntryLightList _assemblyReport;

    /// <summary>
    /// Init leaves this unassigned, so it is null unless it is set or loaded.
    /// </summary>
    [Serialized("defmagdist")]
    protected ValueHolder _defaultMagDistance;

    /// <summary>
    /// The grid width, height and line width start as null in Init; only the line pattern and color
    /// get concrete defaults.
    /// </summary>
    [Serialized("ggridwidth")]
    protected ValueHolder _ggridWidth;

    [Serialized("ggridheight")]
    protected ValueHolder _ggridHeight;

    [Serialized("ggridlinew")]
    protected ValueHolder _ggridLineW;

    [Serialized("ggridlinep")]
    protected EPattern _ggridLineP;

    [Serialized("ggridlinec")]
    protected FlexColor _ggridLineC;

    /// <summary>
    /// Not created by Init, so callers must handle null until a list is assigned or deserialized.
    /// </summary>
    [Serialized("dsoffline")]
    protected DataSourceOffLineStorageList _dataSourceOffLineStorageList;

    #endregion

    public Flex2DDrawingData()
    {
      Init();
    }

    public Flex2DDrawingData(FlexBaseOrganizer organizer) : base(organizer)
    {
      Init();
    }

    /// <summary>
    /// Runs from both constructors, before any deserialized values are applied, so every value set
    /// here is only a default.
    /// </summary>
    protected virtual void Init()
    {
      _ggridWidth = null;
      _ggridHeight = null;
      _ggridLineW = null;
      _ggridLineP = EPattern.Dashes;
      _ggridLineC = FlexColor.Gray25;
      // The layer manager is built with this data object as its environment; SetParentOrganizer
      // later calls SetEnvironment again with the same object.
      _layerMan = new LayerManager(this);
      _surfProtReport = new ReportEntryLightList();
      _bomReport = new ReportEntryLightList();
      _accessoryReport = new AccessoryReportLight();
      _wireRunReport = new ReportEntryLightList();
      _assemblyReport = new ReportEntryLightList();
    }

    #region properties (accessors)

    public CommonDocProps ProjCommonProps
    {
      get { return _projCommonProps; }
      set { _projCommonProps = value; }
    }

    public CommonDocProps VarCommonProps
    {
      get { return _varCommonProps; }
      set { _varCommonProps = value; }
    }

    /// <summary>
    /// Exposed as a plain List, but the setter stores a new CommonDocPropsList built from the
    /// value, so the object held afterwards is not the one passed in.
    /// </summary>
    public List<CommonDocProps> WorksCommonProps
    {
      get { return _worksCommonProps; }
      set { _worksCommonProps = new CommonDocPropsList(value); }
    }

    public Dictionary<string, string> OldNewSourceIDs
    {
      get { return _oldNewSourceIDs; }
      set { _oldNewSourceIDs = value; }
    }

    public LayerManager LayerMan
    {
      get { return _layerMan; }
      set { _layerMan = value; }
    }

    public ReportEntryLightList BOMReport
    {
      get { return _bomReport; }
      set { _bomReport = value; }
    }

    public AccessoryReportLight AccessoryReport
    {
      get { return _accessoryReport; }
      set { _accessoryReport = value; }
    }

    public ReportEntryLightList AssemblyReport
    {
      get { return _assemblyReport; }
      set { _assemblyReport = value; }
    }

    public ReportEntryLightList WireRunReport
    {
      get { return _wireRunReport; }
      set { _wireRunReport = value; }
    }

    public ReportEntryLightList SurfProtReport
    {
      get { return _surfProtReport; }
      set { _surfProtReport = value; }
    }

    public ValueHolder DefaultMagDistance
    {
      get { return _defaultMagDistance; }
      set { _defaultMagDistance = value; }
    }

    public ValueHolder GGridWidth
    {
      get { return _ggridWidth; }
      set { _ggridWidth = value; }
    }

    public ValueHolder GGridHeight
    {
      get { return _ggridHeight; }
      set { _ggridHeight = value; }
    }

    public ValueHolder GGridLineW
    {
      get { return _ggridLineW; }
      set { _ggridLineW = value; }
    }

    public EPattern GGridLineP
    {
      get { return _ggridLineP; }
      set { _ggridLineP = value; }
    }

    public FlexColor GGridLineC
    {
      get { return _ggridLineC; }
      set { _ggridLineC = value; }
    }

    public string ScaleText
    {
      get { return _scaleText; }
      set { _scaleText = value; }
    }

    public DataSourceOffLineStorageList DataSourceOffLineStorageList {
      get { return _dataSourceOffLineStorageList; }
      set { _dataSourceOffLineStorageList = value; }
    }

    #endregion

    /// <summary>
    /// Runs the base handling first, then passes the surface protection, BOM, accessory and
    /// wire-run lists through the report column upgrade; the assembly list is not passed here.
    /// </summary>
    public override void AfterDeserialize()
    {
      base.AfterDeserialize();
      ReportColumnService.UpgradeReportEntryLightList(_surfProtReport);
      ReportColumnService.UpgradeReportEntryLightList(_bomReport);
      ReportColumnService.UpgradeReportEntryLightList(_accessoryReport);
      ReportColumnService.UpgradeReportEntryLightList(_wireRunReport);
    }

    /// <summary>
    /// Runs after the base full-load step, so organizer occurrences are available for the accessory
    /// table rebind.
    /// </summary>
    internal override void AfterFullLoaded(FlexBaseOrganizer org, bool graphicsLoaded)
    {
      base.AfterFullLoaded(org, graphicsLoaded);
      FixIncorrectSortListOfAccessoryTable(org);
    }

    /// <summary>
    /// The layer manager can be null after loading, so its environment is reset only when one
    /// exists.
    /// </summary>
    internal override void SetParentOrganizer(FlexBaseOrganizer org, bool graphLoaded, bool graphAttached)
    {
      base.SetParentOrganizer(org, graphLoaded, graphAttached);
      if (_layerMan != null)
      {
        _layerMan.SetEnvironment(this);
      }
    }

    public override void Dispose()
    {
      // The layer manager may be null when the serialized data held none, so it is disposed only when present.
      if (_layerMan != null)
        _layerMan.Dispose();
      // Drops references to grid values and common properties so the disposed object no longer
      // holds them; the base cleanup runs last.
      _ggridWidth = null;
      _ggridHeight = null;
      _ggridLineW = null;
      _projCommonProps = null;
      _varCommonProps = null;
      _worksCommonProps = null;

      base.Dispose();
    }

    private void FixIncorrectSortListOfAccessoryTable(FlexBaseOrganizer organizer)
    {
      // Only organizers whose compatibility version is below 10.12 are touched, so files saved at
      // 10.12 or later keep their accessory tables unchanged.
      if (organizer.CompatibilityVersion < new Version(10, 12))
      {
        // Every OccNAccessoryListTable among the organizer occurrences rebinds its content.
        organizer.GetOrganizerOccurrences().OfType<OccNAccessoryListTable>().ForEach(table => table.RebindContent());
      }
    }

  }


  /// <summary>
  /// Offline copy of a data source, keeping its identifying fields and the part, ERP and
  /// configuration details read from the parent designer.
  /// </summary>
  [Serializable]
  [SerializedClass("dsoffs")]
  public class DataSourceOffLineStorage : IDataSourceOffLineStorage, IDataSource
  {

    [Serialized("st")]
    private DerivationSourceDataType _sourceType;

    [Serialized("ropn")]
    private string _reportedObjectPartNumber = string.Empty;

    [Serialized("ron")]
    private string _reportedObjectName = string.Empty;

    [Serialized("roid")]
    private string _reportedObjectID = string.Empty;

    [Serialized("roer")]
    private string _reportedObjectERPNumber = string.Empty;

    [Serialized("rdes")]
    private string _reportedDescription = string.Empty;

    [Serialized("pnm")]
    private string _parentName = string.Empty;

    [Serialized("pid")]
    private string _parentID = string.Empty;

    /// <summary>
    /// Defaults to the creation time, which the copying constructor replaces with the source's
    /// value.
    /// </summary>
    [Serialized("lms")]
    private DateTime _lastModifiedSource = DateTime.Now;

    [Serialized("ecf")]
    private string _elConfigId = string.Empty;

    [Serialized("ecfn")]
    private string _elConfigName = string.Empty;

    [Serialized("ecfpn")]
    private string _elConfigPartNumber = string.Empty;

    [Serialized("ecfpd")]
    private string _elConfigPartDesciption = string.Empty;

    /// <summary>
    /// Parameterless constructor used when instances are created without a live source, such as
    /// during deserialization; all string fields stay empty.
    /// </summary>
    public DataSourceOffLineStorage()
    {
      
    }
    /// <summary>
    /// Copies the basic fields from the data source first, so they are kept even if the designer
    /// lookup fails and the method returns early.
    /// </summary>
    public DataSourceOffLineStorage(Flex2DDrawing drawing, IDataSource ds)
    {
      // Records only designers that this constructor had to read, so only those are released at
      // the end and designers that were already fully read stay loaded.
      Dictionary<string, FlexDesigner> readDes = new Dictionary<string, FlexDesigner>();
      _sourceType = ds.SourceType;
      _reportedObjectName = ds.ReportedObjectName;
      _reportedObjectID = ds.ReportedObjectID;
      _parentName = ds.ParentName;
      _parentID = ds.ParentID;
      _lastModifiedSource = ds.LastModifiedSource;
      _elConfigId = ds.ElConfigId;
      
      FlexDesigner dsDesigner = (FlexDesigner) SelfControler<FlexBaseOrganizer>.FindInstance(ds.ParentID);
      // Without a designer instance for the parent ID, the ERP number, description, part number
      // and configuration fields stay empty strings.
      if(dsDesigner == null)
        return;
      // A designer not yet fully read gets a full read; when Read returns true it is recorded for
      // release, for example a partly read designer that loads successfully.
      if (dsDesigner.ReaderStatus != DataReaderStatus.Full && (dsDesigner != null && (dsDesigner.ReaderStatus != DataReaderStatus.Full) && dsDesigner.Read(DataReaderRequest.Full)))
        readDes[dsDesigner.ID] = dsDesigner;

      // Rechecked after the read attempt, so a failed read falls to the Fail branch and leaves the
      // extra fields empty.
      if (dsDesigner.ReaderStatus == DataReaderStatus.Full)
      {
        IExportableGroupMaster ds1 = dsDesigner.GetOccurrenceByID(ds.ReportedObjectID) as IExportableGroupMaster;
        // Configuration details are copied only when an electrical configuration matches the
        // stored config ID.
        ElectricConfiguration electricConfiguration = dsDesigner.GetElectricalConfig(ds.ElConfigId);
        if (electricConfiguration != null)
        {
          _elConfigName = electricConfiguration.Name;
          _elConfigPartNumber = electricConfiguration.PartName;
          _elConfigPartDesciption = electricConfiguration.Description;
        }
        // The reported object must resolve to an IExportableGroupMaster; otherwise an assertion is
        // raised and its three fields stay empty.
        if (ds1 != null)
        {
          _reportedObjectERPNumber = ds1.ERPNumber;
          _reportedDescription = ds1.Description;
          _reportedObjectPartNumber = ds1.PartNumber;
        }
        else
        {
          RedPillMod.Assert(false, "dev.user", "Cable unit not found: " + ds.ReportedObjectID, true, false, false);
        }
      }
      else
        RedPillMod.Fail("dev.user", "Designer is not open during creation of DataSourceOffLineStorage", false);

      // Releases the background data for the designers read above once all values have been copied
      // out of them.
      foreach (FlexDesigner flexDesigner in readDes.Values)
        flexDesigner.DisposeDataReadOnBackground();
    }

    public string ElConfigId
    {
      get
      {
        return this._elConfigId;
      }
      set
      {
        this._elConfigId = value;
      }
    }

    public string ElConfigName
    {
      get
      {
        return this._elConfigName;
      }
      set
      {
        this._elConfigName = value;
      }
    }

    public string ElConfigPartNumber
    {
      get
      {
        return this._elConfigPartNumber;
      }
      set
      {
        this._elConfigPartNumber = value;
      }
    }

    public string ElConfigPartDesciption
    {
      get
      {
        return this._elConfigPartDesciption;
      }
      set
      {
        this._elConfigPartDesciption = value;
      }
    }

    public DateTime LastModifiedSource
    {
      get
      {
        return this._lastModifiedSource;
      }
      set
      {
        this._lastModifiedSource = value;
      }
    }

    public string ParentID
    {
      get
      {
        return this._parentID;
      }
      set
      {
        this._parentID = value;
      }
    }

    public string ParentName
    {
      get
      {
        return this._parentName;
      }
      set
      {
        this._parentName = value;
      }
    }

    public string ReportedDescription
    {
      get
      {
        return this._reportedDescription;
      }
      set
      {
        this._reportedDescription = value;
      }
    }

    public string ReportedObjectERPNumber
    {
      get
      {
        return this._reportedObjectERPNumber;
      }
      set
      {
        this._reportedObjectERPNumber = value;
      }
    }

    public string ReportedObjectID
    {
      get
      {
        return this._reportedObjectID;
      }
      set
      {
        this._reportedObjectID = value;
      }
    }

    public string ReportedObjectName
    {
      get
      {
        return this._reportedObjectName;
      }
      set
      {
        this._reportedObjectName = value;
      }
    }

    public string ReportedObjectPartNumber
    {
      get
      {
        return this._reportedObjectPartNumber;
      }
      set
      {
        this._reportedObjectPartNumber = value;
      }
    }

    public DerivationSourceDataType SourceType
    {
      get
      {
        return this._sourceType;
      }
      set
      {
        this._sourceType = value;
      }
    }
  }

  /// <summary>
  /// Named list type with its own serialized class key, so a list of offline storages can be stored
  /// as a single field.
  /// </summary>
  [Serializable]
  [SerializedClass("dsoffsl")]
  public class DataSourceOffLineStorageList : List<DataSourceOffLineStorage> {
    public DataSourceOffLineStorageList() { }
  }
}
