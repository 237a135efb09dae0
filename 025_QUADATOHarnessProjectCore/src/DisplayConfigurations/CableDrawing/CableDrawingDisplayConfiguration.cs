/*
 * Holds the display settings for cable drawings as a table of setting items, keyed by
 * DisplayConfigurationSettingsName in the inherited _properties store, with one typed property per
 * item that reads or replaces its entry. The constructor takes the default name from the LRS
 * singleton and calls Init. Init builds the default item table and passes it to SetDefaults after
 * SetMeToChildren. Reading from a file goes through ImportFromFile with the CableDrawing type.
 * After deserialization, AfterDeserialize rebuilds the cable units table columns against
 * _compatibilityVersion and corrects UVP formulas, while UpdateValuesForNewlyAddedSettingsItems
 * adjusts BOM table columns.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using SurfaceProtectionsSettings = QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems.SurfaceProtectionsSettings;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.Lib2D;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing
{
    /// <summary>
    /// Marks the class for the persistence layer with the key cabledrawingStyle.
    /// </summary>
    [SerializedClass("cabledrawingStyle")]
    public class CableDrawingDisplayConfiguration : DisplayConfiguration
    {
        /// <summary>
        /// Passes the configuration unchanged to the base static method and returns its list, so
        /// this type adds no library items of its own.
        /// </summary>
        public static GUIDVerList GetListOfUsedLibraryItems(CableDrawingDisplayConfiguration displayConfiguration)
        {
            return DisplayConfiguration.GetListOfUsedLibraryItems(displayConfiguration);
        }

        /// <summary>
        /// Forwards the file name and configuration to the base SaveToFile and returns its success
        /// flag as is.
        /// </summary>
        public static bool SaveToFile(string fileName,
                                      NailboardDisplayConfiguration displayConfigType)
        {
            return DisplayConfiguration.SaveToFile(fileName, displayConfigType);
        }

        /// <summary>
        /// The default name is looked up through the LRS singleton with the keys Studio,
        /// DefaultCdConfigurationName and Name, and is assigned before Init runs.
        /// </summary>
        public CableDrawingDisplayConfiguration()
        {
            _name = Singleton<LRS>.Instance["Studio", "DefaultCdConfigurationName", "Name"];
            Init();
        }

        /// <summary>
        /// Sealed, so subclasses cannot replace this default table; base.Init runs first so the
        /// base setup is in place before the cable drawing items are added.
        /// </summary>
        protected sealed override void Init()
        {
            base.Init();
            // Each key gets its own new instance, so Twist, CableInsulator, CableShield and
            // CableTwist hold four separate ChannelSettings objects, and Wire and CableWire hold
            // two separate WireSettings. The cable units table is bound to OccCCableUnitsTable
            // with columns from CableUnitsTableCols(true), the same column source AfterDeserialize
            // uses. Twist has no typed property in this class.
            DisplayConfigurationProperties properties = new DisplayConfigurationProperties()
            {
                { DisplayConfigurationSettingsName.CableUnitsTable, new TableDisplayConfigurationSettings(typeof(OccCCableUnitsTable), new CableUnitsTableCols(true)) },
                { DisplayConfigurationSettingsName.SurfaceProtections, new SurfaceProtectionsSettings() },
                { DisplayConfigurationSettingsName.Twist, new ChannelSettings() },
                { DisplayConfigurationSettingsName.ControlPathTie, new TieSettingItem() },
                { DisplayConfigurationSettingsName.ControlPathClip, new ClipSettingItem() },
                { DisplayConfigurationSettingsName.ControlPathLabel, new LabelSettingItem() },
                { DisplayConfigurationSettingsName.ControlPoint, new ControlPointSettingItem() },
                { DisplayConfigurationSettingsName.ControlPathEndSymbol, new ControlPathEndSymbolSettingItem() },
                { DisplayConfigurationSettingsName.CableElements, new CableElementsSettingsItem() },
                { DisplayConfigurationSettingsName.CableInsulator, new ChannelSettings() },
                { DisplayConfigurationSettingsName.CableShield, new ChannelSettings() },
                { DisplayConfigurationSettingsName.CableTwist, new ChannelSettings() },
                { DisplayConfigurationSettingsName.CableWire, new WireSettings() },
                { DisplayConfigurationSettingsName.Splice, new SplicePointSettingItem() },
                { DisplayConfigurationSettingsName.Wire, new WireSettings() },
                { DisplayConfigurationSettingsName.Pin, new PinSettingsItem() },
                { DisplayConfigurationSettingsName.Node, new NodeSettingsItem() },
                { DisplayConfigurationSettingsName.Autodimensions, new AutodimSettingsItem() },
                { DisplayConfigurationSettingsName.Dimension, new DimensionSettings() },
                { DisplayConfigurationSettingsName.Loop, new LoopCableDrawingSettings() },
                { DisplayConfigurationSettingsName.ShrinkTubeOverlap, new ShrinkTubeOverlapSettingsItem() },
                { DisplayConfigurationSettingsName.Fuse, new FuseSettingsItem() },
                { DisplayConfigurationSettingsName.Light, new LightSettingsItem() },
                { DisplayConfigurationSettingsName.Capacitor, new CapacitorSettingsItem() },
                { DisplayConfigurationSettingsName.Resistor, new ResistorSettingsItem() }
            };

            SetMeToChildren();
            // The table built above is handed over only after SetMeToChildren, and only the keys
            // listed in it get defaults from this class.
            SetDefaults(properties);
        }

        /// <summary>
        /// Any current state of this instance plays no part; the import is tagged as a cable
        /// drawing configuration and returned as the base type, so callers cast it to reach the
        /// properties below.
        /// </summary>
        public override DisplayConfiguration FromFile(string fileName)
        {
            return ImportFromFile(fileName, DisplayConfigurationTypes.CableDrawing);
        }
        /// <summary>
        /// Only the BOMTable name is handled, and every other name leaves the configuration
        /// unchanged. If BOMTable or its column list is null, nothing happens. For example, columns
        /// HarnessID=true, CableUnitID=false, PartNo=true become HarnessID=false, CableUnitID=true,
        /// PartNo=true.
        /// </summary>
        protected override void UpdateValuesForNewlyAddedSettingsItems(DisplayConfigurationSettingsName name)
        {
            if (name == DisplayConfigurationSettingsName.BOMTable && BOMTable != null && BOMTable.TableColumnSettings != null)
            {
                // Matching is an exact, case-sensitive string comparison, and every column whose
                // text matches is set, including duplicates.
                foreach (StringBoolStringTriple col in BOMTable.TableColumnSettings)
                {
                    if (col.Text == "HarnessID")
                    {
                        col.Value = false;
                    }

                    if (col.Text == "CableUnitID")
                    {
                        col.Value = true;
                    }
                }
            }

        }

        public override void AfterDeserialize()
        {
            base.AfterDeserialize();
            // Runs after base.AfterDeserialize so it works on the loaded table, merging in the
            // current default columns with _compatibilityVersion. It relies on CableUnitsTable
            // being present as a TableDisplayConfigurationSettings, because a null result here
            // would throw.
            CableUnitsTable.UpdateColumns(new CableUnitsTableCols(true), _compatibilityVersion);
            // Formula correction comes last, after the columns have been brought up to date.
            CorrectUvPFormulas();
        }

        public override DisplayConfigurationTypes DisplayConfigurationType
        {
            // Fixed value that matches the type passed to ImportFromFile in FromFile.
            get { return DisplayConfigurationTypes.CableDrawing; }
        }

        public override UVPEnvironment UvpEnvironment
        {
            // Fixed to the cable drawing UVP environment no matter what the configuration
            // contains.
            get { return UVPEnvironment.CableDrawing; }
        }

        public TieSettingItem ControlPathTie
        {
            // Like every accessor in this class, the getter casts the stored entry with as, so an
            // entry of another type reads as null, and the setter replaces the entry outright,
            // including with null.
            get { return _properties[DisplayConfigurationSettingsName.ControlPathTie] as TieSettingItem; }
            set { _properties[DisplayConfigurationSettingsName.ControlPathTie] = value; }
        }

        public ClipSettingItem ControlPathClip
        {
            get { return _properties[DisplayConfigurationSettingsName.ControlPathClip] as ClipSettingItem; }
            set { _properties[DisplayConfigurationSettingsName.ControlPathClip] = value; }
        }

        public LabelSettingItem ControlPathLabel
        {
            get { return _properties[DisplayConfigurationSettingsName.ControlPathLabel] as LabelSettingItem; }
            set { _properties[DisplayConfigurationSettingsName.ControlPathLabel] = value; }
        }

        public ControlPointSettingItem ControlPoint
        {
            get { return _properties[DisplayConfigurationSettingsName.ControlPoint] as ControlPointSettingItem; }
            set { _properties[DisplayConfigurationSettingsName.ControlPoint] = value; }
        }

        public FuseSettingsItem Fuse
        {
            get { return _properties[DisplayConfigurationSettingsName.Fuse] as FuseSettingsItem; }
            set { _properties[DisplayConfigurationSettingsName.Fuse] = value; }
        }

        public LightSettingsItem Lights
        {
            // The property name is plural but it reads and writes the single Light key.
            get { return _properties[DisplayConfigurationSettingsName.Light] as LightSettingsItem; }
            set { _properties[DisplayConfigurationSettingsName.Light] = value; }
        }

        public ResistorSettingsItem Resistor
        {
            get { return _properties[DisplayConfigurationSettingsName.Resistor] as ResistorSettingsItem; }
            set { _properties[DisplayConfigurationSettingsName.Resistor] = value; }
        }

        public CapacitorSettingsItem Capacitor
        {
            get { return _properties[DisplayConfigurationSettingsName.Capacitor] as CapacitorSettingsItem; }
            set { _properties[DisplayConfigurationSettingsName.Capacitor] = value; }
        }

        public SplicePointSettingItem Splice
        {
            get { return _properties[DisplayConfigurationSettingsName.Splice] as SplicePointSettingItem; }
            set { _properties[DisplayConfigurationSettingsName.Splice] = value; }
        }
        public SurfaceProtectionsSettings SurfaceProtections
        {
            get { return _properties[DisplayConfigurationSettingsName.SurfaceProtections] as SurfaceProtectionsSettings; }
            // Uses the SurfaceProtectionsSettings alias from the CableDrawing SettingItems
            // namespace, which the using directive at the top puts first.
            set { _properties[DisplayConfigurationSettingsName.SurfaceProtections] = value; }
        }

        public PinSettingsItem Pin
        {
            get { return _properties[DisplayConfigurationSettingsName.Pin] as PinSettingsItem; }
            set { _properties[DisplayConfigurationSettingsName.Pin] = value; }
        }
        public ShrinkTubeOverlapSettingsItem ShrinkTubeOverlap
        {
            get { return _properties[DisplayConfigurationSettingsName.ShrinkTubeOverlap] as ShrinkTubeOverlapSettingsItem; }
            set { _properties[DisplayConfigurationSettingsName.ShrinkTubeOverlap] = value; }
        }

        public CableElementsSettingsItem CableElements
        {
            get { return _properties[DisplayConfigurationSettingsName.CableElements] as CableElementsSettingsItem; }
            set { _properties[DisplayConfigurationSettingsName.CableElements] = value; }
        }
        public ChannelSettings CableInsulator
        {
            get { return _properties[DisplayConfigurationSettingsName.CableInsulator] as ChannelSettings; }
            set { _properties[DisplayConfigurationSettingsName.CableInsulator] = value; }
        }
        public ChannelSettings CableTwist
        {
            get { return _properties[DisplayConfigurationSettingsName.CableTwist] as ChannelSettings; }
            set { _properties[DisplayConfigurationSettingsName.CableTwist] = value; }
        }
        public ChannelSettings CableShield
        {
            get { return _properties[DisplayConfigurationSettingsName.CableShield] as ChannelSettings; }
            set { _properties[DisplayConfigurationSettingsName.CableShield] = value; }
        }
        public WireSettings CableWire
        {
            get { return _properties[DisplayConfigurationSettingsName.CableWire] as WireSettings; }
            set { _properties[DisplayConfigurationSettingsName.CableWire] = value; }
        }

        public WireSettings Wire
        {
            get { return _properties[DisplayConfigurationSettingsName.Wire] as WireSettings; }
            set { _properties[DisplayConfigurationSettingsName.Wire] = value; }
        }

        public ControlPathEndSymbolSettingItem ControlPathEndSymbol
        {
            get { return _properties[DisplayConfigurationSettingsName.ControlPathEndSymbol] as ControlPathEndSymbolSettingItem; }
            set { _properties[DisplayConfigurationSettingsName.ControlPathEndSymbol] = value; }
        }

        public TableDisplayConfigurationSettings CableUnitsTable
        {
            get { return _properties[DisplayConfigurationSettingsName.CableUnitsTable] as TableDisplayConfigurationSettings; }
            set { _properties[DisplayConfigurationSettingsName.CableUnitsTable] = value; }
        }
        public NodeSettingsItem Node
        {
            get { return _properties[DisplayConfigurationSettingsName.Node] as NodeSettingsItem; }
            set { _properties[DisplayConfigurationSettingsName.Node] = value; }
        }

        /// <summary>
        /// Setting for dimensions
        /// </summary>
        public DimensionSettings Dimensions
        {
            // The property name is plural but it maps to the Dimension key, which is a separate
            // entry from Autodimensions below.
            get { return _properties[DisplayConfigurationSettingsName.Dimension] as DimensionSettings; }
            set { _properties[DisplayConfigurationSettingsName.Dimension] = value; }
        }
        public AutodimSettingsItem Autodimensions
        {
            get { return _properties[DisplayConfigurationSettingsName.Autodimensions] as AutodimSettingsItem; }
            set { _properties[DisplayConfigurationSettingsName.Autodimensions] = value; }
        }

        public LoopCableDrawingSettings Loop
        {
            // Holds the loop settings for cable drawings under the Loop key that Init fills with a
            // new LoopCableDrawingSettings.
            get { return _properties[DisplayConfigurationSettingsName.Loop] as LoopCableDrawingSettings; }
            set { _properties[DisplayConfigurationSettingsName.Loop] = value; }
        }
    }
}
