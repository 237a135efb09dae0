/*
 * Defines the shared base for application settings: fields marked SerializedAttribute are stored
 * in XML, Settings attributes place members in the property grid, and ApiProperty attributes
 * expose them through the API. Several properties hold no data here and forward to a separate
 * GlobalSettings object, which AfterLoad reloads and AfterSave writes back on its own. The
 * constructor calls Reset to fill defaults. Clone asks the subclass for a fresh instance through
 * createInstance, then FillClone copies state into it. The category-state dictionary is flattened
 * to a list before serialization and rebuilt after deserialization, and OnSettingsChanged
 * publishes this object and raises the change events.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Plugins;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings.Interfaces;
using QUADATO.Harness.MathLib.Styling;
using System;
using System.Collections.Generic;
using Core_Attributes = QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Settings.ComponentValues;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.Core.Settings
{
   /// <summary>
   /// Subclasses must supply createInstance, the render and view modes, units, the actual library
   /// and the key map; this class handles defaults, cloning, the serialization hooks and the
   /// property-grid queries.
   /// </summary>
   [Serializable]
   public abstract class CommonSettings : SettingsBase, ICloneable, IResetable, IPropertyGridQuery, ICustomSerializable, IWithRemovedFieldsGhost, IWithRemovedFields
   {
      #region FIELDS

      public const string QUADATO_DATA = "$(QUADATO_DATA)";
      public const string MD_DOCUMENTS = "$(MD_DOCUMENTS)";

      /// <summary>
      /// Created in the constructor after Reset and exposed through RemovedFieldHandler as the
      /// IVersionDeserializer; it holds the removed-field registrations made by AddRemovedField.
      /// </summary>
      private readonly RemovedFieldHandler _removedFieldHandler;

      #region properties serialized to XML

      #region paths

      /// <summary>
      /// Reset sets the path fields to empty strings, except Path_CmdRecord, which gets the
      /// personal directory default. FillClone copies each of them.
      /// </summary>
      [SerializedAttribute("Path_2DImport")] public string Path_2DImport;
      [SerializedAttribute("Path_3DImport")] public string Path_3DImport;
      [SerializedAttribute("Path_3DGraphicsImport")] public string Path_3DGraphicsImport;
      [SerializedAttribute("Path_ImageImport")] public string Path_ImageImport;
      [SerializedAttribute("Path_2DExport")] public string Path_2DExport;
      [SerializedAttribute("Path_3DExport")] public string Path_3DExport;
      /// <summary>
      /// Reset clears this to an empty string, like the import and export paths above.
      /// </summary>
      [SerializedAttribute("Path_LastXMLLibLocation")] public string Path_LastXMLLibLocation;
      /// <summary>
      /// Unlike the other paths, Reset gives this a real directory from
      /// FlexIO.GetPersonalDirDefault() rather than an empty string.
      /// </summary>
      [SerializedAttribute("Path_CmdRecord")] public string Path_CmdRecord;
      /// <summary>
      /// The libraries
      /// </summary>
      [SerializedAttribute("Libraries")]
      public StringList Libraries;

      #endregion paths

      #region UI

      /// <summary>
      /// Only the serialized form of the category states. BeforeSerialize rebuilds it from
      /// PropGridCatStates, and AfterDeserialize turns it back into the dictionary, so it is not
      /// kept current while the program runs.
      /// </summary>
      [SerializedAttribute("PropGridCatStates")]
      public List<PropGridCatState> PropGridCatStatesSer;
      /// <summary>
      /// Working map from category name to its state. It has no SerializedAttribute and is
      /// persisted only through PropGridCatStatesSer. Reset seeds it with "pgcProperties" set to
      /// true.
      /// </summary>
      public Dictionary<string, bool> PropGridCatStates;
      /// <summary>
      /// Settings of Part Browser plugin
      /// </summary>
      [SerializedAttribute("PartBrowserInfo")] public PluginInfo PartBrowserInfo;

      #endregion UI

      #region navigator UI settings

      /// <summary>
      /// Position of the property grid splitter
      /// </summary>
      [SerializedAttribute("PropGridSplitterPosition")] public int PropGridSplitterPosition;

      /// <summary>
      /// Width of the navigator.
      /// </summary>
      [SerializedAttribute("NavigatorSize")] public int NavigatorSize;

      /// <summary>
      /// If true, navigator will be docked to the left side
      /// </summary>
      [SerializedAttribute("NavigatorOnTheLeft")] public bool NavigatorOnTheLeft;

      /// <summary>
      /// If true, navigator will be pinned
      /// </summary>
      [SerializedAttribute("NavigatorPinned")] public bool NavigatorPinned;

      #endregion

      #region import settings

      /// <summary>
      /// The quality of import and export
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnImportQuality", Category = "pgcDataExchange\\Import")]
      [ApiProperty(ApiCategory = "DataExchange\\Import", PropertyType = "ApiQuality", ApiName = "TessellationQuality", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SImport\"]/TessellationQuality/*")]
      [SerializedAttribute("ImportQuality")]
      public Quality ImportQuality;

      /// <summary>
      /// The unit of import
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnImportUnit", Category = "pgcDataExchange\\Import", Editor = "QUADATO.Harness.AppCore.Settings.UnitSettingsCtrl", UnitClass = UNIT_CLASS.LENGTH)]
      [SerializedAttribute("ImportUnit")]
      public int ImportUnit;

      /// <summary>
      /// When creating solids from offset curves, should parts of semi planar surfaces be imported as surfaces or deleted
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnImportSurfaces", Category = "pgcDataExchange\\Import", UnitClass = UNIT_CLASS.NONE)]
      [ApiProperty(ApiCategory = "DataExchange\\Import", PropertyType = "BooleanProperty", ApiName = "ImportSurfaces", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SImport\"]/ImportSurfaces/*")]
      [SerializedAttribute("ImportSurfaces")]
      public bool ImportSurfaces;

      /// <summary>
      /// Recognize the entity as a multibody solid
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnMultiBodySolid", Category = "pgcDataExchange\\Import")]
      [ApiProperty(ApiCategory = "DataExchange\\Import", PropertyType = "BooleanProperty", ApiName = "RecognizeMultiBodySolid", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SImport\"]/RecognizeMultiBodySolid/*")]
      [SerializedAttribute("MultiBodySolid")]
      public bool RecognizeMultiBodySolid;

      /// <summary>
      /// Default name for multibody solid
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnDefaultNameSolid", Category = "pgcDataExchange\\Import")]
      [ApiProperty(ApiCategory = "DataExchange\\Import", PropertyType = "TextProperty", ApiName = "DefaultNameSolid", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SImport\"]/DefaultNameSolid/*")]
      [SerializedAttribute("DefaultNameSolid")]
      public string DefaultNameSolid;

      /// <summary>
      /// Default name for surface
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnDefaultNameSurface", Category = "pgcDataExchange\\Import")]
      [ApiProperty(ApiCategory = "DataExchange\\Import", PropertyType = "TextProperty", ApiName = "DefaultNameSurface", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SImport\"]/DefaultNameSurface/*")]
      [SerializedAttribute("DefaultNameSurface")]
      public string DefaultNameSurface;

      /// <summary>
      /// Default name for product
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnDefaultNameProduct", Category = "pgcDataExchange\\Import")]
      [ApiProperty(ApiCategory = "DataExchange\\Import", PropertyType = "TextProperty", ApiName = "DefaultNameProduct", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SImport\"]/DefaultNameProduct/*")]
      [SerializedAttribute("DefaultNameProduct")]
      public string DefaultNameProduct;

      #endregion import settings

      #region export settings
      /// <summary>
      /// Reset sets this to true. It is exposed to the API as ConvertMTEXTColorsToACI.
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnDXFColorComp", Category = "pgcDataExchange\\Export")]
      [ApiProperty(ApiCategory = "DataExchange\\Export", PropertyType = "BooleanProperty", ApiName = "ConvertMTEXTColorsToACI", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SExport\"]/ConvertMTEXTColorsToACI/*")]
      [SerializedAttribute("DXFUseColorCompatibleMode")]
      public bool DXFUseColorCompatibleMode;

      /// <summary>
      /// The one stored flag behind both DXFUseColorInversionIm and DXFUseColorInversionEx. It is
      /// serialized under "DXFUseColorInversion", so writing either property changes the value that
      /// both of them show.
      /// </summary>
      [SerializedAttribute("DXFUseColorInversion")]
      public bool _DXFUseColorInversion;

      /// <summary>
      /// Reset sets this to AP242, the last member of StepExportFormat.
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnStepFormat", Category = "pgcDataExchange\\Export")]
      [ApiProperty(ApiCategory = "DataExchange\\Export", PropertyType = "ApiStepExportFormat", ApiName = "StepFormat", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SExport\"]/StepFormat/*")]
      [SerializedAttribute("StepFormat")]
      public StepExportFormat StepFormat;

      /// <summary>
      /// Reset sets this to JT81, the first member of JtExportFormat.
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnJtFormat", Category = "pgcDataExchange\\Export")]
      [ApiProperty(ApiCategory = "DataExchange\\Export", PropertyType = "ApiJtExportFormat", ApiName = "JtFormat", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SExport\"]/JtFormat/*")]
      [SerializedAttribute("JtFormat")]
      public JtExportFormat JtFormat;
      #endregion export settings

      /// <summary>
      /// 2D measure font.
      /// </summary>
      [SerializedAttribute("MeasureFont2D")]
      protected FlexFont _measureFont2D;

      /// <summary>
      /// Number of undo steps. Do not use before Undo system is initialized
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnUndoSteps", Category = "pgcCommon", Editor = "QUADATO.Harness.AppCore.Settings.NudSettings")]
      [ApiProperty(ApiCategory = "General", PropertyType = "IntegerProperty", ApiName = "UndoSteps", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SGeneral\"]/UndoSteps/*")]
      [SerializedAttribute("UndoSteps")]
      public int UndoSteps;
      /// <summary>
      /// Obsolete with the error flag set to true, so any code that references this field fails to
      /// compile. Reset, FillClone and serialization never touch it.
      /// </summary>
      [Obsolete("uz nepodporujeme", true)]
      public bool SmallIcons;

      /// <summary>
      /// The default UI colour
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnUIColor", Category = "pgcCommon")]
      [ApiProperty(ApiCategory = "General", PropertyType = "ColorProperty", ApiName = "UIColor", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SGeneral\"]/UIColor/*")]
      [SerializedAttribute("UIColor")]
      public FlexColor UIColor;

      /// <summary>
      /// Not serialized. Reset does not set it, so it stays null until InitializeLanguages builds
      /// it. The Language property tolerates null, but FillClone reads Items, SelectedIndex and
      /// ChangedMessage directly.
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnLanguage", Category = "pgcCommon", Editor = "QUADATO.Harness.AppCore.PropGrid.PISelectionListCombo", AllowControlGroup = false)]
      [ApiProperty(ApiCategory = "General", PropertyType = "ApiSelectionList", ApiName = "Languages", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SGeneral\"]/Languages/*", IsReadOnly = true)]
      public SelectionList Languages;

      /// <summary>
      /// Size of Edit points
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnManipulatorSize", Category = "pgcCommon")]
      [SerializedAttribute("ManipulatorSize")]
      [ApiProperty(ApiCategory = "General", PropertyType = "ApiManipSize", ApiName = "HandlerSize", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SGeneral\"]/HandlerSize/*")]
      public ManipSize ManipulatorSize;

      #region Exchange

      /// <summary>
      /// Reset sets this to ":", the same value used for the two pin separators below.
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnNameSeparator", Category = "pgcCommon\\Separators")]
      [ApiProperty(ApiCategory = "General\\NameSeparators", PropertyType = "TextProperty", ApiName = "NameSeparator", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"NameSeparators\"]/NameSeparator/*")]
      [SerializedAttribute("NameSeparator")]
      public string NameSeparator;

      /// <summary>
      /// Reset sets this to false.
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnDisableTreeLookup", Category = "pgcCommon")]
      [ApiProperty(ApiCategory = "General", PropertyType = "BooleanProperty", ApiName = "DoNotExpandTreeView", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SGeneral\"]/DoNotExpandTreeView/*")]
      [SerializedAttribute("DisableTreeLookup")]
      public bool DisableTreeLookup;

      /// <summary>
      /// Reset sets this to false.
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnSuppressHighlight", Category = "pgcCommon")]
      [ApiProperty(ApiCategory = "General", PropertyType = "BooleanProperty", ApiName = "SuppressTreeViewHighlighting", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SGeneral\"]/SuppressTreeViewHighlighting/*")]
      [SerializedAttribute("SuppressHighlight")]
      public bool SuppressHighlight;

      /// <summary>
      /// Custom colors
      /// </summary>
      [SerializedAttribute("CustomColors")]
      public List<int> CustomColors;

      /// <summary>
      /// Enable or disable error notification.
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnErrorNotification", Category = "pgcCommon", ConditionalDisplay = true)]
      [SerializedAttribute("ErrorNotification")]
      public bool ErrorNotification;

      /// <summary>
      /// Enable or disable Pdm functionality
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnEnablePdm", Category = "pgcCommon")]
      [SerializedAttribute("EnablePdm")]
      [ApiProperty(ApiCategory = "General", PropertyType = "BooleanProperty", ApiName = "EnablePdm", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SGeneral\"]/EnablePdm/*")]
      public bool EnablePdm;

      /// <summary>
      /// Reset sets this to ":".
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnSeparatorBetweenDeviceAndPin", Category = "pgcCommon\\Separators", BeginGroup = true)]
      [ApiProperty(ApiCategory = "General\\NameSeparators", PropertyType = "TextProperty", ApiName = "SeparatorBetweenDeviceAndPin", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"NameSeparators\"]/SeparatorBetweenDeviceAndPin/*")]
      [SerializedAttribute("SeparatorBetweenDeviceAndPin")]
      public string SeparatorBetweenDeviceAndPin;

      /// <summary>
      /// Reset sets this to ":".
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnFullPinNameSeparator", Category = "pgcCommon\\Separators")]
      [ApiProperty(ApiCategory = "General\\NameSeparators", PropertyType = "TextProperty", ApiName = "FullPinNameSeparator", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"NameSeparators\"]/FullPinNameSeparator/*")]
      [SerializedAttribute("FullPinNameSeparator")]
      public string FullPinNameSeparator;

      /// <summary>
      /// Reset gives this the "¶" character instead of the colon used by the other separators.
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnConnPointDesigSeparator", Category = "pgcCommon\\Separators")]
      [ApiProperty(ApiCategory = "General\\NameSeparators", PropertyType = "TextProperty", ApiName = "ConnPointDesignationsSeparator", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"NameSeparators\"]/ConnPointDesignationsSeparator/*")]
      [SerializedAttribute("ConnPointDesigSeparator")]
      public string ConnPointDesignationsSeparator;
      #endregion Exchange

      #region also in global config

      /// <summary>
      /// Size of the timeout kay point
      /// </summary>
      [SerializedAttribute("KeyPointRadius")]
      protected ManipSize _keyPointRadius;

      /// <summary>
      /// Length of the timeout key point
      /// </summary>
      [SerializedAttribute("KeyPointVisibleTime")]
      protected ValueHolder _keyPointVisibleTime;

      /// <summary>
      /// Size of normal nodes and 3D vertices, which are not usually visible
      /// </summary>
      [SerializedAttribute("GripPointSize")]
      protected ManipSize _gripPointSize;

      /// <summary>
      /// Reset creates it with the Direct3D driver, the Balanced preset and CFR off. DefaultQuality
      /// reads its Preset, and FillClone gives the clone its own copy through Clone.
      /// </summary>
      [SerializedAttribute("GraphicsSettings3D")]
      protected GraphicsSettings3D _graphicsSettings3D;

      /// <summary>
      /// Reset creates it with the OpenGL driver, AA4 antialiasing and a text greeking limit of 0.
      /// FillClone copies it through Clone.
      /// </summary>
      [SerializedAttribute("GraphicsSettings2D")]
      protected GraphicsSettings2D _graphicsSettings2D;

      /// <summary>
      /// If true, graphics will be closed, if not focused.
      /// </summary>
      [SerializedAttribute("SDL")]
      protected bool _sdl;

      /// <summary>
      /// If true, actions changing model will be disabled
      /// </summary>
      [SerializedAttribute("StaticModel")]
      protected bool _staticModel;

      /// <summary>
      /// Default color
      /// </summary>
      [SerializedAttribute("DefaultColor")]
      protected FlexColor _defaultColor;

      /// <summary>
      /// Default LOD Level
      /// </summary>
      [SerializedAttribute("DefaultNumOfLODLevels")]
      public int DefaultNumOfLODLevels;

      /// <summary>
      /// Reset sets this to 0, as it does DefaultNumOfLODLevels and LODLevelWhileMoving3D.
      /// </summary>
      [SerializedAttribute("DefaultReductionRatio")]
      public float DefaultReductionRatio;

      /// <summary>
      /// Reset sets this to 0.
      /// </summary>
      [SerializedAttribute("LODLevelWhileMoving3D")]
      public int LODLevelWhileMoving3D;

      /// <summary>
      /// Reset sets this to 0.1 in meters. FillClone copies it through its own Clone.
      /// </summary>
      [SerializedAttribute("CenterPlaneSize3D")]
      protected ValueHolder _centerPlaneSize3D;

      /// <summary>
      /// Reset sets this to true, along with the navigation cube and the axis triad.
      /// </summary>
      [SerializedAttribute("CenterPlane3DVisible")]
      protected bool _centerPlane3DVisible;

      /// <summary>
      /// Navigation cube
      /// </summary>
      [SerializedAttribute("NavigationCubeVisible")]
      protected bool _navigationCubeVisible;

      /// <summary>
      /// Triad
      /// </summary>
      [SerializedAttribute("AxisTriadVisible")]
      protected bool _axisTriadVisible;

      /// <summary>
      /// 3D measure font
      /// </summary>
      [SerializedAttribute("MeasureFont3D")]
      protected FlexFont _measureFont3D;
      #endregion also in global config

      #endregion

      /// <summary>
      /// Serialized under "PluginSettings" and edited through PluginSettingsContainer. Reset
      /// replaces it with an empty PluginsDataModel, and FillClone clones it.
      /// </summary>
      [SerializedAttribute("PluginSettings")]
      protected PluginsDataModel _pluginSettingsContainer;

      /// <summary>
      /// When importing a dxf drawing a custom color mapping is used, which resolves previous bug when importing files and exporting them back to dxf format colors were wrong (black where it should be white and vice versa).
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnDXFColorInversion", Category = "pgcDataExchange\\Import", Editor = "QUADATO.Harness.AppCore.Settings.DXFColorInverseCommon")]
      [Core_Attributes.LightRefresh]
      [ApiProperty(ApiCategory = "DataExchange\\Import", PropertyType = "BooleanProperty", ApiName = "InvertGrayScaleColors", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SImport\"]/InvertGrayScaleColors/*")]
      public bool DXFUseColorInversionIm
      {
         // The import-page view of _DXFUseColorInversion. Because it has no storage of its own,
         // toggling it also toggles DXFUseColorInversionEx.
         get
         {
            // Reads the shared flag, which Reset sets to true.
            return _DXFUseColorInversion;
         }
         // Writes the shared flag that the export page reads as well.
         set
         {
            // One assignment updates both the import and the export view.
            _DXFUseColorInversion = value;
         }
      }

      /// <summary>
      /// Export-category twin of DXFUseColorInversionIm. It reads and writes the same field, which
      /// is why FillClone only needs to copy one of the two.
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnDXFColorInversion", Category = "pgcDataExchange\\Export", Editor = "QUADATO.Harness.AppCore.Settings.DXFColorInverseCommon")]
      [Core_Attributes.LightRefresh]
      [ApiProperty(ApiCategory = "DataExchange\\Export", PropertyType = "BooleanProperty", ApiName = "InvertGrayScaleColors", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SExport\"]/InvertGrayScaleColors/*")]
      public bool DXFUseColorInversionEx
      {
         // Returns the same value as DXFUseColorInversionIm.
         get
         {
            // Reads the shared import/export flag.
            return _DXFUseColorInversion;
         }
         // Writes the shared import/export flag.
         set
         {
            // One assignment updates both the import and the export view.
            _DXFUseColorInversion = value;
         }
      }

      #endregion FIELDS

      #region PROPERTIES

      /// <summary>
      /// Virtual wrapper over _keyPointRadius, so a subclass can override where the value is read
      /// from or written to. Reset sets Medium.
      /// </summary>
      public virtual ManipSize KeyPointRadius
      {
         get
         {
            return _keyPointRadius;
         }
         set
         {
            _keyPointRadius = value;
         }
      }

      /// <summary>
      /// Virtual wrapper over _keyPointVisibleTime. Reset sets 1.5 directly on the field, bypassing
      /// the setter check.
      /// </summary>
      public virtual ValueHolder KeyPointVisibleTime
      {
         get
         {
            return _keyPointVisibleTime;
         }
         set
         {
            // Values whose NumVal times 1000 truncates to zero or less are ignored without an
            // error. For example, 0.0005 gives 0.5, which truncates to 0 and is rejected, while
            // 1.5 gives 1500 and is stored. Negative values are always dropped.
            if ((int)(value.NumVal * 1000) > 0)
               _keyPointVisibleTime = value;
         }
      }

      /// <summary>
      /// Virtual wrapper over _gripPointSize. Reset sets Medium.
      /// </summary>
      public virtual ManipSize GripPointSize
      {
         get
         {
            return _gripPointSize;
         }
         set
         {
            _gripPointSize = value;
         }
      }

      /// <summary>
      /// Virtual wrapper. Callers such as DefaultQuality and FillClone expect it to be non-null,
      /// which Reset guarantees.
      /// </summary>
      public virtual GraphicsSettings3D GraphicsSettings3D
      {
         get
         {
            return _graphicsSettings3D;
         }
         set
         {
            _graphicsSettings3D = value;
         }
      }

      /// <summary>
      /// Virtual wrapper. FillClone calls Clone on it, so it must be non-null.
      /// </summary>
      public virtual GraphicsSettings2D GraphicsSettings2D
      {
         get
         {
            return _graphicsSettings2D;
         }
         set
         {
            _graphicsSettings2D = value;
         }
      }

      /// <summary>
      /// Virtual wrapper over _sdl, which Reset sets to true.
      /// </summary>
      public virtual bool SDL
      {
         get
         {
            return _sdl;
         }
         set
         {
            _sdl = value;
         }
      }

      /// <summary>
      /// Virtual wrapper over _staticModel. Reset does not assign the field, so it keeps its
      /// default false until it is loaded or set.
      /// </summary>
      public virtual bool StaticModel
      {
         get
         {
            return _staticModel;
         }
         set
         {
            _staticModel = value;
         }
      }

      /// <summary>
      /// Virtual wrapper over _defaultColor, which Reset sets to FlexColor.White.
      /// </summary>
      public virtual FlexColor DefaultColor
      {
         get
         {
            return _defaultColor;
         }
         set
         {
            _defaultColor = value;
         }
      }

      /// <summary>
      /// Virtual wrapper. FillClone calls Clone on the backing field, so it must be non-null.
      /// </summary>
      public virtual ValueHolder CenterPlaneSize3D
      {
         get
         {
            return _centerPlaneSize3D;
         }
         set
         {
            _centerPlaneSize3D = value;
         }
      }

      /// <summary>
      /// Virtual wrapper over _centerPlane3DVisible.
      /// </summary>
      public virtual bool CenterPlane3DVisible
      {
         get
         {
            return _centerPlane3DVisible;
         }
         set
         {
            _centerPlane3DVisible = value;
         }
      }

      /// <summary>
      /// Virtual wrapper over _navigationCubeVisible.
      /// </summary>
      public virtual bool NavigationCubeVisible
      {
         get
         {
            return _navigationCubeVisible;
         }
         set
         {
            _navigationCubeVisible = value;
         }
      }

      /// <summary>
      /// Virtual wrapper over _axisTriadVisible.
      /// </summary>
      public virtual bool AxisTriadVisible
      {
         get
         {
            return _axisTriadVisible;
         }
         set
         {
            _axisTriadVisible = value;
         }
      }

      /// <summary>
      /// Virtual wrapper over _measureFont3D, which Reset sets to FlexFont.Default.
      /// </summary>
      public virtual FlexFont MeasureFont3D
      {
         get
         {
            return _measureFont3D;
         }
         set
         {
            _measureFont3D = value;
         }
      }


      /// <summary>
      /// Virtual wrapper over _measureFont2D, which Reset sets to FlexFont.Default.
      /// </summary>
      public virtual FlexFont MeasureFont2D
      {
         get
         {
            return _measureFont2D;
         }
         set
         {
            _measureFont2D = value;
         }
      }

      /// <summary>
      /// Derived from the selected entry of Languages. It returns null when Languages is null or
      /// nothing is selected.
      /// </summary>
      public Language? Language
      {
         get
         {
            // The chained null-conditional operators give null if Languages, or its SelectedItem,
            // is missing.
            int? key = Languages?.SelectedItem?.Key;
            if (!key.HasValue)
               return null;
            // The key is the int that InitializeLanguages stored as (int)language, so casting it
            // back recovers the enum value.
            return (Language)key.GetValueOrDefault();
         }
      }
      /// <summary>
      /// Backing store for every forwarding property below. Reset creates it when it is null,
      /// AfterLoad replaces it with GlobalSettings.Load(), and FillClone clones it. Each forwarding
      /// accessor throws if it is null.
      /// </summary>
      protected IGlobalSettings GlobalSettings { get; set; }

      /// <summary>
      /// Not stored in this object. Reads and writes go to GlobalSettings, which is persisted by
      /// AfterSave rather than with these fields.
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnInvertMouseZoom", Category = "pgcCommon")]
      [ApiProperty(ApiCategory = "General", PropertyType = "BooleanProperty", ApiName = "InvertMouseZoom", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SGeneral\"]/InvertMouseZoom/*")]
      public bool InvertMouseZoom
      {
         get { return GlobalSettings.InvertMouseZoom; }
         set { GlobalSettings.InvertMouseZoom = value; }
      }

      /// <summary>
      /// Forwards to GlobalSettings.WidthHandleName. It is not serialized with this object.
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnWidthHandleName", Category = "pgcCommon")]
      [ApiProperty(ApiCategory = "General", PropertyType = "TextProperty", ApiName = "WidthHandleName", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SGeneral\"]/WidthHandleName/*")]
      public string WidthHandleName
      {
         get
         {
            return GlobalSettings.WidthHandleName;
         }
         set
         {
            GlobalSettings.WidthHandleName = value;
         }
      }

      /// <summary>
      /// Forwards to GlobalSettings.Identity. FillClone assigns it after cloning GlobalSettings, so
      /// the value lands in the clone's copy.
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnIdentity", Category = "pgcCommon", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.IdentityEditor")]
      [ApiProperty(ApiCategory = "General", PropertyType = "ApiIdentitySettings", ApiName = "Identity", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SGeneral\"]/Identity/*")]
      public IdentitySettings Identity
      {
         get
         {
            return GlobalSettings.Identity;
         }
         set
         {
            GlobalSettings.Identity = value;
         }
      }

      /// <summary>
      /// Returns direction of zoom (for mouse or dialup wheel).
      /// </summary>
      /// <returns>1 if mouse zoom is inverted, otherwise -1</returns>
      public int MouseZoomDirection
      {
         // Multiplies the wheel direction. With inversion on it gives 1, and with inversion off it
         // gives -1.
         get { return InvertMouseZoom ? 1 : -1; }
      }

      /// <summary>
      /// Forwards to GlobalSettings. ShowProperty hides it unless a library provider exists and
      /// that provider lacks the UserCategories feature.
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnCategoryTree", Category = "pgcCommon\\CategoryTree", Editor = "QUADATO.Harness.Primitives.Editors.CategoryTreeLevelsEditor, QUADATO.Harness.Primitives", Maximize = true)]
      public CategoryViewSettings CategoryTreeLevels
      {
         get
         {
            return GlobalSettings.CategoryTreeLevels;
         }
         set
         {
            GlobalSettings.CategoryTreeLevels = value;
         }
      }
      /// <summary>
      /// Read-only pass-through of GlobalSettings.UITest, with no setter here.
      /// </summary>
      public bool UITest
      {
         get
         {
            return GlobalSettings.UITest;
         }
      }

      /// <summary>
      /// Like the other Defaults_ sizes below, this is a length kept in GlobalSettings and edited
      /// through the unit-aware value editor.
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnDefaultsCapacitorSize", Category = "pgcDefaults\\Capacitor",
            Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
      [ApiProperty(ApiCategory = "Defaults", PropertyType = "LengthProperty", ApiName = "CapacitorSize", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SDefaults\"]/CapacitorSize/*")]
      public ValueHolder Defaults_CapacitorSize
      {
         get
         {
            return GlobalSettings.Defaults_CapacitorSize;
         }
         set
         {
            GlobalSettings.Defaults_CapacitorSize = value;
         }
      }

      /// <summary>
      /// Forwards to GlobalSettings.Defaults_FuseSize.
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnDefaultsFuseSize", Category = "pgcDefaults\\Fuse",
            Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
      [ApiProperty(ApiCategory = "Defaults", PropertyType = "LengthProperty", ApiName = "FuseSize", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SDefaults\"]/FuseSize/*")]
      public ValueHolder Defaults_FuseSize
      {
         get
         {
            return GlobalSettings.Defaults_FuseSize;
         }
         set
         {
            GlobalSettings.Defaults_FuseSize = value;
         }
      }

      /// <summary>
      /// Forwards to GlobalSettings.Defaults_LightSize.
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnDefaultsLightSize", Category = "pgcDefaults\\Light",
            Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
      [ApiProperty(ApiCategory = "Defaults", PropertyType = "LengthProperty", ApiName = "LightSize", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SDefaults\"]/LightSize/*")]
      public ValueHolder Defaults_LightSize
      {
         get
         {
            return GlobalSettings.Defaults_LightSize;
         }
         set
         {
            GlobalSettings.Defaults_LightSize = value;
         }
      }

      /// <summary>
      /// Forwards to GlobalSettings.Defaults_ResistorSize.
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnDefaultsResistorSize", Category = "pgcDefaults\\Resistor",
            Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
      [ApiProperty(ApiCategory = "Defaults", PropertyType = "LengthProperty", ApiName = "ResistorSize", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SDefaults\"]/ResistorSize/*")]
      public ValueHolder Defaults_ResistorSize
      {
         get
         {
            return GlobalSettings.Defaults_ResistorSize;
         }
         set
         {
            GlobalSettings.Defaults_ResistorSize = value;
         }
      }

      /// <summary>
      /// Forwards to GlobalSettings.Defaults_SpliceSize.
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnDefaultsSpliceSize", Category = "pgcDefaults\\Splice",
      Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
      [ApiProperty(ApiCategory = "Defaults", PropertyType = "LengthProperty", ApiName = "SpliceSize", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"SDefaults\"]/SpliceSize/*")]
      public ValueHolder Defaults_SpliceSize
      {
         get
         {
            return GlobalSettings.Defaults_SpliceSize;
         }
         set
         {
            GlobalSettings.Defaults_SpliceSize = value;
         }
      }

      /// <summary>
      /// Settings for Services
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnPlugins", Category = "pgcPlugins", Editor = "QUADATO.Harness.AppCore.Controls.Plugins.PluginsControl", Maximize = true)]
      public PluginsDataModel PluginSettingsContainer
      {
         // Exposes _pluginSettingsContainer to the plugins editor. Reset and FillClone assign it
         // through this property.
         get
         {
            return _pluginSettingsContainer;
         }
         set
         {
            _pluginSettingsContainer = value;
         }
      }

      /// <summary>
      /// Not serialized. Reset fills it with localized text from LRS under "pgnLoadPathsFromP8",
      /// and the grid shows it with a button editor. Its SendEvents entry names the same event type
      /// that Path_QuadatoData and Path_QuadatoDocuments list in RecieveEvents.
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnLoadPathsFromP8", Category = "pgcCommon\\Paths", Editor = "QUADATO.Harness.AppCore.PropGrid.PIButton", SendEvents = new string[] { "QUADATO.Harness.AppCore.AttributeEvents.LoadPlatformPathsEventArgs" })]
      public string LoadPathFromP8;

      /// <summary>
      ///  The QUADATO_DATA path
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnQuadatoData", Category = "pgcCommon\\Paths", Editor = "QUADATO.Harness.AppCore.PropGrid.PIDirectoryChooser", RecieveEvents = new string[] { "QUADATO.Harness.AppCore.AttributeEvents.LoadPlatformPathsEventArgs" })]
      [ApiProperty(ApiCategory = "General\\PlatformPaths", PropertyType = "TextProperty", ApiName = "QuadatoData", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"PlatformPaths\"]/QuadatoData/*")]
      public string Path_QuadatoData
      {
         // Forwards to GlobalSettings, so the path is stored and reset with the global settings
         // and not with this object's XML.
         get
         {
            return GlobalSettings.Path_QuadatoData;
         }
         set
         {
            GlobalSettings.Path_QuadatoData = value;
         }
      }
      /// <summary>
      ///  The QUADATO_Documents path
      /// </summary>
      [Core_Attributes.Settings(Name = "pgnQuadatoDocuments", Category = "pgcCommon\\Paths", Editor = "QUADATO.Harness.AppCore.PropGrid.PIDirectoryChooser", RecieveEvents = new string[] { "QUADATO.Harness.AppCore.AttributeEvents.LoadPlatformPathsEventArgs" })]
      [ApiProperty(ApiCategory = "General\\PlatformPaths", PropertyType = "TextProperty", ApiName = "QuadatoDocuments", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"PlatformPaths\"]/QuadatoDocuments/*")]
      public string Path_QuadatoDocuments
      {
         // Forwards to GlobalSettings.Path_QuadatoDocuments, like Path_QuadatoData.
         get
         {
            return GlobalSettings.Path_QuadatoDocuments;
         }
         set
         {
            GlobalSettings.Path_QuadatoDocuments = value;
         }
      }

      /// <summary>
      /// Serialized under "cmdSettings". Reset creates an empty one, FillClone copies it through
      /// the copy constructor, and Dispose clears it.
      /// </summary>
      [SerializedAttribute("cmdSettings")]
      public CommandSettings CommandSettings;

      /// <summary>
      /// Implemented by each subclass. FillClone copies it through this property.
      /// </summary>
      internal abstract RenderMode DefaultRenderMode
      {
         get;
         set;
      }

      /// <summary>
      /// Implemented by each subclass. FillClone does not copy it, so a subclass that needs it in
      /// clones must handle it in its own FillClone override.
      /// </summary>
      internal abstract VIEWMODE_UI ViewModeUI
      {
         get;
         set;
      }

      /// <summary>
      /// Gets the default quality.
      /// </summary>
      /// <value>
      /// The default quality.
      /// </value>
      internal Quality DefaultQuality
      {
         // Maps the 3D graphics preset to a tessellation quality. With the Balanced preset that
         // Reset sets, the result is High.
         get
         {
            switch (GraphicsSettings3D.Preset)
            {
               // BestQuality maps to Best.
               case GraphicsPreset.BestQuality:
                  return Quality.Best;
               // Balanced maps to High.
               case GraphicsPreset.Balanced:
                  return Quality.High;
               // Performance maps to Standard.
               case GraphicsPreset.Performance:
                  return Quality.Standard;
               // Custom and any unlisted value fall through to Standard.
               case GraphicsPreset.Custom:
               default:
                  return Quality.Standard;
            }
         }
      }
      #endregion Properties

      /// <summary>
      ///   Default constructor
      /// </summary>
      protected CommonSettings()
      {
         // Runs first because it creates GlobalSettings and the collections that later code
         // depends on. Reset is virtual, so a subclass override runs here, before the subclass's
         // own field initializers' constructor body.
         Reset();
         // Set here rather than in Reset, so calling Reset later keeps the library list.
         Libraries = new StringList();
         // Created after Reset, so Reset must not use RemovedFieldHandler.
         _removedFieldHandler = new RemovedFieldHandler();
         // Registers "CustomPlugins", of type PluginSettingList, with the removed-field handler,
         // so stored data containing that element can be processed even though this class has no
         // such field.
         this.AddRemovedField("CustomPlugins", typeof(PluginSettingList), null, null);
      }

      #region METHODS

      /// <summary>
      /// Empties the owned collections before base disposal. The null-conditional calls let it run
      /// even if deserialization left a collection null.
      /// </summary>
      public override void Dispose()
      {
         Libraries?.Clear();
         PropGridCatStates?.Clear();
         CustomColors?.Clear();
         this.CommandSettings?.Clear();
         base.Dispose();
      }

      internal abstract UnitSettings GetUnits();

      internal abstract string GetActualLibrary();

      internal abstract void ClearActualLibrary();

      internal abstract KeyMapper GetKeys();

      #region IClonable methods


      /// <summary>
      ///   returns clone of this object
      /// </summary>
      /// <returns> clone of this object</returns>
      public object Clone()
      {
         // createInstance returns the concrete subclass, whose constructor runs Reset. FillClone
         // then overwrites those defaults with this object's values.
         var cm = createInstance();
         FillClone(cm);
         return cm;
      }

      /// <summary>
      /// creates the instance.
      /// </summary>
      /// <returns>
      /// </returns>
      protected abstract CommonSettings createInstance();

      /// <summary>
      /// Fills the clone.
      /// </summary>
      /// <param name="cm">The cm.</param>
      protected virtual void FillClone(CommonSettings cm)
      {
         // Graphics settings, center plane size, part browser info, plugins and global settings
         // are copied through their Clone methods. Lists and dictionaries are rebuilt. Every other
         // member is assigned directly. Languages, GraphicsSettings, PropGridCatStates,
         // CustomColors, PartBrowserInfo and GlobalSettings must all be non-null.
         cm._measureFont2D = _measureFont2D;
         cm._measureFont3D = _measureFont3D;
         cm._keyPointRadius = _keyPointRadius;
         cm._keyPointVisibleTime = _keyPointVisibleTime;
         cm._gripPointSize = _gripPointSize;
         // Cloned so that graphics changes made on the copy do not reach this object through its
         // property setters.
         cm.GraphicsSettings3D = GraphicsSettings3D.Clone();
         cm.GraphicsSettings2D = GraphicsSettings2D.Clone();
         cm.ManipulatorSize = this.ManipulatorSize;
         cm.ErrorNotification = ErrorNotification;
         cm.CenterPlane3DVisible = _centerPlane3DVisible;
         cm.NavigationCubeVisible = _navigationCubeVisible;
         cm.AxisTriadVisible = _axisTriadVisible;
         cm.CenterPlaneSize3D = _centerPlaneSize3D.Clone();
         cm.DefaultNumOfLODLevels = DefaultNumOfLODLevels;
         cm.DefaultReductionRatio = DefaultReductionRatio;
         // A new StringList built from this one, so adding libraries to the clone leaves the
         // source unchanged.
         cm.Libraries = new StringList(this.Libraries);
         // Goes through the abstract property, so each subclass decides how the mode is stored.
         cm.DefaultRenderMode = DefaultRenderMode;
         cm.LODLevelWhileMoving3D = LODLevelWhileMoving3D;
         cm.PartBrowserInfo = (PluginInfo)this.PartBrowserInfo.Clone();
         cm.SDL = _sdl;
         cm.StaticModel = _staticModel;
         cm.DefaultColor = _defaultColor;
         cm.UndoSteps = this.UndoSteps;
         // Rebuilt entry by entry, so the clone's category states can change independently of this
         // object.
         cm.PropGridCatStates = new Dictionary<string, bool>();
         foreach (var c in PropGridCatStates)
            cm.PropGridCatStates.Add(c.Key, c.Value);
         cm.PropGridSplitterPosition = this.PropGridSplitterPosition;
         cm.ImportQuality = this.ImportQuality;
         cm.ImportUnit = this.ImportUnit;
         cm.Path_LastXMLLibLocation = this.Path_LastXMLLibLocation;
         cm.DisableTreeLookup = this.DisableTreeLookup;
         cm.SuppressHighlight = this.SuppressHighlight;
         cm.NameSeparator = NameSeparator;
         cm.SeparatorBetweenDeviceAndPin = this.SeparatorBetweenDeviceAndPin;
         cm.FullPinNameSeparator = this.FullPinNameSeparator;
         cm.ConnPointDesignationsSeparator = this.ConnPointDesignationsSeparator;
         cm.CustomColors = new List<int>(this.CustomColors);
         cm.CommandSettings = new CommandSettings(this.CommandSettings);
         cm.NavigatorSize = this.NavigatorSize;
         cm.NavigatorOnTheLeft = this.NavigatorOnTheLeft;
         cm.NavigatorPinned = this.NavigatorPinned;
         cm.UIColor = this.UIColor;
         // Rebuilds the selection list from Items, SelectedIndex and ChangedMessage. This throws
         // if InitializeLanguages has not run yet.
         cm.Languages = new SelectionList(Languages.Items, Languages.SelectedIndex, Languages.ChangedMessage);
         cm.Path_2DImport = this.Path_2DImport;
         cm.Path_3DImport = this.Path_3DImport;
         cm.Path_3DGraphicsImport = this.Path_3DGraphicsImport;
         cm.Path_2DExport = this.Path_2DExport;
         cm.Path_3DExport = this.Path_3DExport;
         cm.Path_ImageImport = this.Path_ImageImport;
         cm.LoadPathFromP8 = this.LoadPathFromP8;
         cm.Path_CmdRecord = this.Path_CmdRecord;
         cm.DXFUseColorCompatibleMode = DXFUseColorCompatibleMode;
         // Copying only the import view is enough, because both views share _DXFUseColorInversion.
         cm.DXFUseColorInversionIm = DXFUseColorInversionIm;
         cm.StepFormat = StepFormat;
         cm.JtFormat = JtFormat;
         cm.EnablePdm = EnablePdm;
         // From here on, the clone's forwarding properties, such as InvertMouseZoom and the
         // platform paths, act on this separate copy rather than on this object's global settings.
         cm.GlobalSettings = (IGlobalSettings)this.GlobalSettings.Clone();
         cm.PluginSettingsContainer = PluginSettingsContainer.Clone();
         cm.RecognizeMultiBodySolid = RecognizeMultiBodySolid;
         cm.DefaultNameSolid = DefaultNameSolid;
         cm.DefaultNameSurface = DefaultNameSurface;
         cm.DefaultNameProduct = DefaultNameProduct;
         cm.ImportSurfaces = ImportSurfaces;
         // Writes into the clone's GlobalSettings, copying the identity that was already present
         // in the cloned global settings.
         cm.Identity = Identity;
      }
      #endregion IClonable methods
      #region IResetable methods

      /// <summary>
      /// Initializes the languages.
      /// </summary>
      public void InitializeLanguages()
      {
         // Builds one list item per available language, labelled with its localized name. The
         // entry that equals the application language becomes the selection, and the index stays
         // -1 when none matches.
         Language applicationLanguage = Lrs.Lrs.GetApplicationLanguage();
         List<SelectionListItem> items = new List<SelectionListItem>();
         int selectedItem = -1;

         foreach (Language language in Lamparna.Instance.GetAvailableLanguages())
         {
            // The item key is the enum value cast to int, which is what the Language property
            // casts back. The label comes from LRS using the language's own ID.
            SelectionListItem item = new SelectionListItem((int)language, string.Format("{0}", Singleton<LRS>.Instance[LRS.LangToLrsID(language), LRS.LangToLrsID(language), language]));
            items.Add(item);

            if (language == applicationLanguage)
            {
               // The item has just been added, so this is normally the last index. If several
               // languages matched, the last match would win.
               selectedItem = items.IndexOf(item);
            }
         }

         // The third argument becomes the ChangedMessage, the localized "pgnSettingsAfterReset"
         // text that FillClone carries over.
         Languages = new SelectionList(items, selectedItem, Singleton<LRS>.Instance["PropGrid", "pgnSettingsAfterReset", "pgnSettingsAfterReset"]);
      }

      public void OnSettingsChanged(bool UI = true)
      {
         // Stores this object in Settings._sett before the events fire, so handlers that read it
         // there see the new values.
         Settings._sett = this;

         // Because && binds tighter than ||, keys are pushed only when the running ApplicationName
         // is the one paired with this object's type, either LibrarySettings or StudioSettings.
         // Otherwise the key map is left as it is.
         if (ApplicationInfo.ApplicationName == "HLibrary" && this is LibrarySettings || ApplicationInfo.ApplicationName == "HStudio" && this is StudioSettings)
         {
            foreach (var map in this.GetKeys())
            {
               // Each key is passed as its ToString() text together with its mapped value.
               ActionMappedKeyProvider.SetKey(map.Key.ToString(), map.Value);
            }
         }

         // Settings_Changed is always raised. UI_RefreshNeeded is raised only when UI is true,
         // which is the default.
         EventProvider.Instance.Invoke(NamedEvents.Settings_Changed, this);
         if (UI)
            EventProvider.Instance.Invoke(NamedEvents.UI_RefreshNeeded, this);
      }

      /// <summary>
      /// Restores defaults. It leaves Libraries, Languages, _staticModel and the removed-field
      /// handler untouched, and resets GlobalSettings in place when it exists. It runs from the
      /// constructor, so it must not depend on fields that are assigned after it.
      /// </summary>
      public virtual void Reset()
      {
         UndoSteps = 10;
         // Assigned to the field directly. 1.5 would also pass the property's check, since 1.5 ×
         // 1000 = 1500.
         _keyPointVisibleTime = new ValueHolder(1.5);
         _keyPointRadius = ManipSize.Medium;
         _measureFont2D = FlexFont.Default;
         _measureFont3D = FlexFont.Default;
         // A new dictionary replaces any loaded states, then "pgcProperties" starts as true.
         PropGridCatStates = new Dictionary<string, bool>();
         PropGridCatStates.Add("pgcProperties", true);
         PropGridSplitterPosition = 75;
         _gripPointSize = ManipSize.Medium;
         // A new plugin record pointing at the part browser assembly and its entry type name.
         PartBrowserInfo = new PluginInfo("QUADATO.Harness.PartBrowser.dll", "PartBrowser.Internal");
         ManipulatorSize = ManipSize.Medium;
         ErrorNotification = false;
         GraphicsSettings3D = new GraphicsSettings3D();
         GraphicsSettings3D.DisplayDriver = DriverType.Direct3D;
         GraphicsSettings3D.Preset = GraphicsPreset.Balanced;
         GraphicsSettings3D.CFREnabled = false;
         // The CFR threshold of 0 is paired with CFR disabled on the line before.
         GraphicsSettings3D.CFRThreshold = 0;
         GraphicsSettings2D = new GraphicsSettings2D();
         GraphicsSettings2D.DisplayDriver = DriverType.OpenGL;
         GraphicsSettings2D.Antialiasing = AntialiasingType.AA4;
         GraphicsSettings2D.TextGreekingLimit = 0;
         PluginSettingsContainer = new PluginsDataModel();
         _sdl = true;
         _defaultColor = FlexColor.White;
         DefaultNumOfLODLevels = 0;
         DefaultReductionRatio = 0;
         LODLevelWhileMoving3D = 0;
         _centerPlaneSize3D = new ValueHolder(0.1f, UNIT.METER);
         _centerPlane3DVisible = true;
         _axisTriadVisible = true;
         _navigationCubeVisible = true;
         // Import starts at Low quality with unit code 1.
         ImportQuality = Quality.Low;
         ImportUnit = 1;
         Path_LastXMLLibLocation = string.Empty;
         DisableTreeLookup = false;
         SuppressHighlight = false;
         NameSeparator = ":";
         SeparatorBetweenDeviceAndPin = ":";
         FullPinNameSeparator = ":";
         ConnPointDesignationsSeparator = "¶";
         CustomColors = new List<int>();
         CommandSettings = new CommandSettings();
         NavigatorSize = 150;
         NavigatorOnTheLeft = true;
         NavigatorPinned = true;
         UIColor = FlexColor.Gray40;
         Path_2DImport = String.Empty;
         Path_3DImport = String.Empty;
         Path_3DGraphicsImport = String.Empty;
         Path_ImageImport = String.Empty;
         Path_2DExport = String.Empty;
         Path_3DExport = String.Empty;
         // The command-record path gets a real directory, unlike the other paths, which are
         // cleared.
         Path_CmdRecord = FlexIO.GetPersonalDirDefault();
         // The field holds display text for the grid button, taken from LRS.
         LoadPathFromP8 = Singleton<LRS>.Instance["PropGrid", "pgnLoadPathsFromP8", "pgnLoadPathsFromP8"];
         DXFUseColorCompatibleMode = true;
         // Sets the flag shared by the import and export views, so both start as true.
         DXFUseColorInversionIm = true;
         StepFormat = StepExportFormat.AP242;
         JtFormat = JtExportFormat.JT81;
         EnablePdm = false;
         ImportSurfaces = true;

         // reset on reset
         if (GlobalSettings != null)
            GlobalSettings.Reset();
         else
            GlobalSettings = new GlobalSettings();

         // These run after the GlobalSettings reset, but they do not depend on it.
         RecognizeMultiBodySolid = false;
         // The default names for solids, surfaces and products each end with a colon.
         DefaultNameSolid = "Solid:";
         DefaultNameSurface = "Surface:";
         DefaultNameProduct = "Product:";
      }

      #endregion IResettable methods

      #region ISerializable, ICustomSerializable methods 

      /// <summary>
      /// Replaces the loaded object's GlobalSettings with a freshly loaded one, so the forwarded
      /// values always come from global storage, whatever this file contained.
      /// </summary>
      protected override void AfterLoad(object settings)
      {
         if (settings is CommonSettings cs)
         {
            // Fully qualified to reach the GlobalSettings type rather than the protected property
            // of the same name.
            cs.GlobalSettings = global::QUADATO.Harness.Core.Settings.GlobalSettings.Load();
         }
         base.AfterLoad(settings);
      }

      /// <summary>
      /// Saves the global settings alongside this object. The whole call is skipped when settings
      /// is not a CommonSettings.
      /// </summary>
      protected override void AfterSave(object settings)
      {
         (settings as CommonSettings)?.GlobalSettings.Save();
         base.AfterSave(settings);
      }

      /// <summary>
      /// Decides grid visibility by property name. CategoryTreeLevels is shown only when a library
      /// provider exists without UserCategories support, EnablePdm only when Lamparna reports a
      /// commercial license, and every other property is shown.
      /// </summary>
      public virtual bool ShowProperty(string name)
      {
         if (name == "CategoryTreeLevels")
            return LibrarySystem.LibraryProviderExists && !LibrarySystem.Provider.SupportedFeatures.HasFlag(SupportedFeatures.UserCategories);
         if (name == "EnablePdm")
            return Lamparna.Instance.IsCommercial();
         return true;
      }

      /// <summary>
      /// Shows every category. Subclasses can override this to hide some.
      /// </summary>
      public virtual bool ShowPropertiesCategory(string name)
      {
         return true;
      }

      /// <summary>
      /// Returns the attribute unchanged for every property.
      /// </summary>
      public EditableAttribute AlterAttribute(EditableAttribute originalValue, string name)
      {
         return originalValue;
      }

      /// <summary>
      /// No work is needed before deserializing.
      /// </summary>
      public void BeforeDeserialize()
      { }

      /// <summary>
      /// No work is needed after serializing.
      /// </summary>
      public void AfterSerialize()
      { }

      /// <summary>
      /// Rebuilds PropGridCatStates from the serialized list only when the list has entries. A null
      /// or empty list keeps the dictionary that Reset created. A non-empty list replaces that
      /// dictionary, so "pgcProperties" is present only if it was stored.
      /// </summary>
      public void AfterDeserialize()
      {
         if (PropGridCatStatesSer != null && PropGridCatStatesSer.Count > 0)
         {
            // Capacity is the list count plus 5. For example, 10 stored states reserve room for 15
            // entries.
            PropGridCatStates = new Dictionary<string, bool>(PropGridCatStatesSer.Count + 5);
            foreach (PropGridCatState catState in PropGridCatStatesSer)
            {
               // Uses the indexer, so a duplicated category name overwrites the earlier entry
               // instead of throwing, and the last occurrence wins.
               PropGridCatStates[catState.Cat] = catState.Visible;
            }
         }
      }

      /// <summary>
      /// Flattens the dictionary into a new list, in the dictionary's enumeration order, for
      /// serialization. PropGridCatStates must be non-null here.
      /// </summary>
      public void BeforeSerialize()
      {
         // Capacity is the dictionary count plus 5, as in AfterDeserialize.
         PropGridCatStatesSer = new List<PropGridCatState>(PropGridCatStates.Count + 5);
         foreach (KeyValuePair<string, bool> kvp in PropGridCatStates)
         {
            PropGridCatStatesSer.Add(new PropGridCatState()
            {
               Cat = kvp.Key,
               Visible = kvp.Value
            });
         }
      }

      /// <summary>
      /// Every field is serialized. No field is skipped by name.
      /// </summary>
      public bool ShouldSerialize(string fieldName) => true;

      /// <summary>
      /// Hands the serializer the handler that knows about the registered "CustomPlugins" entry.
      /// </summary>
      public IVersionDeserializer RemovedFieldHandler => _removedFieldHandler;

      #endregion ISerializable, ICustomSerializable methods

      #endregion METHODS

      #region SUBTYPES

      /// <summary>
      /// Defines the possible projections of the setAsIso3DClick command.
      /// </summary>
      public enum Preview3DMode
      {
         /// <summary>
         /// Values follow declaration order from 0, so Current is 0, Bottom is 7 and Mview is 14.
         /// Inserting a member before others renumbers every member after it.
         /// </summary>
         Current,
         Iso,
         Front,
         Back,
         Left,
         Right,
         Top,
         Bottom,
         // Appended for 025's FLEXDesigner preview layouts (by plane, view or iso, and the model view):
         XZview,
         XZiso,
         XYview,
         XYiso,
         YZview,
         YZiso,
         Mview

      }

      /// <summary>
      /// Defines the possible modes of the setAsPreview2D command.
      /// </summary>
      public enum Preview2DMode
      {
         /// <summary>
         /// Current is 0, FitToBackground is 1 and FitToAllEntities is 2.
         /// </summary>
         Current,
         FitToBackground,
         FitToAllEntities
      }

      /// <summary>
      /// Defines the possible sizes of Edit points
      /// </summary>
      public enum ManipSize
      {
         /// <summary>
         /// Reset uses Medium, which has the value 2, for the manipulator, key point and grip point
         /// sizes.
         /// </summary>
         Tiny,
         Small,
         Medium,
         Large,
         XXL
      }


      public enum StepExportFormat
      {
         /// <summary>
         /// AP242, the value 2, is the default that Reset sets.
         /// </summary>
         AP203,
         AP214,
         AP242
      }

      public enum JtExportFormat
      {
         /// <summary>
         /// JT81, the value 0, is the default that Reset sets.
         /// </summary>
         JT81,
         JT95,
         JT100
      }

      #endregion
   }
}
