/*
 * Models a pattern occurrence whose members are the occurrences the organizer links to it by SLAVE
 * relations. Its grid parameters (per-axis counts and distances, odd-row offset) and naming
 * parameters (prefix, separator, start index, direction) all live in one serialized
 * PatternSettingsOcc, and the public properties simply forward to it. Placement, visibility,
 * highlighting and deletion are answered by looking up those slave occurrences on each call rather
 * than caching them. PropGridUIItem wrappers expose settings to the property grid by property
 * name, resolved through reflection. Static helpers on PatternSettingsOcc split an existing name
 * into a prefix and a numeric start index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore.Occurrences.Auxiliary
{
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk, ApiName = "OccWdPattern")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWsPattern")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new []{"Exportable3D", "P8Exportable"})]
    [SerializedClass("occ_s3pattern")]
    public class OccSupportPattern : BaseRefGraphOccWsp, IRigidOccGroupMaster, IHarnessSeparator
    {
        #region fields

        // The one stored copy of every count, distance and naming value; each settings-backed
        // property reads and writes through it, so it must be non-null before any of them is used.
        [Serialized("settings")]
        private PatternSettingsOcc _settings;

        // Last occurrence type seen by TreeViewType; not persisted, so after loading it holds the
        // enum's default until TreeViewType finds a related occurrence.
        [NonSerialized] private OCC_TYPE _patternType;

        // Not persisted; consulted only by SendSignal to stop a member's deletion from cascading
        // into this pattern.
        [System.NonSerialized]
        private bool _preventIndirectDelete;

        #endregion

        // Leaves _settings null, so the settings-backed properties fail until it is assigned by
        // other means.
        protected OccSupportPattern()
        {
            Init();
        }

        // A null settings argument is replaced by fresh defaults (counts 2, 1, 1), so the
        // settings-backed properties can be used right after construction.
        public OccSupportPattern(FlexDesigner designer, PatternSettingsOcc settings) : base(designer)
        {
            Init();
            _settings = settings ?? PatternSettingsOcc.CreateDefaultPatternSettings();
        }

        // Registers patternedOcc as a SLAVE of this pattern at index 0 with the
        // patterned-occurrence action defaults; from then on it counts in GroupedOccurrences and
        // can drive placement. Returns this so the call can be chained after the constructor.
        public OccSupportPattern SetUpFirstRel(BaseOccurrence patternedOcc)
        {
            _organizer.AddOccOccRelation(this, patternedOcc, RelationType.SLAVE, 0,
                RelationActionDefaults.PatternedOcc, true);
            return this;
        }

        private void Init()
        {
            // Fixes the occurrence type and tree and BOM flags before any relation exists; both
            // constructors rely on this running first.
            _type = OCC_TYPE.sPATTERN;

            _treeNodeVisible = true;
            _independent = true;
            _inBom = false;

            _isTreeViewOrganizer = true;
            // The prefix and start index are held in PatternSettingsOcc, so these field names are
            // registered with their types as removed fields on the occurrence itself.
            this.AddRemovedField("startindex", typeof(int));
            this.AddRemovedField("prefix", typeof(string));
        }

        public bool HarnessIDSeparation
        {
            // Always reports true, and assignments are ignored.
            get
            {
                return true;
            }
            set
            {
            }
        }

        public Point3 GetOrigin()
        {
            // A pattern has no origin of its own; callers must be ready to receive Point3.Invalid.
            return Point3.Invalid;
        }

        public OccTerminalStrip GetParentTerminalStrip()
        {
            // Returns null when no terminal strip is a master of this pattern; ShowProperty uses
            // that null test to decide whether the naming fields are shown.
            return _organizer.GetMasterOccsFirst<OccTerminalStrip>(this);
        }


        public bool PreventIndirectDelete
        {
            get
            {
                return _preventIndirectDelete;
            }
            set
            {
                _preventIndirectDelete = value;
            }
        }


        public PatternSettingsOcc PatternSettings => _settings;

        // True only when the first graphical slave is exactly an OccConnector (an exact type test,
        // so subclasses do not count) configured as a wire terminal; false when there is no
        // graphical slave.
        public bool IsPatternedOccTerminal
        {
            get
            {
                if (FirstChildGr == null)
                    return false;
                return FirstChildGr.GetType() == typeof(OccConnector) &&
                       ((OccConnector) FirstChildGr).ConnectableObjectType ==
                       ConnectableObjectType.WireTerminal;
            }
        }

        public override OCC_TYPE TreeViewType
        {
            // Reports the type of the first occurrence the parent organizer relates to this
            // pattern, and remembers it in _patternType so the same answer is still given when
            // there is no organizer or no related occurrence.
            get
            {
                if (ParentOrganizer != null)
                {
                    var master = ParentOrganizer.GetSlavedOccsFirst(this);
                    if (master != null)
                    {
                        _patternType = master.Type;
                        return master.Type;
                    }
                }

                return _patternType;
            }
        }

        // Both lookups query the organizer on every access and take the first match by type, so
        // the result follows whatever order GetSlaveOccs yields.
        private BaseGraphOccWsp FirstChildGr =>
            GetSlaveOccs().OfType<BaseGraphOccWsp>().FirstOrDefault();

        private BaseAssemblyOcc FirstAsm =>
            GetSlaveOccs().OfType<BaseAssemblyOcc>().FirstOrDefault();

        public override Matrix4Transform Transform
        {
            // If any slave is an assembly, the pattern's placement is read from that assembly's
            // first graphical sub-ordered object, or Invalid when it has none; otherwise it comes
            // from the first graphical slave. Translation, Rotation and Scale follow the same
            // rule.
            get
            {
                var asm = FirstAsm;
                if (asm != null)
                {
                    var grChild = asm.GetFirstGraphicalSuborderedObject();
                    return grChild != null ? grChild.Transform : Matrix4Transform.Invalid;
                }

                return FirstChildGr.Transform;
            }
            // Writes are dropped while an assembly slave exists, so moving an assembly-based
            // pattern has no effect here; otherwise the value goes to the first graphical slave
            // only, not to every member.
            set
            {
                if (FirstAsm != null)
                    return;

                FirstChildGr.Transform = value;
            }
        }

        public override Vector3 Translation
        {
            get
            {
                var asm = FirstAsm;
                if (asm != null)
                {
                    var grChild = asm.GetFirstGraphicalSuborderedObject();
                    return grChild != null ? grChild.Translation : Vector3.Invalid;
                }

                return FirstChildGr.Translation;                
            }
            set
            {
                if (FirstAsm != null)
                    return;

                FirstChildGr.Translation = value;               
            }
        }

        public override Vector3 Rotation
        {
            get
            {
                var asm = FirstAsm;
                if (asm != null)
                {
                    var grChild = asm.GetFirstGraphicalSuborderedObject();                        
                    return grChild != null ? grChild.Rotation : Vector3.Invalid;
                }

                return FirstChildGr.Rotation;
            }
            set
            {
                if (FirstAsm != null)
                    return;

                FirstChildGr.Rotation = value;
            }
        }

        public override Vector3 Scale
        {
            get
            {
                var asm = FirstAsm;
                if (asm != null)
                {
                    var grChild = asm.GetFirstGraphicalSuborderedObject();
                    return grChild != null ? grChild.Scale : Vector3.Invalid;
                }

                return FirstChildGr.Scale;
            }
            set
            {
                if (FirstAsm != null)
                    return;

                FirstChildGr.Scale = value;
            }
        }

        // CountX, CountY and CountZ forward to the settings without checking the range, so any
        // int, including zero or negative, is stored as given.
        public int CountX
        {
            get
            {
                return _settings.CountX;
            }
            set
            {
                _settings.CountX = value;
            }
        }

        public int CountY
        {
            get
            {
                return _settings.CountY;
            }
            set
            {
                _settings.CountY = value;
            }
        }

        public int CountZ
        {
            get
            {
                return _settings.CountZ;
            }
            set
            {
                _settings.CountZ = value;
            }
        }

        public ValueHolderLight DistanceX
        {
            get
            {
                return _settings.DistanceX;
            }
            set
            {
                _settings.DistanceX = value;
            }
        }

        public ValueHolderLight DistanceY
        {
            get
            {
                return _settings.DistanceY;
            }
            set
            {
                _settings.DistanceY = value;
            }
        }

        public ValueHolderLight DistanceZ
        {
            get
            {
                return _settings.DistanceZ;
            }
            set
            {
                _settings.DistanceZ = value;
            }
        }

        public ValueHolderLight OddRowOffset
        {
            get
            {
                return _settings.OddRowOffset;
            }
            set
            {
                _settings.OddRowOffset = value;
            }
        }

        // Each _UI property hands the grid a descriptor naming the real property; the setter
        // discards assigned values, and PropGridUIItem.GetValue reads the current value by
        // reflection on this object.
        [Editable("pgnDistanceX", "pgdDistanceX", "pgcGeneral", UNIT_CLASS.LENGTH,
            Editor = "QUADATO.Harness.Designer.Controls.PropEditors.PatternLengthEditor, QUADATO.Harness.Designer")]
        public PropGridUIItem<ValueHolderLight> DistanceX_UI
        {
            get
            {
                return new PropGridUIItem<ValueHolderLight>(nameof(DistanceX));
            }
            set
            {
            }
        }

        [Editable("pgnDistanceY", "pgdDistanceY", "pgcGeneral", UNIT_CLASS.LENGTH,
            Editor = "QUADATO.Harness.Designer.Controls.PropEditors.PatternLengthEditor, QUADATO.Harness.Designer")]
        public PropGridUIItem<ValueHolderLight> DistanceY_UI
        {
            get
            {
                return new PropGridUIItem<ValueHolderLight>(nameof(DistanceY));
            }
            set
            {
            }
        }

        [Editable("pgnDistanceZ", "pgdDistanceZ", "pgcGeneral", UNIT_CLASS.LENGTH,
            Editor = "QUADATO.Harness.Designer.Controls.PropEditors.PatternLengthEditor, QUADATO.Harness.Designer")]
        public PropGridUIItem<ValueHolderLight> DistanceZ_UI
        {
            get
            {
                return new PropGridUIItem<ValueHolderLight>(nameof(DistanceZ));
            }
            set
            {
            }
        }


        [Editable("pgnOddRowOffset", "pgdOddRowOffset", "pgcGeneral", UNIT_CLASS.LENGTH,
            Editor = "QUADATO.Harness.Designer.Controls.PropEditors.PatternLengthEditor, QUADATO.Harness.Designer")]
        public PropGridUIItem<ValueHolderLight> OddRowOffset_UI
        {
            get
            {
                return new PropGridUIItem<ValueHolderLight>(nameof(OddRowOffset));
            }
            set
            {
            }
        }

        [Editable("pgnCountX", "pgdCountX", "pgcGeneral", Editor = "QUADATO.Harness.Designer.Controls.PropEditors.PatternIntEditor, QUADATO.Harness.Designer")]
        public PropGridUIItem<int> CountX_UI
        {
            get
            {
                return new PropGridUIItem<int>(nameof(CountX));
            }
            set
            {
            }
        }

        [Editable("pgnCountY", "pgdCountY", "pgcGeneral", Editor = "QUADATO.Harness.Designer.Controls.PropEditors.PatternIntEditor, QUADATO.Harness.Designer")]
        public PropGridUIItem<int> CountY_UI
        {
            get
            {
                return new PropGridUIItem<int>(nameof(CountY));
            }
            set
            {
            }
        }

        [Editable("pgnCountZ", "pgdCountZ", "pgcGeneral", Editor = "QUADATO.Harness.Designer.Controls.PropEditors.PatternIntEditor, QUADATO.Harness.Designer")]
        public PropGridUIItem<int> CountZ_UI
        {
            get
            {
                return new PropGridUIItem<int>(nameof(CountZ));
            }
            set
            {
            }
        }

        [Editable("pgnSeparator", "pgdSeparator", "pgcGeneral", Editor = "QUADATO.Harness.Designer.Controls.PropEditors.PatternStrEditor, QUADATO.Harness.Designer")]
        public PropGridUIItem<string> Separator_UI
        {
            get
            {
                return new PropGridUIItem<string>(nameof(Separator));
            }
            set
            {
            }
        }
        // Separator is the text used between name parts; BuildPrefix and BuildStartIndex take it
        // as an argument when deriving a prefix and an index from an existing name.
        [ApiProperty(ApiName = "Separator", DocumentationPath = "docs/members[@name='Properties']/Separator/*", DocumentationFile = "../../Documentation/docsOccProperties.xml", PropertyType = "TextProperty", DataRequest = ApiDataReaderRequest.Read)]
        public string Separator
        {
            get
            {
                return _settings.Separator;
            }
            set
            {
                _settings.Separator = value;
            }
        }

        public PatternNamingGenerationDirection NamingDirection
        {
            get
            {
                return _settings.NamingDirection;
            }
            set
            {
                _settings.NamingDirection = value;
            }
        }

        [Editable("pgnStartIndex", "pgdStartIndex", "pgcGeneral", Editor = "QUADATO.Harness.Designer.Controls.PropEditors.PatternIntEditor, QUADATO.Harness.Designer")]
        public PropGridUIItem<int> StartIndex_UI
        {
            get
            {
                return new PropGridUIItem<int>(nameof(StartIndex));
            }
            set
            {
            }
        }

        [Editable("pgnPrefix", "pgdPrefix", "pgcGeneral", Editor = "QUADATO.Harness.Designer.Controls.PropEditors.PatternStrEditor, QUADATO.Harness.Designer")]
        public PropGridUIItem<string> Prefix_UI
        {
            get
            {
                return new PropGridUIItem<string>(nameof(Prefix));
            }
            set
            {
            }
        }

        public int StartIndex
        {
            get
            {
                return _settings.StartIndex;
            }
            set
            {
                _settings.StartIndex = value;
            }
        }

        [ApiProperty(ApiName = "Prefix", DocumentationPath = "docs/members[@name='Properties']/Prefix/*", DocumentationFile = "../../Documentation/docsOccProperties.xml", PropertyType = "TextProperty", DataRequest = ApiDataReaderRequest.Read)]
        public string Prefix
        {
            get
            {
                return _settings.Prefix;
            }
            set
            {
                _settings.Prefix = value;
            }
        }


        public override VisibilityType CheckVisibilityComplex()
        {
            // Starts from this pattern's own flag and returns NotSpecified as soon as one grouped
            // member differs; with no members the own flag alone decides. Example: pattern
            // visible, members visible and hidden gives NotSpecified.
            bool visible = base.Visible;
            foreach (BaseOccurrence childOcc in GroupedOccurrences())
                if (childOcc.Visible != visible)
                    return VisibilityType.NotSpecified;
            if (visible)
                return VisibilityType.Visible;
            return VisibilityType.NotVisible;
        }

        public override IEnumerable<BaseOccurrence> GetAllOccurrences()
        {
            // GetAllOccurrences and GroupedOccurrences return the same SLAVE query, so the
            // visibility, deletion and highlight logic all see one member set.
            return _organizer.GetSlavedOccs(this, RelationType.SLAVE);
        }

        public override IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
        {
            // Filters the inherited child enumeration down to graphical occurrences, dropping
            // non-graphical ones.
            return GetAllChildrenOccurrences().OfType<BaseGraphOcc>();
        }

        public IEnumerable<BaseOccurrence> GroupedOccurrences()
        {
            return _organizer.GetSlavedOccs(this, RelationType.SLAVE);
        }

        // Handles only DELETE_RECURRENTLY; for every other action it returns an empty list with
        // outContinue false, so the signal stops at this pattern.
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker,
            RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker,
            out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            outData = null;
            outAction = RelationAction.Nothing;
            outContinue = false;
            outForcedInvoker = null;
            List<DynamicCommandItem> commandList = new List<DynamicCommandItem>();


            if (action == RelationAction.DELETE_RECURRENTLY)
            {
                // When the signal came from one of this pattern's own members and indirect delete
                // is not blocked, the pattern queues its own deletion and lets the delete travel
                // on. A delete arriving from anything else, or while blocked, is absorbed here.
                if (GroupedOccurrences().Contains(prevInvoker) && !_preventIndirectDelete)
                {
                    commandList.Add(new DynamicCommandItem(this, DynamicCommands.CmdDeleteOcc, null));
                    outContinue = true;
                    outAction = RelationAction.DELETE_RECURRENTLY;
                    outData = null;
                }
                else
                {
                    outContinue = false;
                    outAction = RelationAction.DELETE_RECURRENTLY;
                    outData = null;
                }
            }

            return commandList;
        }

        public override bool ShowProperty(string name)
        {
            switch (name)
            {
                // Part, supplier and BOM properties are always hidden, since the pattern itself is
                // not a BOM item.
                case "PG_Harness":
                case "PG_SupplierID":
                case "PG_ManufacturerID":
                case "PG_AlternativeParts":
                case "MinimumOrderQuantity":
                case "LeadTime":
                case "InBom":
                case "Temperature":
                case "ManufacturingColor":
                case "ERPNumber":
                case "LibraryName":
                case "ElOptions":
                case "Exportable3D":
                    return false;
                // The naming fields are shown only when no terminal strip is master of this
                // pattern.
                case "Separator_UI":
                case "StartIndex_UI":
                case "Prefix_UI":
                    return GetParentTerminalStrip() == null;
                default:
                    return base.ShowProperty(name);
            }
        }

        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                // Uses a non-short-circuit AND, but the result is the same here: showing is
                // refused for a pattern outside the configuration, while hiding always proceeds.
                if (!this.Designer.IsPartOfConfiguration(this) & value)
                    return;

                // Without auto-propagation only the pattern's own flag changes and its members
                // keep theirs.
                if (!AutoPropagateVisibility)
                {
                    base.Visible = value;
                    return;
                }

                // Members are updated before the pattern's own flag.
                PropagateVisibility(GroupedOccurrences(), value);
                base.Visible = value;
            }
        }

        public override bool VisibleByUser
        {
            get
            {
                return base.VisibleByUser;
            }
            set
            {
                // Same configuration guard as Visible, but here the pattern's flag is set first
                // and the members follow, and this happens whether or not auto-propagation is
                // enabled.
                if (!this.Designer.IsPartOfConfiguration(this) && value)
                    return;
                base.VisibleByUser = value;

                PropagateVisibleByUser(GroupedOccurrences(), value);
            }
        }

        public override BaseOccurrence GetCableUnitRepresentative()
        {
            // A pattern never represents a cable unit.
            return null;
        }

        protected override IEnumerable<BaseOccurrence> GetOccurrencesForHighlight()
        {
            // When the first member is an assembly, the highlight shows the COMPONENT_PART
            // occurrences of every member instead of the members themselves; only the first member
            // is tested, so a mixed member list is treated by its first entry.
            var occs = _organizer.GetSlavedOccs(this, RelationType.SLAVE);
            var firstOcc = occs.FirstOrDefault();
            if (firstOcc is BaseAssemblyOcc)
                return occs.SelectMany(sa => _organizer.GetSlavedOccs(sa, RelationType.COMPONENT_PART));
            return occs.AsEnumerable();
        }
    }

    /// <summary>
    /// Tells the property grid which property on the edited object holds the real value; it stores
    /// only the property name.
    /// </summary>
    public class PropGridUIItem<T>
    {
        public string PropertyName;

        public PropGridUIItem(string propertyName)
        {
            PropertyName = propertyName;
        }

        public T GetValue(object obj)
        {
            // Looks up the named public property on the runtime type of obj and casts its value to
            // T; the property must exist on that type and its value must be castable to T.
            return (T)obj.GetType().GetProperty(PropertyName).GetValue(obj);
        }
    }

    [SerializedClass("pattern_settings")]
    public class PatternSettings : IWithRemovedFields
    {
        /// <summary>
        /// Gives two columns along X and one along Y and Z, X and Y spacing derived from 10 in the
        /// length unit class, zero Z spacing and offset, and the common name separator.
        /// </summary>
        public static PatternSettings CreateDefaultPatternSettings()
        {
            var settings = new PatternSettings();
            FillDefaultPatternSettings(settings);
            return settings;
        }

        /// <summary>
        /// Shared by both settings classes so that PatternSettingsOcc.CreateDefaultPatternSettings
        /// fills the same base defaults; Prefix and StartIndex are not set here.
        /// </summary>
        protected static void FillDefaultPatternSettings(PatternSettings settings)
        {
            var lengthClass = Singleton<UnitClassHolder>.Instance.Classes[UNIT_CLASS.LENGTH];
            // The unit index used for conversion is the length of the unit list; the same index is
            // stored in every ValueHolderLight created below.
            var defaultUnitIndex = Settings.GetUnits().Length;
            var defaultDistance = (float)lengthClass.ValueFromUnit(10d, (UNIT)defaultUnitIndex);
            
            settings.CountX = 2;
            settings.CountY = 1;
            settings.CountZ = 1;

            settings.DistanceX = new ValueHolderLight(defaultDistance, defaultUnitIndex);
            settings.DistanceY = new ValueHolderLight(defaultDistance, defaultUnitIndex);
            settings.DistanceZ = new ValueHolderLight(0, defaultUnitIndex);
            settings.OddRowOffset = new ValueHolderLight(0, defaultUnitIndex);

            settings.Separator = Settings.Common.NameSeparator;
        }
        
        /// <summary>
        /// The short keys below are the persisted names, so renaming a key changes what is written
        /// and read.
        /// </summary>
        [Serialized("dx")]
        public ValueHolderLight DistanceX { get; set; }

        [Serialized("dy")]
        public ValueHolderLight DistanceY { get; set; }

        [Serialized("dz")]
        public ValueHolderLight DistanceZ { get; set; }

        [Serialized("ofs")]
        public ValueHolderLight OddRowOffset { get; set; }

        [Serialized("cx")]
        public int CountX { get; set; }

        [Serialized("cy")]
        public int CountY { get; set; }

        [Serialized("cz")]
        public int CountZ { get; set; }

        [Serialized("sep")]
        public string Separator { get; set; }

        /// <summary> enum enumerate direction</summary>
        [Serialized("ndir")]
        public PatternNamingGenerationDirection NamingDirection { get; set; }

        /// <summary>
        /// Each instance owns its own handler, which records removed fields such as the one
        /// registered by PatternSettingsOcc's constructor.
        /// </summary>
        public IVersionDeserializer RemovedFieldHandler => _fieldHandler;
        private RemovedFieldHandler _fieldHandler = new RemovedFieldHandler();

    }

    [SerializedClass("occ_pattern_settings")]
    public class PatternSettingsOcc : PatternSettings
    {
        /// <summary>
        /// Has no Serialized attribute, so it is not saved with the other settings.
        /// </summary>
        public Vector3 Rotation { get; set; }

        [Serialized("prefix")]
        public string Prefix { get; set; }

        [Serialized("startidx")]
        public int StartIndex { get; set; }

        /// <summary>
        /// Hides the base factory with new so that callers get the derived type with the same base
        /// defaults; Prefix stays null and StartIndex 0.
        /// </summary>
        public static new PatternSettingsOcc CreateDefaultPatternSettings()
        {
            var settings = new PatternSettingsOcc();
            FillDefaultPatternSettings(settings);
            return settings;
        }

        /// <summary>
        /// Registers the removed field linked with its LinkType type on every new instance,
        /// including those made by the factory.
        /// </summary>
        public PatternSettingsOcc() : base()
        {
            this.AddRemovedField("linked", typeof(LinkType));
        }

        /// <summary>
        /// Returns the text before the first ordinal match of the separator. Example: name X1-3
        /// with separator - gives X1. When the separator is absent or found at position 0, the
        /// whole name is returned.
        /// </summary>
        public static string BuildPrefix(string name, string separator)
        {
            int idx = name.IndexOf(separator, StringComparison.Ordinal);
            if (idx <= 0)
                return name;

            return name.Substring(0, idx);
        }

        /// <summary>
        /// Skips the prefix plus one separator and parses the rest as the index. Example: name
        /// X1-3, prefix X1, separator - gives length 3, leaving 3, so the result is 3.
        /// </summary>
        public static int BuildStartIndex(string name, string prefix, string separator)
        {
            int sepStrLen = prefix.Length + separator.Length;

            return GetIndexFromName(name, sepStrLen);
        }

        private static int GetIndexFromName(string name, int prefixLen)
        {
            var parsed = 0;

            // A name that is wholly an integer is taken as the index itself, for example 12 gives
            // 12, before any prefix is skipped.
            if (int.TryParse(name, out parsed))
            {
                return parsed;
            }

            // A name no longer than the prefix and separator leaves nothing to parse, so numbering
            // falls back to 1.
            if (name.Length <= prefixLen)
            {
                return 1;
            }

            // A non-numeric tail, for example X1-A, also falls back to 1.
            if (!int.TryParse(name.Substring(prefixLen), out parsed))
            {
                return 1;
            }

            return parsed;
        }

    }
}
