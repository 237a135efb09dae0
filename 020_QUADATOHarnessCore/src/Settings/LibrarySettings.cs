/*
 * Holds the library application's settings as one process-wide object. The Instance getter builds
 * it on first use by loading stored values, then reapplies default key mappings and, except in
 * HStudio, pushes each key binding to ActionMappedKeyProvider. Reset fills in defaults for pins,
 * grids, handles, colors, paths, sorting and connection colors, and FillClone copies the values
 * into another LibrarySettings. The base settings class drives both through the overrides
 * GetInstance, SetInstance, GetFilePath, CanSave and createInstance. Most fields pair a Serialized
 * key with a Settings attribute giving a name, category, editor and unit class, and saving is
 * permitted only when the running application is "HLibrary".
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Properties;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib.Styling;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Core.Settings
{
    /// <summary>
    /// Serialized under the class name "LibrarySettings". The Serialized key of a member can differ
    /// from its C# name, for example Pin2DShape is stored as "PinPlaceholderShape2D" and
    /// HighlightSet3DColor as "HScolor3D". Renaming a member is therefore independent of its key,
    /// while changing a key changes what name is read and written.
    /// </summary>
    [SerializedClass("LibrarySettings")]
    public class LibrarySettings : CommonSettings
    {
        #region constructors
        ///<summary>
        ///default constructor
        ///</summary>
        public LibrarySettings()
        {
        }

        /// <summary>
        /// Called with load true by the Instance getter and with load false by createInstance.
        /// ActualLibraryCnn is set to an empty string before anything else, so an object that is
        /// not loaded starts with "" rather than null unless loading assigns it.
        /// </summary>
        private LibrarySettings(bool load)
        {
            ActualLibraryCnn = "";
            if (load)
                LoadSingleton();
            // Registers member names that no longer exist on the class. The "PinRadius" callback
            // casts the stored value to ValueHolder, clones it into PinSize and doubles NumVal, so
            // a stored radius of 0.0005 becomes a PinSize of 0.001. The other four names get a
            // null callback, so no conversion is supplied for them. These registrations run in
            // both the load and no-load paths, after LoadSingleton in the load case.
            this.AddRemovedField("PinRadius", typeof(ValueHolder), (v) => { PinSize = (v as ValueHolder).Clone(); PinSize.NumVal = PinSize.NumVal * 2; });
            this.AddRemovedField("BGColor2D2", typeof(FlexColor), null);
            this.AddRemovedField("DefaultBackgroundColor", typeof(FlexColor), null);
            this.AddRemovedField("QUADATO_Import_Path", typeof(string), null);
            this.AddRemovedField("QUADATO_Export_Path", typeof(string), null);
        }


        #endregion

        #region singleton

        /// <summary>
        /// base.Reset runs first, so any value assigned below replaces what the base may have set
        /// for the same member. Members not listed here, such as DefaultRenderMode,
        /// SymbolDerivationFormSettings, Path_ExternalImport_HDR and the view mode, keep their
        /// current value.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            DefaultLabelFont = FlexFont.Default;
            // A new KeyMapper replaces the old one before defaults are loaded, so bindings held by
            // the previous map are discarded rather than merged.
            KeyMap = new KeyMapper();
            KeyMap.LoadDefaults();

            // Units gets a fresh UnitSettings; GetUnits returns this same object afterwards.
            Units = new UnitSettings();

            DefaultLineColor = FlexColor.Red;
            DefaultLinePattern = LPattern.Lines;

            // Lengths are ValueHolder values in meters: 0.025 m gives 25 mm square cells and 25 mm
            // between radial grid circles in 3D, with 7 rays.
            GridCellWidth3D = new ValueHolder(0.025f, UNIT.METER);
            GridCellHeight3D = new ValueHolder(0.025f, UNIT.METER);
            RGridCircleDst3D = new ValueHolder(0.025f, UNIT.METER);
            RGridRayCnt3D = 7;

            DefaultTextFont2D = FlexFont.Default;
            // 2D cells are 0.01 m, or 10 mm, on each side. The line widths here and for the
            // background frame are plain floats with no unit attached.
            GridCellHeight2D = new ValueHolder(0.01f, UNIT.METER);
            GridCellWidth2D = new ValueHolder(0.01f, UNIT.METER);
            GridLineWidth2D = 0.00013f;
            GridLinePattern2D = EPattern.Dashes;
            GridLineColor2D = FlexColor.Gray25;
            BackgroundSize2D = new BackgroundSize();
            BackgroundLineWidth2D = 0.0005f;
            BackgroundLinePattern2D = LPattern.Solid;
            BackgroundLineColor2D = FlexColor.Gray40;

            // Handles, mounting points and pins start at 0.001 m (1 mm), while FlatSuperPinSize
            // starts at 0.1 m. All name prefixes start as string.Empty, which FillClone needs
            // because it calls Clone on them.
            DefaultSupportPathDiameter = new ValueHolder(0.01f, UNIT.METER);
            DefaultEndPointColor = FlexColor.LightTurquoise;
            MainHandleNamePrefix = string.Empty;
            MainHandleColor = new FlexColor(1, 0.5f, 0, 1);
            MainHandleSize = new ValueHolder(0.001f, UNIT.METER);
            HandleNamePrefix = string.Empty;
            HandleColor = new FlexColor(0, 0, 1, 1);
            HandleSize = new ValueHolder(0.001f, UNIT.METER);
            MountingPointPrefix = string.Empty;
            MountingPointColor = new FlexColor(0, 1, 0, 1);
            MountingPointSize = new ValueHolder(0.001f, UNIT.METER);
            PinSize = new ValueHolder(0.001f, UNIT.METER);
            FlatSuperPinSize = new ValueHolder(0.1f, UNIT.METER);

            // The preview starts by fitting all entities in 2D and showing an iso view in 3D.
            Preview2DLayout = Preview2DMode.FitToAllEntities;
            Preview3DLayout = Preview3DMode.Iso;

            Background3DColor1 = FlexColor.Gray25;
            Background3DColor2 = FlexColor.Gray50;
            Background2DColor1 = FlexColor.White;

            SelectSet3DColor = FlexColor.Orange;
            HighlightSet3DColor = FlexColor.Gold;
            HighlightSet2DColor = FlexColor.Tan;
            SelectSet2DColor = FlexColor.PaleBlue;

            // ConnectPointSize is a unitless float and has no Settings attribute.
            ConnectPointSize = 0.25f;
            PinColor = FlexColor.Turquoise;
            SuperPinColor = FlexColor.Lavender;
            ConnectionPinColor = FlexColor.BlueGray;

            PinNamePrefix = string.Empty;

            // The remembered paths start empty and the template list starts as an empty
            // StringList. FillClone calls Clone on Path_LibraryImport and Path_LibraryExport, so
            // these two must not be null when a clone is made.
            Path_ExternalImport = string.Empty;
            Path_AdditionInfoImage = string.Empty;
            Path_AdditionInfoAttachedLinkedFile = string.Empty;
            Path_LibraryImport = string.Empty;
            Path_LibraryExport = string.Empty;
            ExtImport_Templates = new StringList();

            Pin2DShape = Pin2DShape.Round;

            // Separate sorting objects are created for the two grids, so changing one does not
            // affect the other.
            GridSortingSettings = new GridSortingSettings();
            AttachedPartsSortingSettings = new GridSortingSettings();

            // Both export filter indexes start at -1, below any valid zero-based index.
            LibraryExport2D_FilterIndex = -1;
            LibraryExport3D_FilterIndex = -1;

            PreferredLicenseType = QuadatoProducts.Electric_P8;

            // New wires default to a blue wire with a black shield and black insulation.
            DefaultWireColor = FlexColor.Blue;
            DefaultShieldColor = FlexColor.Black;
            DefaultInsulationColor = FlexColor.Black;
        }


        /// <summary>
        /// Lazily created singleton: the first read constructs with load true, which calls
        /// LoadSingleton, and later reads return the cached object without reloading. The setter
        /// swaps in a replacement and notifies it.
        /// </summary>
        public static LibrarySettings Instance
        {
            get
            {
                if (_instance == null)
                {
                    // If construction already assigned _instance, for example through SetInstance,
                    // the check below keeps that object and tmpInstance is dropped.
                    var tmpInstance = new LibrarySettings(true);
                    //this is just to avoid code check issue at that line.

                    if (_instance == null) _instance = tmpInstance;

                    _instance.KeyMap.LoadDefaults(); // call explicitly to assure to have all actions with default key mappings:
                    // Only HStudio skips this step. Every other application, HLibrary included,
                    // passes each pair from GetKeys to ActionMappedKeyProvider.SetKey, using the
                    // string form of the pair's key.
                    if (ApplicationInfo.ApplicationName != "HStudio")
                        foreach (var pair in _instance.GetKeys()) ActionMappedKeyProvider.SetKey(pair.Key.ToString(), pair.Value);
                }
                return _instance;
            }
            set
            {
                // The old instance is disposed before the field is overwritten. value must not be
                // null, because OnSettingsChanged is called on it right after.
                if (_instance != null)
                    _instance.Dispose();
                _instance = value;
                _instance.OnSettingsChanged(true);//to refresh all actions with new keys
            }
        }
        private static LibrarySettings _instance;
        /// <summary>
        /// Protected hook for the base class. The direct cast throws InvalidCastException for any
        /// non-null object that is not a LibrarySettings.
        /// </summary>
        protected override void SetInstance(object o)
        {
            _instance = (LibrarySettings)o;
        }
        /// <summary>
        /// Returns the raw field without the lazy creation done by Instance, so it is null until
        /// the singleton has been created or set.
        /// </summary>
        protected override object GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// File name combined with the temp directory and a "Settings" subfolder in GetFilePath.
        /// </summary>
        private const string _NAME = "HLibrary.dat";

        protected override string GetFilePath()
        {
            // Yields a path of the form <temp dir>/Settings/HLibrary.dat built by
            // FlexIOBase.BuildPath.
            return FlexIOBase.BuildPath(FlexIOBase.GetTempDir(), "Settings", _NAME);
        }

        protected override bool CanSave()
        {
            // Returns false in every application except HLibrary, including HStudio, which also
            // skips key publishing in Instance.
            return ApplicationInfo.ApplicationName == "HLibrary";
        }

        /// <summary>
        /// cm must be a LibrarySettings, because every assignment goes through an as-cast and
        /// another type gives a NullReferenceException. Sizes, Units, KeyMap, BackgroundSize2D and
        /// the sorting settings mostly receive Clone() results. Colors, fonts, enums, numbers and a
        /// few members such as MainHandleSize, HandleSize and MountingPointSize are assigned as
        /// they are.
        /// </summary>
        protected override void FillClone(CommonSettings cm)
        {
            base.FillClone(cm);
            (cm as LibrarySettings).KeyMap = KeyMap.Clone();
            LibrarySettings devSettings = cm as LibrarySettings;
            (cm as LibrarySettings).ActualLibraryCnn = ActualLibraryCnn == null ? null : (ActualLibraryCnn.Clone().ToString());
            // Clone().ToString() on each prefix and library path throws if that string is null;
            // Reset sets them to string.Empty.
            devSettings.PinNamePrefix = PinNamePrefix.Clone().ToString();
            devSettings.PinColor = PinColor;
            devSettings.PinSize = PinSize.Clone();
            devSettings.FlatSuperPinSize = FlatSuperPinSize.Clone();
            devSettings.SuperPinColor = SuperPinColor;
            devSettings.ConnectionPinColor = ConnectionPinColor;
            devSettings.GridCellHeight2D = GridCellHeight2D.Clone();
            devSettings.GridCellHeight3D = GridCellHeight3D.Clone();
            devSettings.GridCellWidth2D = GridCellWidth2D.Clone();
            devSettings.DefaultLabelFont = DefaultLabelFont;
            devSettings.GridCellWidth3D = GridCellWidth3D.Clone();
            devSettings.GridLineColor2D = GridLineColor2D;
            devSettings.GridLinePattern2D = GridLinePattern2D;
            devSettings.GridLineWidth2D = GridLineWidth2D;
            devSettings.RGridCircleDst3D = RGridCircleDst3D.Clone();
            devSettings.RGridRayCnt3D = RGridRayCnt3D;
            // Units is copied with Clone, so the clone's unit settings are a separate object from
            // this one's.
            devSettings.Units = Units.Clone();
            devSettings.DefaultSupportPathDiameter = DefaultSupportPathDiameter.Clone();
            devSettings.DefaultReductionRatio = DefaultReductionRatio;
            devSettings.DefaultRenderMode = DefaultRenderMode;
            devSettings.DefaultLinePattern = DefaultLinePattern;
            devSettings.DefaultLineColor = DefaultLineColor;
            devSettings.DefaultEndPointColor = DefaultEndPointColor;
            devSettings.MainHandleNamePrefix = MainHandleNamePrefix.Clone().ToString();
            devSettings.MainHandleColor = MainHandleColor;
            devSettings.MainHandleSize = MainHandleSize;
            devSettings.HandleNamePrefix = HandleNamePrefix.Clone().ToString();
            devSettings.HandleColor = HandleColor;
            devSettings.HandleSize = HandleSize;
            devSettings.MountingPointPrefix = MountingPointPrefix.Clone().ToString();
            devSettings.MountingPointColor = MountingPointColor;
            devSettings.MountingPointSize = MountingPointSize;
            devSettings.Preview2DLayout = Preview2DLayout;
            devSettings.Preview3DLayout = Preview3DLayout;
            devSettings.DefaultTextFont2D = DefaultTextFont2D;
            devSettings.BackgroundSize2D = BackgroundSize2D.Clone();
            devSettings.BackgroundLineColor2D = BackgroundLineColor2D;
            devSettings.BackgroundLinePattern2D = BackgroundLinePattern2D;
            devSettings.BackgroundLineWidth2D = BackgroundLineWidth2D;
            devSettings.SelectSet3DColor = SelectSet3DColor;
            devSettings.HighlightSet3DColor = HighlightSet3DColor;
            devSettings.SelectSet2DColor = SelectSet2DColor;
            devSettings.HighlightSet2DColor = HighlightSet2DColor;
            devSettings.Background3DColor1 = Background3DColor1;
            devSettings.Background3DColor2 = Background3DColor2;
            devSettings.Background2DColor1 = Background2DColor1;
            devSettings.ImportQuality = ImportQuality;
            devSettings.ImportUnit = ImportUnit;
            devSettings.Path_ExternalImport = Path_ExternalImport;
            devSettings.Path_AdditionInfoImage = Path_AdditionInfoImage;
            devSettings.Path_AdditionInfoAttachedLinkedFile = Path_AdditionInfoAttachedLinkedFile;
            // Reset never assigns this path, so it can be null here; in that case the clone
            // receives string.Empty.
            devSettings.Path_ExternalImport_HDR = Path_ExternalImport_HDR == null ? string.Empty : Path_ExternalImport_HDR;
            devSettings.Path_LibraryImport = Path_LibraryImport.Clone().ToString();
            devSettings.Path_LibraryExport = Path_LibraryExport.Clone().ToString();
            // The clone's template list is built as a new StringList from this one, not the same
            // reference.
            devSettings.ExtImport_Templates = new StringList(ExtImport_Templates);
            devSettings.SymbolDerivationFormSettings = SymbolDerivationFormSettings;
            devSettings.Pin2DShape = Pin2DShape;
            // Each sorting settings object is cloned, which keeps the clone's grid sorting
            // independent of the original.
            devSettings.GridSortingSettings = GridSortingSettings.Clone();
            devSettings.AttachedPartsSortingSettings = AttachedPartsSortingSettings.Clone();
            devSettings.LibraryExport3D_FilterIndex = LibraryExport3D_FilterIndex;
            devSettings.LibraryExport2D_FilterIndex = LibraryExport2D_FilterIndex;
            devSettings.PreferredLicenseType = PreferredLicenseType;
            devSettings.DefaultWireColor = DefaultWireColor;
            devSettings.DefaultShieldColor = DefaultShieldColor;
            devSettings.DefaultInsulationColor = DefaultInsulationColor;
        }

        #endregion

        #region Pins
        ///<summary>
        ///the default size for pin entities
        ///</summary>
        [SettingsAttribute(Name = "pgnPinSize", Category = "pgc3D\\Pins", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder PinSize
        {
            get
            {
                // Returns the backing field that is serialized under "PinSize", the same member
                // the "PinRadius" callback in the constructor writes into.
                return _pinSize;
            }
            set
            {
                _pinSize = value;
            }
        }
        [Serialized("PinSize")]
        protected ValueHolder _pinSize;

        ///<summary>
        ///the size of flat super pins
        ///</summary>
        [Serialized("FlatSuperPinSize")]
        [SettingsAttribute(Name = "pgnFlatSuperPinSize", Category = "pgc3D\\Pins", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder FlatSuperPinSize;

        ///<summary>
        ///the color of pin entities
        ///</summary>
        [Serialized("PinColor")]
        [SettingsAttribute(Name = "pgnPinColor", Category = "pgc3D\\Pins")]
        public FlexColor PinColor;

        ///<summary>
        ///the color of super pins in creation mode
        ///</summary>
        [Serialized("SuperPinColor")]
        [SettingsAttribute(Name = "pgnSuperPinColor", Category = "pgc3D\\Pins")]
        public FlexColor SuperPinColor;

        ///<summary>
        ///the color of pins connecting pins and wires
        ///</summary>
        [Serialized("ConnectionPinColor")]
        [SettingsAttribute(Name = "pgnConnectionPinColor", Category = "pgc3D\\Pins")]
        public FlexColor ConnectionPinColor;
        #endregion

        #region Lines

        ///<summary>
        ///the default line color
        ///</summary>
        [Serialized("DefaultLineColor")]
        public FlexColor DefaultLineColor;

        ///<summary>
        ///the default line pattern
        ///</summary>
        [Serialized("DefaultLinePattern")]
        public LPattern DefaultLinePattern;

        #endregion

        #region Grids
        ///<summary>
        ///the width of a square grid in 3D mode
        ///</summary>
        [SettingsAttribute(Name = "pgnGridCellWidth3D", Category = "pgc3D\\Grids", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
        [SerializedAttribute("GridCellWidth3D")]
        public ValueHolder GridCellWidth3D;

        ///<summary>
        ///the height of a square grid in 3D mode
        ///</summary>
        [SerializedAttribute("GridCellHeight3D")]
        [SettingsAttribute(Name = "pgnGridCellHeight3D", Category = "pgc3D\\Grids", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder GridCellHeight3D;

        ///<summary>
        ///the radius of a single circle of the radial grid
        ///</summary>
        [SerializedAttribute("RGridCircleDst3D")]
        [SettingsAttribute(Name = "pgnRGridCircleDst3D", Category = "pgc3D\\Grids", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder RGridCircleDst3D;

        ///<summary>
        ///the count of rays of radial grids
        ///</summary>
        [SerializedAttribute("RGridRayCnt3D")]
        [SettingsAttribute(Name = "pgnRGridRayCnt3D", Category = "pgc3D\\Grids")]
        public int RGridRayCnt3D;

        ///<summary>
        ///the width of a square grid in 2D mode
        ///</summary>
        [SerializedAttribute("GridCellWidth2D")]
        [SettingsAttribute(Name = "pgnGridCellWidth2D", Category = "pgc2D\\Grids", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder GridCellWidth2D;

        ///<summary>
        ///the height of a square grid in 2D mode
        ///</summary>
        [SerializedAttribute("GridCellHeight2D")]
        [SettingsAttribute(Name = "pgnGridCellHeight2D", Category = "pgc2D\\Grids", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder GridCellHeight2D;

        ///<summary>
        ///the width of a grid line in 2D mode
        ///</summary>
        [SerializedAttribute("GridLineWidth2D")]
        public float GridLineWidth2D;

        ///<summary>
        ///the pattern of a grid line in 2D mode
        ///</summary>
        [SerializedAttribute("GridLinePattern2D")]
        public EPattern GridLinePattern2D;

        ///<summary>
        ///the color of a grid line in 2D mode
        ///</summary>
        [SerializedAttribute("GridLineColor2D")]
        public FlexColor GridLineColor2D;

        #endregion

        #region Paths

        ///<summary>
        ///the default diameter for support path entities
        ///</summary>
        [SettingsAttribute(Name = "pgnDefaultSupportPathDiameter", Category = "pgc3D\\Paths", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
        [SerializedAttribute("DefaultSupportPathDiameter")]
        public ValueHolder DefaultSupportPathDiameter;

        ///<summary>
        ///the color of all end points, which for the moment can be created manually on support path ends only
        ///</summary>
        [SettingsAttribute(Name = "pgnEndPointColor", Category = "pgc3D\\Paths")]
        [SerializedAttribute("DefaultEndPointColor")]
        public FlexColor DefaultEndPointColor;


        #endregion

        #region Handle
        ///<summary>
        ///the prefix that will be used for all new main handles
        ///</summary>
        [Settings(Name = "aMainHandleNamePrefix", Category = "pgc3D\\HandlesAndMountingPoints")]
        [Serialized("MainHandleNamePrefix")]
        public string MainHandleNamePrefix;
        ///<summary>
        ///the color of main handles
        ///</summary>
        [Settings(Name = "bMainHandleColor", Category = "pgc3D\\HandlesAndMountingPoints")]
        [Serialized("MainHandleColor")]
        public FlexColor MainHandleColor;
        ///<summary>
        ///the size of main handles
        ///</summary>
        [Settings(Name = "cMainHandleSize", Category = "pgc3D\\HandlesAndMountingPoints", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
        [Serialized("MainHandleSize")]
        public ValueHolder MainHandleSize;

        ///<summary>
        ///the prefix that will be used for all new handles
        ///</summary>
        [Settings(Name = "dHandleNamePrefix", Category = "pgc3D\\HandlesAndMountingPoints")]
        [Serialized("HandleNamePrefix")]
        public string HandleNamePrefix;
        ///<summary>
        ///the color of handles
        ///</summary>
        [Settings(Name = "eHandleColor", Category = "pgc3D\\HandlesAndMountingPoints")]
        [Serialized("HandleColor")]
        public FlexColor HandleColor;
        ///<summary>
        ///the size of handles
        ///</summary>
        [Settings(Name = "fHandleSize", Category = "pgc3D\\HandlesAndMountingPoints", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
        [Serialized("HandleSize")]
        public ValueHolder HandleSize;

        ///<summary>
        ///the prefix that will be used for all new mounting points
        ///</summary>
        [Settings(Name = "gMountingPointPrefix", Category = "pgc3D\\HandlesAndMountingPoints")]
        [Serialized("MountingPointPrefix")]
        public string MountingPointPrefix;
        ///<summary>
        ///the color of mounting points
        ///</summary>
        [Settings(Name = "hMountingPointColor", Category = "pgc3D\\HandlesAndMountingPoints")]
        [Serialized("MountingPointColor")]
        public FlexColor MountingPointColor;
        ///<summary>
        ///the size of mounting points
        ///</summary>
        [Settings(Name = "iMountingPointSize", Category = "pgc3D\\HandlesAndMountingPoints", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
        [Serialized("MountingPointSize")]
        public ValueHolder MountingPointSize;

        #endregion

        #region pin2DShape

        ///<summary>
        ///the shape of 2D pins
        ///</summary>
        [SettingsAttribute(Name = "pgn2DPinShape", Category = "pgc2D\\2D_Pins")]
        [Serialized("PinPlaceholderShape2D")]
        public Pin2DShape Pin2DShape;

        #endregion

        #region preview

        ///<summary>
        ///determines how the preview shows a part imported from file so Library Group > Import > Import 3D
        ///</summary>
        [SettingsAttribute(Name = "pgnPreviewLayout", Category = "pgc2D\\Preview")]
        [Serialized("Preview2DLayout")]
        public Preview2DMode Preview2DLayout;
        ///<summary>
        ///determines how the preview shows a part imported from file so Library Group > Import > Import 3D
        ///</summary>
        [SettingsAttribute(Name = "pgnPreviewLayout", Category = "pgc3D\\Preview")]
        [Serialized("Preview3DLayout")]
        public Preview3DMode Preview3DLayout;

        #endregion

        #region colors
        ///<summary>
        ///the highlight color for 3D mode
        ///</summary>
        [SettingsAttribute(Name = "pgnHighlightSet3DColor", Category = "pgc3D")]
        [Serialized("HScolor3D")]
        public FlexColor HighlightSet3DColor;
        ///<summary>
        ///the selection color for 3D mode
        ///</summary>
        [SettingsAttribute(Name = "pgnSelectSet3DColor", Category = "pgc3D")]
        [Serialized("SScolor3D")]
        public FlexColor SelectSet3DColor;
        ///<summary>
        ///the first background color used in 3D mode
        ///</summary>
        [SettingsAttribute(Name = "pgnGraphicsControl_3D_BGColor1", Category = "pgc3D")]
        [Serialized("BGColor3D1")]
        public FlexColor Background3DColor1;
        ///<summary>
        ///the second background color used in 3D mode
        ///</summary>
        [SettingsAttribute(Name = "pgnGraphicsControl_3D_BGColor2", Category = "pgc3D")]
        [Serialized("BGColor3D2")]
        public FlexColor Background3DColor2;

        ///<summary>
        ///the highlight color for 2D mode
        ///</summary>
        [SettingsAttribute(Name = "pgnHighlightSet2DColor", Category = "pgc2D")]
        [Serialized("HScolor2D")]
        public FlexColor HighlightSet2DColor;
        ///<summary>
        ///the selection color for 2D mode
        ///</summary>
        [SettingsAttribute(Name = "pgnSelectSet2DColor", Category = "pgc2D")]
        [Serialized("SScolor2D")]
        public FlexColor SelectSet2DColor;
        ///<summary>
        ///the background color used in 2D mode
        ///</summary>
        [SettingsAttribute(Name = "pgnGraphicsControl_2D_BGColor1", Category = "pgc2D")]
        [Serialized("BGColor2D1")]
        public FlexColor Background2DColor1;

        #endregion

        #region texts

        ///<summary>
        ///the settings for text entities in 2D mode
        ///</summary>
        [SettingsAttribute(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnTextFont", Description = "pgdTextFont", Category = "pgc2D\\Texts")]
        [Serialized("DefaultTextFont2D")]
        public FlexFont DefaultTextFont2D;

        #endregion

        #region migration

        ///<summary>
        ///is connect point size required?
        ///</summary>
        [Serialized("ConnectPointSize")]
        public float ConnectPointSize;

        #endregion

        #region Texts

        ///<summary>
        ///the settings for text entities in 3D mode
        ///</summary>
        [SettingsAttribute(Name = "pgnDefaultLabelFont", Category = "pgc3D\\Text")]
        [Serialized("DefaultLabelFont")]
        public FlexFont DefaultLabelFont;

        #endregion

        ///<summary>
        ///the prefix that will be used for all new pins
        ///</summary>
        [Settings(Name = "pgnPinPrefix", Category = "pgc3D\\Pins")]
        [Serialized("PinNamePrefix")]
        public string PinNamePrefix;

        ///<summary>
        ///the background size used for both modes
        ///</summary>
        [SerializedAttribute("BackgroundSize2D")]
        [SettingsAttribute(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.BackgroundEditor", Name = "pgnBackgrndSize", Description = "pgdBackgrndSize", Category = "pgc2D")]
        public BackgroundSize BackgroundSize2D;

        ///<summary>
        ///the linewidth for the background frame in 2D mode
        ///</summary>
        [SerializedAttribute("BackgroundLineWidth2D")]
        public float BackgroundLineWidth2D;
        ///<summary>
        ///the linepattern for the background frame in 2D mode
        ///</summary>
        [SerializedAttribute("BackgroundLinePattern2D")]
        public LPattern BackgroundLinePattern2D;
        ///<summary>
        ///the linecolor for the background frame in 2D mode
        ///</summary>
        [SerializedAttribute("BackgroundLineColor2D")]
        public FlexColor BackgroundLineColor2D;

        /// <summary>
        /// Each override here only forwards to the base member. What it adds is the Settings
        /// attribute that lists the member under this class's 3D, 2D or common categories, with the
        /// named editor.
        /// </summary>
        [Settings(Name = "pgnCenterPlaneSize3D", Category = "pgc3D", Editor = "QUADATO.Harness.AppCore.Settings.ValHolderUnitCtr", UnitClass = UNIT_CLASS.LENGTH)]
        public override ValueHolder CenterPlaneSize3D { get => base.CenterPlaneSize3D; set => base.CenterPlaneSize3D = value; }

        [Settings(Name = "pgnCenterPlane3DVisible", Category = "pgc3D")]
        public override bool CenterPlane3DVisible { get => base.CenterPlane3DVisible; set => base.CenterPlane3DVisible = value; }

        [Settings(Name = "pgnNavigationCubeVisible", Category = "pgc3D")]
        public override bool NavigationCubeVisible { get => base.NavigationCubeVisible; set => base.NavigationCubeVisible = value; }

        [Settings(Name = "pgnAxisTriadVisible", Category = "pgc3D")]
        public override bool AxisTriadVisible { get => base.AxisTriadVisible; set => base.AxisTriadVisible = value; }

        [Settings(Category = "pgc3D\\Graphics", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.GraphicsEditor3D", AllowControlGroup = false)]
        public override GraphicsSettings3D GraphicsSettings3D { get => base.GraphicsSettings3D; set => base.GraphicsSettings3D = value; }

        [Settings(Category = "pgc2D\\Graphics", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.GraphicsEditor2D", AllowControlGroup = false)]
        public override GraphicsSettings2D GraphicsSettings2D { get => base.GraphicsSettings2D; set => base.GraphicsSettings2D = value; }

        [Settings(Name = "pgnDefaultColor", Category = "pgc3D")]
        public override FlexColor DefaultColor { get => base.DefaultColor; set => base.DefaultColor = value; }

        [Settings(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnMeasureFont", Description = "pgdMeasureFont", Category = "pgc3D\\Measure")]
        public override FlexFont MeasureFont3D { get => base.MeasureFont3D; set => base.MeasureFont3D = value; }

        [Settings(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnMeasureFont", Description = "pgdMeasureFont", Category = "pgc2D\\Measure")]
        public override FlexFont MeasureFont2D { get => base.MeasureFont2D; set => base.MeasureFont2D = value; }

        /// <summary>
        /// Unlike the forwarding overrides around it, this reads and writes _gripPointSize directly
        /// instead of going through base.GripPointSize.
        /// </summary>
        [Settings(Name = "pgnGripPointSize", Category = "pgc2D")]
        public override ManipSize GripPointSize { get => _gripPointSize; set => _gripPointSize = value; }

        /// <summary>
        /// Edited in seconds through the time text control with the TIME unit class;
        /// AllowControlGroup is false, as on the two graphics overrides.
        /// </summary>
        [Settings(Name = "pgnKeyPVisibleTime", Category = "pgcCommon", Editor = "QUADATO.Harness.AppCore.Settings.TimeTextControlSeconds", UnitClass = UNIT_CLASS.TIME, AllowControlGroup = false)]
        public override ValueHolder KeyPointVisibleTime { get => base.KeyPointVisibleTime; set => base.KeyPointVisibleTime = value; }

        /// <summary>
        /// Like GripPointSize, the getter and setter use the field _keyPointRadius directly rather
        /// than the base property.
        /// </summary>
        [Settings(Name = "pgnKeyPointRadius", Category = "pgcCommon")]
        public override ManipSize KeyPointRadius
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
        /// Stored under "GridSortingSettingsLibrary", not under the property name. Reset assigns a
        /// new object through the property and FillClone copies it with Clone.
        /// </summary>
        [SerializedAttribute("GridSortingSettingsLibrary")]
        private GridSortingSettings _gridSortingSettings;

        public GridSortingSettings GridSortingSettings
        {
            get { return _gridSortingSettings; }
            set { _gridSortingSettings = value; }
        }

        /// <summary>
        /// Stored under its own name. Reset and FillClone treat it exactly like
        /// GridSortingSettings, but as a separate object.
        /// </summary>
        [SerializedAttribute("AttachedPartsSortingSettings")]
        private GridSortingSettings _attachedPartsSortingSettings;

        public GridSortingSettings AttachedPartsSortingSettings
        {
            get { return _attachedPartsSortingSettings; }
            set { _attachedPartsSortingSettings = value; }
        }

        /// <summary>
        /// Plain ints with no Settings attribute. Reset sets both to -1 and FillClone copies both
        /// unchanged.
        /// </summary>
        [Serialized("LibraryExport3D_FilterIndex")]
        public int LibraryExport3D_FilterIndex;

        [Serialized("LibraryExport2D_FilterIndex")]
        public int LibraryExport2D_FilterIndex;

        ///<summary>
        ///determines which quality any imported 3D model should have by default after import (lod creation while importing
        ///</summary>
        [Serialized("DefaultQuality")]
        protected Quality _DefaultQuality = Quality.Standard;

        ///<summary>
        ///determines the default render mode for entity rendering
        ///</summary>
        [Serialized("DefaultRenderMode")]
        protected RenderMode _DefaultRenderMode = RenderMode.Phong;

        /// <summary>
        /// Defines which technology the ECAD system should use or create after library import. Default is Electric_P8
        /// </summary>
        [Serialized("PreferredLicenseType")]
        [SettingsAttribute(Name = "pgnPreferredLicenseType", Category = "pgcDataExchange\\Import")]
        public QuadatoProducts PreferredLicenseType;

        /// <summary>
        /// the default wire color for all new created wires
        /// </summary>
        [Serialized("DefaultWireColor")]
        [SettingsAttribute(Name = "DefaultWireColor", Category = "pgcDefaults\\Connections")]
        public FlexColor DefaultWireColor
        {
            // Auto-property carrying its Serialized and Settings attributes on the property
            // itself. Reset sets it to Blue.
            get; set;
        }

        /// <summary>
        /// the default shield color of all new created wires
        /// </summary>
        [Serialized("DefaultShieldColor")]
        [SettingsAttribute(Name = "DefaultShieldColor", Category = "pgcDefaults\\Connections")]
        public FlexColor DefaultShieldColor
        {
            // Auto-property; Reset sets it to Black.
            get; set;
        }

        /// <summary>
        /// the default insulation color of all new created wires
        /// </summary>
        [Serialized("DefaultInsulationColor")]
        [SettingsAttribute(Name = "DefaultInsulationColor", Category = "pgcDefaults\\Connections")]
        public FlexColor DefaultInsulationColor
        {
            // Auto-property; Reset sets it to Black, the same as the shield color.
            get; set;
        }

        /// <summary>
        /// No Settings attribute, so it is only serialized. Reset replaces it with an empty list.
        /// </summary>
        [Serialized("ExtImport_Templates")]
        public StringList ExtImport_Templates;

        /// <summary>
        /// This path and the following ones are plain serialized strings. Reset clears all of them
        /// to string.Empty except Path_ExternalImport_HDR.
        /// </summary>
        [Serialized("Path_ExternalImport")]
        public string Path_ExternalImport;

        [Serialized("Path_AdditionInfoImage")]
        public string Path_AdditionInfoImage;

        [Serialized("Path_AdditionInfoAttachedLinkedFile")]
        public string Path_AdditionInfoAttachedLinkedFile;

        /// <summary>
        /// Left unassigned by Reset, so it may stay null; FillClone maps null to string.Empty.
        /// </summary>
        [Serialized("Path_ExternalImport_HDR")]
        public string Path_ExternalImport_HDR;

        [Serialized("Path_LibraryImport")]
        public string Path_LibraryImport;

        [Serialized("Path_LibraryExport")]
        public string Path_LibraryExport;

        /// <summary>
        /// Edited through the shortcuts library control, shown maximized. The Instance getter calls
        /// LoadDefaults on this map after loading, and GetKeys returns this same object.
        /// </summary>
        [Serialized("KeyMap")]
        [SettingsAttribute(Name = "pgnShortCuts", Category = "pgcKeyboard", Editor = "QUADATO.Harness.AppCore.Settings.ctrlShortCutsLibrary", Maximize = true)]
        public KeyMapper KeyMap;

        /// <summary>
        /// Not initialized by Reset, and FillClone passes the same reference to the clone.
        /// </summary>
        [Serialized("SymbolDerivationFormSettings")]
        public DerivationFormSettings SymbolDerivationFormSettings;

        /// <summary>
        /// Returns the Units field itself, the object Reset replaces with a new UnitSettings.
        /// </summary>
        internal override UnitSettings GetUnits()
        {
            return Units;
        }

        ///<summary>
        ///the unit settings
        ///</summary>
        [Serialized("Units")]
        [TransferSettings]
        public UnitSettings Units;

        /// <summary>
        /// Returns ActualLibraryCnn as stored: "" right after construction, null after
        /// ClearActualLibrary, otherwise whatever was loaded or assigned.
        /// </summary>
        internal override string GetActualLibrary()
        {
            return ActualLibraryCnn;
        }

        /// <summary>
        /// Returns the live KeyMap rather than a copy. The Instance getter iterates its pairs to
        /// publish bindings.
        /// </summary>
        internal override KeyMapper GetKeys()
        {
            return KeyMap;
        }

        ///<summary>
        ///determines the type of the library(system wide)
        ///</summary>
        [Serialized("ActualLibraryCnn")]
        public string ActualLibraryCnn;

        /// <summary>
        /// Builds an instance with load false, so LoadSingleton is not called, although the
        /// removed-field registrations in that constructor still run.
        /// </summary>
        protected override CommonSettings createInstance()
        {
            return new LibrarySettings(false);
        }

        /// <summary>
        /// Sets null rather than the "" the constructor uses, so readers of GetActualLibrary can
        /// see either value.
        /// </summary>
        internal override void ClearActualLibrary()
        {
            ActualLibraryCnn = null;
        }

        /// <summary>
        /// Backs ViewModeUI; Reset does not assign it, so it keeps its loaded or default enum
        /// value.
        /// </summary>
        [Serialized("viewmode")]
        protected VIEWMODE_UI _viewmode;

        /// <summary>
        /// Backed by _DefaultRenderMode, which starts at Phong. Reset does not change it, and
        /// FillClone copies it.
        /// </summary>
        internal override RenderMode DefaultRenderMode { get => _DefaultRenderMode; set => _DefaultRenderMode = value; }

        /// <summary>
        /// Reads and writes _viewmode directly, with no Settings attribute, so it is persisted only
        /// through the "viewmode" key.
        /// </summary>
        internal override VIEWMODE_UI ViewModeUI { get => _viewmode; set => _viewmode = value; }

        [Serialized("libCamLst")]
        protected CameraList _UserViews;
    }
}
