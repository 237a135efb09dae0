using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Commands.SessionMessaging;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.MultiLanguage;
using QUADATO.Harness.Core.Properties;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings;

namespace QUADATO.Harness.ProjectCore.Occurrences
{
    public abstract class BaseOccurrence : SelfControler<BaseOccurrence>, IOccurrence, IRelationTarget, ICloneable, ISelectableHl<BaseOccurrence>, ISelectable<BaseOccurrence>, ITreeEntityDescriptor<BaseOccurrence>, ITreeEntity<BaseOccurrence>, IIDentifiable, IParentOf<BaseOccurrence>, IChildOf<BaseOccurrence>, INameable, IManagedByObjectLoader, IOccRapidPrototypeable, IPlatformIdentifiable, IIndentifiableByHarnessProDGuid, IWithRemovedFields, IUvcManaged, IUVPOccurrence
    {
        /// <summary>
        /// Returned by CheckVisibilityComplex; the base implementation only ever yields Visible or
        /// NotVisible from _visible, and the other members are left for subclasses.
        /// </summary>
        public enum VisibilityType
        {
            Visible,
            NotVisible,
            NotSpecified,
            /// <summary>Partly visible: some of the occurrence's children are shown, some hidden.</summary>
            Partial
        }

        /// <summary>
        /// Cleared by InternalSnaphotFlush and by Dispose; nothing else in this class reads or
        /// writes it.
        /// </summary>
        [NonSerialized]
        protected object _internalCustomStorage;

        [NonSerialized]
        protected int _libPartHandle;

        /// <summary>
        /// do not use this variable directly, use property ParentOrganizer instead
        /// </summary>
        [NonSerialized]
        protected FlexBaseOrganizer _organizer;

        [NonSerialized]
        protected bool _disposing;

        /// <summary>
        /// Set at the end of Dispose so a second Dispose call does nothing; exposed through the
        /// Disposed property.
        /// </summary>
        [NonSerialized]
        protected bool _disposed;

        /// <summary>
        /// When true, Dispose skips removing this occurrence from the organizer and its value cache
        /// and only drops references.
        /// </summary>
        [NonSerialized]
        public bool __fastDispose;

        /// <summary>
        /// Starts with the Scale bit, but the DisabledActions getter always sets or clears Scale
        /// from DisabledScale, so this initial Scale bit never reaches callers.
        /// </summary>
        [NonSerialized]
        protected OccurrenceActionType _disabledActions = OccurrenceActionType.Scale;

        /// <summary>
        /// Backing field of GraphicLoaded; plain storage with no side effects.
        /// </summary>
        [NonSerialized]
        protected bool _graphicLoaded;

        [NonSerialized]
        internal bool _graphicsAttached;

        /// <summary>
        /// Backing field of IsTreeViewOrganizer, which HasTreeViewOrganizer and
        /// GetTreeviewOrganizers read on this occurrence's masters.
        /// </summary>
        [NonSerialized]
        protected bool _isTreeViewOrganizer;

        /// <summary>
        /// Static switch shared by all occurrences: while false, SetDocumentDirty sends no change
        /// notification to any organizer.
        /// </summary>
        [NonSerialized]
        public static bool ProcessDirty = true;
        /// <summary>
        /// Static switch that gates only PropagateVisibility and PropagateVisibleByUser; the other
        /// propagation helpers run regardless.
        /// </summary>
        [NonSerialized]
        public static bool AutoPropagateVisibility = true;

        /// <summary>
        /// Display strings of the form "Name [unit]", one per distinct name and unit class pair;
        /// filled by UpdateCustomProps and sorted by the Properties setter.
        /// </summary>
        private static readonly List<string> _customPropsNames;
        /// <summary>
        /// Keyed by the property name concatenated with its unit class; it marks which pairs are
        /// already present in _customPropsNames, and the bool value is not read.
        /// </summary>
        private static readonly Dictionary<string, bool> _customPropsNamesDict;

        /// <summary>
        /// look-up table for non-generic way how to get an type instance
        /// </summary>
        private static readonly ILookup<string, Type> __derivedTypes;

        /// <summary>
        /// Computed once in the constructor from the runtime type, so a UvcClass attribute on a
        /// derived class counts; the constructor creates _uvcManager only when this is true.
        /// </summary>
        [NonSerialized]
        private readonly bool _uvcCapable;

        /// <summary>
        /// Backing field of __OriginalRendID; defaults to an empty string.
        /// </summary>
        [NonSerialized]
        private string _originalRendID = "";

        /// <summary>
        /// if set, this ID will be used as parent for graphics in Graphics Hierarchy.
        /// otherwise ID of master is used.
        /// </summary>
        [NonSerialized]
        private string _forcedParentID = "";

        /// <summary>
        /// Together with _libID it forms the GUIDVer used by GetLibEntity, HasLibEntity,
        /// GetAlternativeParts and GetUsedLibObjects.
        /// </summary>
        [Serialized("libver")]
        protected int _libVersion;

        /// <summary>
        /// Backing field of Type; FullPath turns it into text through the LRS "Studio" enum lookup.
        /// </summary>
        [Serialized("type")]
        protected OCC_TYPE _type;
        /// <summary>
        /// Backing field of TreeNodeVisible; defaults to shown.
        /// </summary>
        [NonSerialized]
        protected bool _treeNodeVisible = true;

        /// <summary>
        /// meaning of neverUseLibary is so complicated that it would be better to remove it completely..
        /// but don't know, which additional variables depends on it ...
        /// </summary>
        [Serialized("idpnt")]
        protected bool _independent = true;

        /// <summary>
        /// Electrical option IDs. The ElOptions setter rewrites this list without duplicates, and
        /// UpdateElOptionsIDs replaces it with a pruned copy.
        /// </summary>
        [Serialized("elopt")]
        protected List<string> _elOptions;

        /// <summary>
        /// Library identifier; an empty string together with a version of 0 or less means
        /// GetUsedLibObjects reports no library object.
        /// </summary>
        [Serialized("libid")]
        protected string _libID = "";

        /// <summary>
        /// Custom property list; the Properties setter never stores null here, but Dispose sets it
        /// to null.
        /// </summary>
        [Serialized("props")]
        protected PropertyList _properties;

        /// <summary>
        /// Read directly by CheckVisibilityComplex; the abstract Visible property that subclasses
        /// implement decides how it is written.
        /// </summary>
        [Serialized("visible")]
        protected bool _visible = true;

        /// <summary>
        /// Handles fields found in saved data that this class no longer declares; the constructor
        /// registers four such field names with it.
        /// </summary>
        private readonly RemovedFieldHandler _removedFieldHandler;

        /// <summary>
        /// Backing field for the user's visibility choice; VisibleByUser itself is abstract.
        /// </summary>
        [Serialized("vbu")]
        protected bool _visibleByUser = true;

        /// <summary>
        /// Kept trimmed and non-empty by the Name setter; starts as an empty string.
        /// </summary>
        [Serialized("name")]
        protected string _name = string.Empty;

        /// <summary>
        /// A position in the supplier-type entries of the library entity's PartNames, not a key;
        /// GetSupplier returns an empty PartnameValue when the position is past the end.
        /// </summary>
        [Serialized("supplier")]
        protected int _supplierID;

        /// <summary>
        /// Same position scheme as _supplierID, applied to the manufacturer-type entries.
        /// </summary>
        [Serialized("manufacturer")]
        protected int _manufacturerID;

        /// <summary>
        /// Backing field of InBom; included by default.
        /// </summary>
        [Serialized("inbom")]
        protected bool _inBom = true;

        /// <summary>
        /// When true, each ValueHolder override below that is non-null takes precedence over the
        /// library entity's value in the matching getter.
        /// </summary>
        [Serialized("rp")]
        protected bool _rapidPrototype;

        /// <summary>
        /// Backing field for selectability; the Selectable property is abstract and its subclass
        /// implementation decides how it is used.
        /// </summary>
        [Serialized("selectable")]
        protected bool _selectable = true;

        /// <summary>
        /// Backing field of Highlightable, which OnHighlight and OnDeHighlight test on each related
        /// occurrence.
        /// </summary>
        [Serialized("hlble")]
        protected bool _highlightable = true;

        /// <summary>
        /// Local override read by LeadTime only while _rapidPrototype is set; when it is null the
        /// library value is used.
        /// </summary>
        [Serialized("leat")]
        protected ValueHolder _leadTime;

        /// <summary>
        /// Local override read by Temperature only while _rapidPrototype is set.
        /// </summary>
        [Serialized("temp")]
        protected ValueHolder _temperature;

        /// <summary>
        /// Local override read by MinimumOrderQuantity only while _rapidPrototype is set.
        /// </summary>
        [Serialized("moq")]
        protected ValueHolder _minimumOrderQuantity;

        /// <summary>
        /// Local override read by WeightPerItem only while _rapidPrototype is set; without it the
        /// library weight counts only for countable entities.
        /// </summary>
        [Serialized("wpi")]
        protected ValueHolder _weightPerItem;

        /// <summary>
        /// Local override read by WeightPerUnit only while _rapidPrototype is set; without it the
        /// library weight counts only for non-countable entities.
        /// </summary>
        [Serialized("wpu")]
        protected ValueHolder _weightPerUnit;

        /// <summary>
        /// Local override read by CostPerItem only while _rapidPrototype is set.
        /// </summary>
        [Serialized("cpi")]
        protected ValueHolder _costPerItem;

        /// <summary>
        /// Local override read by CostPerUnit only while _rapidPrototype is set.
        /// </summary>
        [Serialized("cpu")]
        protected ValueHolder _costPerUnit;

        /// <summary>
        /// Local override read by ManufacturingColor only while _rapidPrototype is set.
        /// </summary>
        [Serialized("mco")]
        protected ValueHolder _manufacturingColor;

        /// <summary>
        /// Created by the constructor only for UVC-capable types; EvaluateUVP checks both
        /// UvcCapable and null before using it.
        /// </summary>
        [Serialized("uvc")]
        protected UvcManager _uvcManager;

        /// <summary>
        /// The FullDt setter skips unchanged values, so assigning the same string raises no dirty
        /// notification.
        /// </summary>
        [Serialized("p8dt")]
        protected string _fullDt = string.Empty;

        [Serialized("p8DisplayedDt")]
        protected string _displayedDt = string.Empty;

        /// <summary>
        /// Set to MultiLangString.Empty by the constructor, so it is not null after construction.
        /// </summary>
        [Serialized("p8FunctionText")]
        protected MultiLangString _functionText;

        /// <summary>
        /// Default object ID; CopyP8Properties rebuilds this same default when the source has none,
        /// and a P8ObjectId of -1 makes GetNameWithoutStructure return Name unchanged.
        /// </summary>
        [Serialized("p8objid2")]
        protected FullObjectId _fullObjectId = new FullObjectId(17, -1);

        /// <summary>
        /// Read through GetP8Exportable; written through SetP8Exportable, which first pushes the
        /// value to synchronizable slaves.
        /// </summary>
        [Serialized("p8exable")]
        protected bool _p8Exportable;

        /// <summary>
        /// Serialized, but the base Exportable3D property neither reads nor writes it.
        /// </summary>
        [Serialized("exportable3D")]
        protected bool _exportable3D = true;

        /// <summary>
        /// Defaults to -1; P8RowIndex reads and writes it with no checks.
        /// </summary>
        [Serialized("p8RowIndex")]
        protected int _p8RowIndex = -1;

        /// <summary>
        /// Defaults to -1; P8QuantityIndex reads and writes it with no checks.
        /// </summary>
        [Serialized("p8QuantityIndex")]
        protected int _p8QuantityIndex = -1;

        /// <summary>
        /// Constructor chain shared by both constructors: it creates the collections, decides UVC
        /// capability from the runtime type, and registers handlers for retired serialized fields.
        /// </summary>
        protected BaseOccurrence()
        {
            _elOptions = new List<string>();
            _properties = new PropertyList();
            // GetType() returns the most derived type, so the attribute lookup sees the concrete
            // subclass even though this runs in the base constructor.
            _uvcCapable = UvcClassAttribute.GetUvcClassAttribute(GetType()) != null;

            if (_uvcCapable)
            {
                _uvcManager = new UvcManager(this);
            }

            // Goes through the FunctionText setter; _organizer is still null here, so the
            // SetDocumentDirty and rename calls inside it do nothing.
            FunctionText = MultiLangString.Empty;

            // The handler must exist before the AddRemovedField calls below, which register
            // retired fields on it.
            _removedFieldHandler = new RemovedFieldHandler();
            // An old string "p8id" field is turned into a FullObjectId; an old "p8objid" field
            // already holds a FullObjectId and is assigned as is. The two int fields are
            // registered without a setter.
            this.AddRemovedField("p8id", typeof(string), value => _fullObjectId = new FullObjectId((string)value));
            this.AddRemovedField("p8artidx", typeof(int));
            this.AddRemovedField("p8gen", typeof(int));
            this.AddRemovedField("p8objid", typeof(FullObjectId), value => _fullObjectId = (FullObjectId)value);
        }

        /// <summary>
        /// this() runs first, so the organizer is still unset during base initialisation and is
        /// stored only afterwards.
        /// </summary>
        protected BaseOccurrence(FlexBaseOrganizer organizer) : this()
        {
            _organizer = organizer;
        }

        /// <summary>
        /// Runs once per process. The lookup is keyed by simple type name, so derived types in
        /// different namespaces with the same name share a key.
        /// </summary>
        static BaseOccurrence()
        {
            _customPropsNames = new List<string>();
            _customPropsNamesDict = new Dictionary<string, bool>();
            __derivedTypes = typeof(BaseOccurrence).GetDerivedHarnessTypes().ToLookup(t => t.Name, t => t);
        }

        /// <summary>
        /// For a missing name the ILookup indexer gives an empty sequence, so the result is null;
        /// when several types share the name, the first one found is returned.
        /// </summary>
        public static Type GetTypeByName(string t)
        {
            return __derivedTypes[t].FirstOrDefault();
        }

        /// <summary>
        /// Returns the live shared list, not a copy, so callers see later additions and the sort
        /// done by the Properties setter.
        /// </summary>
        public static List<string> CustomPropsNames
        {
            get { return _customPropsNames; }
        }

        /// <summary>
        /// Appends a display string for each name and unit class pair not seen before; repeats,
        /// whether in this list or from earlier calls, are skipped. The list is not sorted here.
        /// </summary>
        internal static void UpdateCustomProps(PropertyList pl)
        {
            foreach (Property p in pl)
            {
                if (!_customPropsNamesDict.ContainsKey(p.PropDef.Name + p.PropDef.Unit_Class))
                {
                    // The formatted string is built before the key is added, so a failure in the
                    // LRS lookup leaves both collections unchanged for this property.
                    string v = FormatCustomProp(p.PropDef);

                    _customPropsNamesDict.Add(p.PropDef.Name + p.PropDef.Unit_Class, true);
                    _customPropsNames.Add(v);
                }
            }
        }

        /// <summary>
        /// Appends the unit class, translated through the LRS "Library" enum, in brackets: a
        /// property "Length" whose unit class translates to some label U becomes "Length [U]".
        /// </summary>
        private static string FormatCustomProp(PropDef pd)
        {
            return pd.Name + " [" + Singleton<LRS>.Instance.GetEnum("Library", pd.Unit_Class) + "]";
        }

        /// <summary>
        /// Builds an OccurrenceInput with name, type name and ID. For an occurrence that is not
        /// independent it also attaches a parent input, built by applying this same conversion to a
        /// master.
        /// </summary>
        public static implicit operator OccurrenceInput(BaseOccurrence occ)
        {
            var input = new OccurrenceInput(occ.Name, occ.GetType().Name) { ID = occ.ID };

            if (occ.Independent)
            {
                return input;
            }

            // Harness and complex-entity masters are grouping relations, so they are excluded when
            // choosing the parent.
            var masters = occ.ParentOrganizer.GetMasterOccs(occ).
                WhereNotIsType(typeof(OccHarness)).
                WhereNotIsType(typeof(OccComplexEntity)).
                ToList();

            // Prefers an independent master and otherwise takes any remaining master. Because the
            // cast below applies this operator again, the parent chain keeps climbing until it
            // reaches an independent occurrence or one with no eligible master.
            var parent = masters.FirstOrDefault(o => o.Independent) ?? masters.FirstOrDefault();

            if (parent != null)
            {
                input.Parent = (OccurrenceInput)parent;
            }

            return input;
        }

        public abstract object Clone();

        public abstract OccurrenceActionType GetDefaultDisabledActions();

        #region Method FindOccurrences

        /// <summary>
        /// Return occurrences with specific ids.
        /// </summary>
        /// <typeparam name="Tocc"></typeparam>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static List<Tocc> FindOccurrences<Tocc>(IEnumerable<String> ids) where Tocc : BaseOccurrence
        {
            // Looks up each ID with FindInstance and keeps only hits of type Tocc. Missing IDs are
            // skipped, duplicate IDs give duplicate entries, and the result follows the order of
            // ids.
            List<Tocc> r = new List<Tocc>();
            Tocc occi = null;

            foreach (String id in ids)
            {
                occi = FindInstance(id) as Tocc;

                if (occi != null) r.Add(occi);
            }

            return r;
        }

        #endregion Method FindOccurrences

        /// <summary>
        /// Method registers occurrence in global dictionary. If there is already existing occurrence with given ID and flag overwrite is set, existing occurrence is overridden.
        /// </summary>
        /// <param name="occ"></param>
        /// <param name="overwrite"></param>
        public static void RegisterOccurrence(BaseOccurrence occ, bool overwrite, string oldID = null)
        {
            // oldID lets a caller re-register after an ID change: with oldID "A" and occ.ID "B", a
            // registration under "A" is removed when overwrite is set, and the occurrence is then
            // registered under "B".
            if (string.IsNullOrEmpty(oldID))
            {
                oldID = occ.ID;
            }

            // The non-short-circuit & still calls IsRegistered when overwrite is false; only the
            // combination of a registered old ID and overwrite unregisters it.
            if (IsRegistered(oldID) & overwrite) Unregister(oldID, null);

            Register(occ.ID, occ);
        }

        #region GetAllConstrainedSlaves

        /// <summary>
        /// Walks the constraint graph recursively from the master and collects every occurrence of
        /// type T reached, keyed by ID. The master itself is removed at the end because a cycle of
        /// constraints can add it back.
        /// </summary>
        public static IEnumerable<T> GetAllConstrainedSlaves<C, T>(BaseOccurrence masterOccurrence)
            where C : BaseOccConstraint where T : BaseOccurrence
        {
            var cList = new Dictionary<String, T>();
            GetConstrainedSlaves<C, T>(masterOccurrence, cList, true);
            cList.Remove(masterOccurrence.ID);
            return cList.Values;
        }

        #endregion GetAllConstrainedSlaves

        #region GetConstrainedImediateSlaves

        /// <summary>
        /// Same search without recursion, so only occurrences one constraint away are returned; the
        /// master is dropped if a constraint leads back to it.
        /// </summary>
        public static IEnumerable<T> GetConstrainedImediateSlaves<C, T>(BaseOccurrence masterOccurrence) where C : BaseOccConstraint where T : BaseOccurrence
        {
            Dictionary<String, T> cList = new Dictionary<string, T>();
            GetConstrainedSlaves<C, T>(masterOccurrence, cList, false);

            if (cList.ContainsKey(masterOccurrence.ID))
                cList.Remove(masterOccurrence.ID);

            return cList.Values;
        }

        #endregion GetConstrainedImediateSlaves

        #region GetConstrainedImediateMasters

        /// <summary>
        /// Mirror of GetConstrainedImediateSlaves in the master direction: occurrences that
        /// constrain slaveOccurrence, one level deep.
        /// </summary>
        public static IEnumerable<T> GetConstrainedImediateMasters<C, T>(BaseOccurrence slaveOccurrence) where C : BaseOccConstraint where T : BaseOccurrence
        {
            Dictionary<String, T> cList = new Dictionary<string, T>();
            GetConstrainedMasters<C, T>(slaveOccurrence, cList, false);

            if (cList.ContainsKey(slaveOccurrence.ID))
                cList.Remove(slaveOccurrence.ID);

            return cList.Values;
        }

        #endregion GetConstrainedImediateMasters

        #region GetOccOccConstrains

        /// <summary>
        /// Constraint objects that masterOccurrence holds on its master side (order 2) and
        /// slaveOccurrence holds on its slave side (order 1); Intersect keeps those that both hold,
        /// compared by default equality.
        /// </summary>
        public static IEnumerable<C> GetOccOccConstrains<C>(BaseOccurrence masterOccurrence,
            BaseOccurrence slaveOccurrence) where C : BaseOccConstraint
        {
            IEnumerable<C> masterConstrains = GetConstraints<C>(masterOccurrence, 2);
            IEnumerable<C> slaveConstrains = GetConstraints<C>(slaveOccurrence, 1);

            return masterConstrains.Intersect(slaveConstrains);
        }

        #endregion GetOccOccConstrains

        /// <summary>
        /// Fixes the search direction to masters (2) for GetConstrainedOccurrences.
        /// </summary>
        private static void GetConstrainedMasters<C, T>(BaseOccurrence slave, Dictionary<string, T> cList,
            bool recursive = true) where C : BaseOccConstraint where T : BaseOccurrence
        {
            GetConstrainedOccurrences<C, T>(slave, 2, cList, recursive);
        }

        /// <summary>
        /// Fixes the search direction to slaves (1) for GetConstrainedOccurrences.
        /// </summary>
        private static void GetConstrainedSlaves<C, T>(BaseOccurrence parent, Dictionary<string, T> cList,
            bool recursive = true) where C : BaseOccConstraint where T : BaseOccurrence
        {
            GetConstrainedOccurrences<C, T>(parent, 1, cList, recursive);
        }

        /// <summary>
        /// Shared search. toDirection is the side to return, and the relations scanned on the
        /// starting side carry the opposite order. The dictionary cList is both the result and the
        /// set of visited IDs, which stops cycles.
        /// </summary>
        private static void GetConstrainedOccurrences<C, T>(BaseOccurrence parent, int toDirection,
         Dictionary<string, T> cList, bool recursive)
         where C : BaseOccConstraint
         where T : BaseOccurrence
        {
            Func<C, T> getter;
            int firstLevelDirection;

            // Finding slaves means scanning the starting occurrence's order 2 (master-side)
            // constraints and reading each constraint's slave; finding masters reads order 1
            // constraints and their master.
            if (toDirection == 1) // need to find slaves
            {
                getter = c => c.ConstraintSlave as T;
                firstLevelDirection = 2;
            }
            else
            {
                getter = c => c.ConstraintMaster as T;
                firstLevelDirection = 1;
            }

            // Every member of the logical group (only the occurrence itself unless overridden)
            // contributes its constraints. Ends that are not of type T become null through "as T"
            // and are dropped, and Distinct removes repeats.
            var occurrences = (from masterOcc in parent.GetLogicalGroup() from constrain in GetConstraints<C>(masterOcc, firstLevelDirection) select getter(constrain)).
                Where(o => o != null).Distinct();

            // Where is lazy, so the ContainsKey test runs as each item is reached, after earlier
            // recursive calls may already have added it; this prevents a duplicate-key Add.
            occurrences.
                Where(o => !cList.ContainsKey(o.ID)).
                ForEach(occurrence =>
                {
                    cList.Add(occurrence.ID, occurrence);

                    if (recursive)
                        GetConstrainedSlaves<C, T>(occurrence, cList, true);
                });
        }

        /// <summary>
        /// Constraint objects reached through this occurrence's slave relations of type Constraint
        /// whose Order matches constraintDirection, keeping only those of type C. It dereferences
        /// ParentOrganizer, so the occurrence needs an organizer.
        /// </summary>
        private static IEnumerable<C> GetConstraints<C>(BaseOccurrence occ, int constraintDirection) where C : BaseOccConstraint
        {
            return occ.ParentOrganizer.
              GetSlaveRelationsOccEnumerable(occ).
              Where(r => r.Type == RelationType.Constraint && r.Order == constraintDirection).    // all Constraint relations
              Select(r => r.GetObject()).   // gets an object of relations
              OfType<C>();  // only BaseOccConstraint
        }

        /// <summary>
        /// Due to problems when faster dispose is requested, it's better to clear all references to avoid memory problems
        /// </summary>
        public override void Dispose()
        {
            // Guard so that repeated Dispose calls do nothing after the first completes.
            if (!_disposed)
            {
                // GC starts with highest level assemblies (MISC);
                // also OccAssembly is disposed before this point (from FlexBaseDesigner.Dispose)
                if (!__fastDispose && _organizer != null)
                {
                    // Unregisters from the organizer and removes this occurrence's entries from
                    // the shared value cache, so Cache_TryGetValueAs data does not outlive the
                    // occurrence.
                    _organizer.RemoveOccurrence(this);

                    _organizer.ValueCache.RemoveOwnersData(this);
                }

                // References are dropped even in fast dispose; after this, ParentOrganizer is null
                // and members that dereference _organizer will throw.
                _internalCustomStorage = null;
                _elOptions = null;
                _properties = null;
                _organizer = null;

                // base.Dispose runs before _disposed is set and before _fullObjectId is cleared,
                // so code reached from the base still sees the object ID.
                base.Dispose();
                _disposed = true;
                _fullObjectId = null;
            }
        }
        #region ToString

        /// <summary>
        /// Diagnostic text, for example ID "42", name "Plug" and type T give "[42] 'Plug' T".
        /// </summary>
        public override string ToString()
        {
            return String.Format("[{0}] '{1}' {2}", ID, Name, GetType().Name);
        }

        #endregion ToString

        /// <summary>
        /// With an organizer, the ID change is handed to ChangeOccurrenceID with this occurrence
        /// and the new ID, rather than changed locally through the base.
        /// </summary>
        public override void ChangeID(String newID)
        {
            if (ParentOrganizer == null)
            {
                base.ChangeID(newID);
            }
            else
            {
                ParentOrganizer.ChangeOccurrenceID(this, newID);
            }
        }

        #region ShowProperty

        /// <summary>
        /// Decides per property name whether the property grid shows it; names not listed here fall
        /// through to the base class.
        /// </summary>
        public override bool ShowProperty(string name)
        {
            switch (name)
            {
                case "FullDt":
                    return !string.IsNullOrWhiteSpace(FullDt);

                case "DisplayedDt":
                    return !string.IsNullOrWhiteSpace(DisplayedDt);

                case "FunctionText":
                    return !String.IsNullOrWhiteSpace(FunctionText?.GetCurrent());

                case "P8Exportable":
                    // Rapid prototypes never show the export flag. Otherwise it is shown only for
                    // platform-synchronizable occurrences that are either outside an assembly or
                    // are accessories.
                    if (RapidPrototype)
                    {
                        return false;
                    }

                    return this is IPlatformSynchronizable && (!IsAssemblySubpart() || this is IOccAccessory);

                case "ConstraintsRelationList":
                    // Shown when the occurrence owns a constraint or any member of its constraint
                    // group is anchored.
                    return HasContraint() || IsPartOfAnchoringChain();

                case "PG_CableUnit":
                    return (ParentOrganizer is FlexDesigner) && OccCableUnit.ShouldHaveCUrelation(this);

                case "DBG_GuidVer":
                    // Needs the RedPillMod switch or the UI-test setting, and a non-empty GuidVer
                    // text.
                    return (RedPillMod.IsActive || QUADATO.Harness.Core.Settings.Settings.Common.UITest) && !string.IsNullOrWhiteSpace(DBG_GuidVer);

                case "DBG_ComplexEntities":
                    return RedPillMod.IsActive && GetComplexEntities().Any();

                case "PG_AttachedDocuments":
                    return this.HasAttachedDocuments();

                case "LibraryVariant":
                    return IsVariant;

            }

            return base.ShowProperty(name);
        }

        /// <summary>
        /// True inside an assembly or when anchored; it calls _organizer without a null check, so
        /// it needs an organizer.
        /// </summary>
        protected bool ShouldShowPropertyPositionReadOnly()
        {
            return _organizer.GetMasterOccsFirstIs<BaseAssemblyOcc>(this) != null || Anchored;
        }

        #endregion ShowProperty

        #region UvcCapable

        /// <summary>
        /// Fixed at construction from the class attribute; it does not change afterwards.
        /// </summary>
        public bool UvcCapable
        {
            get { return _uvcCapable; }
        }

        #endregion

        /// <summary>
        /// Treats value as a position in the supplier entries: with two suppliers, value 1 returns
        /// the second and value 2 returns an empty PartnameValue.
        /// </summary>
        protected PartnameValue GetSupplier(int value)
        {
            List<PartnameValue> pVal = GetPartProvider(PartnameType.Supplier);

            if (pVal.Count > value)
                return pVal[value];

            return new PartnameValue();
        }

        /// <summary>
        /// Same positional lookup as GetSupplier, over the manufacturer entries.
        /// </summary>
        protected PartnameValue GetManufacturer(int value)
        {
            List<PartnameValue> pVal = GetPartProvider(PartnameType.Manufacturer);

            if (pVal.Count > value)
                return pVal[value];

            return new PartnameValue();
        }

        #region Propagation helpers

        /// <summary>
        /// Uses each target's ElOptions setter, so every target marks the document dirty and
        /// removes duplicate IDs itself.
        /// </summary>
        protected void PropagateElOptions(IEnumerable<BaseOccurrence> occurrences, ExchElOptions elOpts)
        {
            foreach (BaseOccurrence i in occurrences)
                i.ElOptions = elOpts;
        }

        /// <summary>
        /// Sets Visible on each target only while the static AutoPropagateVisibility switch is on;
        /// otherwise the call does nothing.
        /// </summary>
        protected void PropagateVisibility(IEnumerable<BaseOccurrence> occurrences, bool visibile)
        {
            if (AutoPropagateVisibility)
            {
                foreach (BaseOccurrence i in occurrences)
                    i.Visible = visibile;
            }
        }

        /// <summary>
        /// Same switch as PropagateVisibility, applied to VisibleByUser.
        /// </summary>
        protected void PropagateVisibleByUser(IEnumerable<BaseOccurrence> occurrences, bool visibile)
        {
            if (AutoPropagateVisibility)
            {
                foreach (BaseOccurrence i in occurrences)
                    i.VisibleByUser = visibile;
            }
        }

        /// <summary>
        /// Not gated by AutoPropagateVisibility; every target's Selectable is set.
        /// </summary>
        protected void PropagateSelectability(IEnumerable<BaseOccurrence> occurrences, bool selectable)
        {
            foreach (BaseOccurrence i in occurrences)
                i.Selectable = selectable;
        }

        /// <summary>
        /// Not gated by any switch; every target's Highlightable is set.
        /// </summary>
        protected void PropagateHighlightability(IEnumerable<BaseOccurrence> occurrences, bool highlightable)
        {
            foreach (BaseOccurrence i in occurrences)
            {
                i.Highlightable = highlightable;
            }
        }

        #endregion Propagation helpers

        /// <summary>
        /// The occurrence whose masters GetMasterAssembly searches for an assembly; subclasses
        /// override it to redirect that search.
        /// </summary>
        public virtual BaseOccurrence GetAssemblyRepresentative()
        {
            return this;
        }

        /// <summary>
        /// True unless a master assembly exists with ExpandPartNr turned off; occurrences outside
        /// any assembly always pass.
        /// </summary>
        protected bool CheckExpandedPartNr()
        {
            var fa = GetMasterAssembly();

            if (fa != null)
            {
                if (!fa.ExpandPartNr)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Slaves that are BaseEncapsulatedOcc and report IsLinked; empty without an organizer.
        /// LinkedEntries builds on this list.
        /// </summary>
        protected List<BaseOccurrence> GetLinkedParts()
        {
            List<BaseOccurrence> lp = new List<BaseOccurrence>();

            if (_organizer != null)
            {
                lp.AddRange(_organizer.GetSlavedOccsIs<BaseEncapsulatedOcc, BaseEncapsulatedOcc>(this).
                    Where(link => link.IsLinked));   // consider links only
            }

            return lp;
        }

        /// <summary>
        /// Values are stored per occurrence in the organizer's ValueCache. Without an organizer the
        /// lookup fails and returns default(T).
        /// </summary>
        protected bool Cache_TryGetValueAs<T>(string key, out T value)
        {
            if (_organizer != null)
            {
                return _organizer.ValueCache.TryGetValueAs(this, key, out value);
            }

            value = default(T);
            return false;
        }

        /// <summary>
        /// Without an organizer the value is dropped silently, so a following Cache_TryGetValueAs
        /// still misses.
        /// </summary>
        protected void Cache_Put(string key, object value)
        {
            if (_organizer != null)
            {
                _organizer.ValueCache.SetValue(this, key, value);
            }
        }

        /// <summary>
        /// Tells the organizer about the new name only if it has this occurrence registered;
        /// unregistered or detached occurrences are skipped.
        /// </summary>
        protected virtual void AfterRename()
        {
            if (_organizer != null && _organizer.IsOccRegistered(this))
            {
                _organizer.RenameOccurrence(this);
            }
        }

        #region ResetOccTreeViewName

        /// <summary>
        /// The hook that many setters call after a change that can alter the displayed name; in the
        /// base it is the same as AfterRename.
        /// </summary>
        public virtual void ResetTreeViewName()
        {
            AfterRename();
        }

        #endregion ResetOccTreeViewName

        /// <summary>
        /// Depth-first and post-order: every descendant comes before the child it hangs under. For
        /// A → B → C, A yields C, then B.
        /// </summary>
        public IEnumerable<BaseOccurrence> GetAllChildrenOccurrences()
        {
            if (Children.IsNullOrEmpty()) yield break;

            foreach (var child in Children)
            {
                var children = child.GetAllChildrenOccurrences();
                foreach (var i in children)
                {
                    yield return i;
                }

                yield return child;
            }
        }

        /// <summary>
        /// Does nothing when the occurrence has no organizer.
        /// </summary>
        public void ReloadInTreeView(bool updateTreeview)
        {
            if (_organizer != null)
                _organizer.ReloadOccInTreeview(this, updateTreeview);
        }

        /// <summary>
        /// Raises the organizer's data-modified event with this occurrence, unless the static
        /// ProcessDirty switch is off or there is no organizer.
        /// </summary>
        public void SetDocumentDirty()
        {
            if (ProcessDirty && _organizer != null)
                _organizer.OnDataModified(new DocChangedEventArg(this));
        }

        /// <summary>
        /// Library links of this occurrence's entity that are actually used by linked parts. A link
        /// is yielded once for each linked part sharing its GuidVer, so two linked parts with the
        /// same GuidVer yield every matching link twice.
        /// </summary>
        public IEnumerable<GUIDVerLinkEntry> LinkedEntries
        {
            get
            {
                LibEntLinkHolder contLE = GetLibEntity();

                if (contLE == null)
                    yield break;

                // Groups the GuidVers of the linked parts so that each key maps to its repeats;
                // the count per key drives the repetition below.
                var usedLParts = GetLinkedParts().OfType<ILibraryPart>()
                                   .Select(lOcc => lOcc.GetLibEntity())
                                   .Select(le => le.GuidVer)
                                   .ToLookup(gv => gv, gv => gv)
                                   .ToDictionary();

                // check if such link is used in this occurrence and return it
                // there can be more than one same link
                foreach (var gvle in contLE.Links.GetLinksFlattened().Where(gvle => usedLParts.ContainsKey(gvle.GuidVer)))
                    for (var i = 0; i < usedLParts[gvle.GuidVer].Count; i++)
                        yield return gvle;
            }
        }

        /// <summary>
        /// Library-defined linked parts as GUIDVers. A countable entity is added Count_Unit times
        /// (a Count_Unit of 3 gives three entries), a non-countable one once, and links whose
        /// entity is not in the pool are skipped.
        /// </summary>
        public virtual List<GUIDVer> GetLibraryLinkedPartsGUIDVer()
        {
            List<GUIDVer> gvList = new List<GUIDVer>();
            LibEntLinkHolder leLH = GetLibEntity();

            if (leLH == null) return gvList;

            foreach (var ge in OccFactory.FilterLinkedParts(leLH.Links.GetLinksFlattened()))
            {
                var le = LibraryPool.GetEntity(ge.GUID, ge.Version);
                if (le != null)
                {
                    if (le.IsCountable())
                    {
                        for (int i = 0; i < Convert.ToInt32(ge.Count_Unit); i++)
                        {
                            gvList.Add(ge.GuidVer);
                        }
                    }
                    else
                    {
                        gvList.Add(ge.GuidVer);
                    }
                }
            }

            return gvList;
        }

        /// <summary>
        /// Provides a list of occurrences that are attached to current occurrence.
        /// </summary>
        /// <returns>List of occurrences</returns>
        public List<BaseOccurrence> GetAttachedParts()
        {
            // Slaves through Attachment relations only; it dereferences ParentOrganizer without a
            // null check.
            return ParentOrganizer.GetSlavedOccs(this, RelationType.Attachment).ToList();
        }

        /// <summary>
        /// The occurrences that count as one unit in constraint searches; GetConstrainedOccurrences
        /// collects constraints from every member.
        /// </summary>
        public virtual IEnumerable<BaseOccurrence> GetLogicalGroup()
        {
            return new List<BaseOccurrence>() { this };
        }

        /// <summary>
        /// Default set that should not be paired with this occurrence in a constraint: only itself.
        /// </summary>
        public virtual IEnumerable<BaseOccurrence> GetDisallowedConstraintPartners()
        {
            return new List<BaseOccurrence>() { this };
        }

        /// <summary>
        /// Scans the master list with == and stops at the first match; it needs an organizer.
        /// </summary>
        public bool HasMaster(BaseOccurrence occ)
        {
            foreach (BaseOccurrence i in _organizer.GetMasterOccs(this))
            {
                if (i == occ)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same scan as HasMaster over the slave list.
        /// </summary>
        public bool HasSlave(BaseOccurrence occ)
        {
            foreach (BaseOccurrence i in _organizer.GetSlavedOccs(this))
            {
                if (i == occ)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True if any master is marked as a tree-view organizer and its Type equals this
        /// occurrence's TreeViewType.
        /// </summary>
        public bool HasTreeViewOrganizer()
        {
            if (ParentOrganizer == null) return false;

            return
                ParentOrganizer.GetMasterOccs(this).
                Where(m => m.IsTreeViewOrganizer && m.Type == TreeViewType).
                Any();
        }

        /// <summary>
        /// Unlike HasTreeViewOrganizer, this compares the master's TreeViewType rather than its
        /// Type; it returns an empty sequence without an organizer.
        /// </summary>
        public IEnumerable<BaseOccurrence> GetTreeviewOrganizers()
        {
            if (ParentOrganizer == null)
                return Enumerable.Empty<BaseOccurrence>();

            return
                ParentOrganizer.GetMasterOccs(this).
                Where(m => m.IsTreeViewOrganizer && m.TreeViewType == TreeViewType);
        }

        public virtual string LibID
        {
            get { return _libID; }
            set { _libID = value; }
        }

        /// <summary>
        /// Gives direct access to the stored list; changes through it bypass SetDocumentDirty.
        /// </summary>
        public virtual List<string> ElOptionsIDs
        {
            get { return _elOptions; }
            set { _elOptions = value; }
        }

        [ApiProperty(ApiName = "ElectricalOptions",
            DataRequest = ApiDataReaderRequest.Occurrence,
            PropertyType = "IList<ElectricalOption>",
            IsReadOnly = false,
            Style = PropertyStyle.Default,
            ApiClassNames = new[] {
            "BaseWsAssembly",
            "BaseWsAccessoryOccurrence",
            "BaseWsCableTie",
            "BaseWsLabel",
            "BaseWsLeadingPart",
            "BaseWsSurfaceProtection",
            "OccWsAuxiliaryPin",
            "BaseWsConnectableObject",
            "BaseWsCable",
            "OccWsBundle",
            "BaseWsSpecialComponent",
            "OccWsCavityPlug",
            "OccWsCavitySeal",
            "OccWsImage",
            "OccWsLoop",
            "OccWsMultipleSeal",
            "OccWsRibbonCable",
            "OccWsPart",
            "OccWsTwist",
            "OccWsWire",
            "OccWsWireTerminal",
            "BaseWdAccessoryOccurrence",
            "BaseWdCableTie",
            "BaseWdLabel",
            "BaseWdAssembly",
            "BaseWdConnectableObject",
            "BaseWdLeadingPart",
            "BaseWdSpecialComponent",
            "BaseWdSurfaceProtection",
            "OccWdAuxiliaryPin",
            "BaseWdCable",
            "OccWdBundle",
            "OccWdCavityPlug",
            "OccWdCavitySeal",
            "OccWdDrawing",
            "OccWdImage",
            "OccWdLoop",
            "OccWdMultipleSeal",
            "OccWdPart",
            "OccWdRibbonCable",
            "OccWdTwist",
            "OccWdWire",
            "OccWdWireTerminal",
            "OccWdUserDefinedAccessory",
            "OccWsUserDefinedAccessory",
            "OccWsRapidRibbonCable",
            "OccWdRapidRibbonCable",
            "OccWsRapidWire",
            "OccWdRapidWire"        
        },
            DocumentationPath = "docs/members[@name='Properties']/ElectricalOptions/*",
            DocumentationFile = "../../Documentation/docsOccProperties.xml")]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptions", Name = "pgnElOptions", Description = "pgdElOptions", Category = "pgcAdvanced")]
        public virtual ExchElOptions ElOptions
        {
            // Each read wraps the current ID list in a new ExchElOptions bound to this occurrence.
            get { return new ExchElOptions(ElOptionsIDs, this); }

            set
            {
                // Marks the document dirty before the list changes, then rebuilds the list from
                // value, keeping the first copy of each ID.
                SetDocumentDirty();
                ElOptionsIDs.Clear();

                foreach (string i in value.ElOptionsIds)
                {
                    if (!ElOptionsIDs.Contains(i))
                        ElOptionsIDs.Add(i);
                }
            }
        }

        /// <summary>
        /// Removes IDs that are not in elConfigIDs. For ["a","b"] and {"a"} the list becomes ["a"]
        /// and true is returned. A null or empty list, or nothing removed, returns false. No dirty
        /// notification is sent.
        /// </summary>
        public bool UpdateElOptionsIDs(HashSet<string> elConfigIDs)
        {
            if (_elOptions == null || _elOptions.Count == 0) return false;

            var newElops = new List<string>();
            var update = false;

            foreach (var oldElop in _elOptions)
            {
                if (elConfigIDs.Contains(oldElop))
                {
                    newElops.Add(oldElop);
                }
                else
                {
                    update = true;
                }
            }
            if (update) _elOptions = newElops;
            return update;
        }

        /// <summary>
        /// Graphics hooks; the base class does nothing, and graphical subclasses override them.
        /// </summary>
        public virtual void DetachGraphics()
        {
        }

        public virtual void AttachGraphics(IRenderable parent = null)
        {
        }

        public virtual void ReAttachGraphics(IRenderable parent = null)
        {
        }

        public virtual void AddRenderable(IRenderable br)
        {
        }

        /// <summary>
        /// Occurrences that take part in a transformation of this one; none in the base.
        /// </summary>
        public virtual List<BaseOccurrence> GetTransformationRelatedObjects()
        {
            return new List<BaseOccurrence>();
        }

        /// <summary>
        /// The occurrences that a deletion of this one stands for; in the base it is only the
        /// occurrence itself.
        /// </summary>
        public virtual List<BaseOccurrence> GetDeletionVicariousOccs()
        {
            return new List<BaseOccurrence>() { this };
        }

        /// <summary>
        /// Null when there is no organizer (and so no library pool); otherwise the pool lookup by
        /// _libID and _libVersion.
        /// </summary>
        public virtual LibEntity GetLibEntity()
        {
            return LibraryPool?.GetEntity(_libID, _libVersion, true, false);
        }

        /// <summary>
        /// Checks only that the ID and version form a valid GUIDVer; it does not ask the pool
        /// whether the entity exists.
        /// </summary>
        public virtual bool HasLibEntity()
        {
            return new GUIDVer(_libID, _libVersion).isValid();
        }

        /// <summary>
        /// Base decision from _visible alone; subclasses with children can report Partial or
        /// NotSpecified.
        /// </summary>
        public virtual VisibilityType CheckVisibilityComplex()
        {
            return _visible ? VisibilityType.Visible : VisibilityType.NotVisible;
        }

        public virtual bool CanDelete
        {
            get { return true; }
        }

        /// <summary>
        /// Finds the occurrences that a deletion of this one would remove. It runs the organizer's
        /// Deleted action inside a temporary command session, collects the resulting commands, and
        /// then sets back to valid any relation that this pass made invalid.
        /// </summary>
        public BaseOccurrence[] FakeDelete()
        {
            // Snapshot of relations that were already invalid, so that only relations invalidated
            // by this pass are restored afterwards.
            var invalidBefore = new HashSet<IRelation>(FakeDelete_GetInvalidRelations().SelectMany(t => t.Item2));

            // The session is begun, ended and disposed around the single Invoke call. ToList
            // forces the commands to be produced while the session is open.
            CmdSessionManager.Instance.BeginSession(this);
            var commands = _organizer.InvokeRelatedObjectsOcc(this, ID, RelationAction.Deleted, null, false).ToList();
            CmdSessionManager.Instance.EndSession();
            CmdSessionManager.Instance.DisposeSession(this);

            FakeDelete_GetInvalidRelations().
                SelectMany(t => t.Item2).
                Where(r => !invalidBefore.Contains(r)).
                ForEach(r => r.IsValid = true);

            // Gathers single-delete items and the lists carried by multiple-delete commands into
            // one array.
            return commands.
                Where(dc => dc.Command == DynamicCommands.CmdDeleteOcc).
                Select(dc => dc.Item as BaseOccurrence).
                Concat(commands.
                    Where(dc => dc.Command == DynamicCommands.DeleteMultipleOcc).
                    SelectMany(dc => dc.Data as List<BaseOccurrence>)).
                ToArray();
        }

        /// <summary>
        /// For each occurrence in the organizer, its invalid master and slave relations;
        /// occurrences without any are left out. ToArray evaluates this at once, so the snapshot
        /// taken before the session is not affected by later changes.
        /// </summary>
        private IEnumerable<Tuple<BaseOccurrence, IRelation[]>> FakeDelete_GetInvalidRelations()
        {
            return _organizer.GetOrganizerOccurrences().
                Select(occ => new Tuple<BaseOccurrence, IRelation[]>(occ,
                    _organizer.GetSlaveRelationsOcc(occ).
                        Concat(_organizer.GetMasterRelationsOcc(occ)).
                        WhereNot(r => r.IsValid).
                        ToArray())).
                Where(t => t.Item2.Any()).
                ToArray();
        }

        /// <summary>
        /// Direct slaves in the organizer graph; it needs an organizer.
        /// </summary>
        public IEnumerable<BaseOccurrence> GetSlaveOccs()
        {
            return _organizer.GetSlavedOccs(this);
        }

        /// <summary>
        /// Registers under the current ID only when that ID is still free; unlike
        /// RegisterOccurrence it never replaces an existing entry.
        /// </summary>
        public void Register()
        {
            if (!IsRegistered(ID))
            {
                Register(ID, this);
            }
        }

        /// <summary>
        /// Evaluates only for UVC-capable occurrences that have a manager; a null context falls
        /// back to GetUvpContext, which is the occurrence itself unless overridden.
        /// </summary>
        public virtual void EvaluateUVP(object context = null)
        {
            if (UvcCapable && UvcManager != null)
            {
                UvcManager.EvaluateUvp(this, context ?? GetUvpContext());
            }
        }

        public virtual object GetUvpContext()
        {
            return this;
        }

        /// <summary>
        /// No property-grid UVP context in the base.
        /// </summary>
        public virtual string GetPropGridUvpContext()
        {
            return null;
        }

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ConstraintsEditor", Name = "pgnConstraints", Description = "pgdConstraints", Category = "pgcConstraints")]
        [ForceRefresh]
        public virtual IEnumerable<IRelation> ConstraintsRelations
        {
            // Slave relations of type Constraint, skipping null entries; empty without an
            // organizer. The setter is empty, so assignments from the grid are discarded.
            get
            {
                if (_organizer == null)
                    yield break;

                foreach (var relation in _organizer.GetSlaveRelationsOcc(this))
                {
                    if ((relation == null) || (relation.Type != RelationType.Constraint))
                        continue;

                    yield return relation;
                }
            }

            set
            {
            }
        }

        /// <summary>
        /// Order 2 marks constraints in which this occurrence is the master and order 1 those in
        /// which it is the slave, matching GetConstrainedOccurrences.
        /// </summary>
        public IEnumerable<IRelation> ConstraintsAsMaster { get { return ConstraintsRelations.Where(rel => rel.Order == 2); } }

        public IEnumerable<IRelation> ConstraintsAsSlave { get { return ConstraintsRelations.Where(rel => rel.Order == 1); } }

        [Editable(Name = "pgnERPNumber", Description = "pgdERPNumber", Category = "pgcGeneral", UnitClass = UNIT_CLASS.STRING)]
        public virtual string ERPNumber
        {
            // Read-only view of GetERPNumber, which is null when there is no library entity.
            get { return GetERPNumber(); }
        }

        [Editable(Name = "pgnLeadTime", Description = "pgdLeadTime", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.TIME)]
        [ApiProperty(ApiName = "LeadTime", DataRequest = ApiDataReaderRequest.Occurrence, PropertyType = "TimeProperty", IsReadOnly = false, Style = PropertyStyle.Default, ApiClassNames = new[] { "BaseWdRapidConnectableObject", "BaseWsRapidConnectableObject", "BaseWdRapidSpecialComponent", "BaseWsRapidSpecialComponent",
            "OccWdRapidCable", "OccWsRapidCable", "OccWdRapidRibbonCable", "OccWsRapidRibbonCable", "OccWdRapidWire", "OccWsRapidWire"}, DocumentationPath = "docs/members[@name='Properties']/LeadTime/*", DocumentationFile = "../../Documentation/docsOccProperties.xml")]
        public virtual ValueHolder LeadTime
        {
            // Local override while rapid prototype and set; otherwise the library lead time, or
            // 0.0 when no entity is available.
            get
            {
                if (_rapidPrototype && _leadTime != null)
                {
                    return _leadTime;
                }
                else
                {
                    LibEntity le = GetLibEntity();

                    if (le == null)
                        return new ValueHolder(0.0);

                    return le.Lead_Time.ValueHolder;
                }
            }
        }

        [Editable(Name = "pgnManufacturingColor", Description = "pgdManufacturingColor", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.STRING)]
        [ApiProperty(ApiName = "ProductColor", DataRequest = ApiDataReaderRequest.Occurrence, PropertyType = "TextProperty", IsReadOnly = false, Style = PropertyStyle.Default, ApiClassNames = new[] { "BaseWdRapidConnectableObject", "BaseWsRapidConnectableObject", "BaseWdRapidSpecialComponent", "BaseWsRapidSpecialComponent",
            "OccWdRapidCable", "OccWsRapidCable", "OccWdRapidRibbonCable", "OccWsRapidRibbonCable", "OccWdRapidWire", "OccWsRapidWire"}, DocumentationPath = "docs/members[@name='Properties']/ProductColor/*", DocumentationFile = "../../Documentation/docsOccProperties.xml")]
        public virtual ValueHolder ManufacturingColor
        {
            // Same precedence as LeadTime, with an empty string as the fallback.
            get
            {
                if (_rapidPrototype && _manufacturingColor != null)
                {
                    return _manufacturingColor;
                }
                else
                {
                    LibEntity le = GetLibEntity();

                    if (le == null)
                        return new ValueHolder(string.Empty);

                    return le.Manufacturing_Color.ValueHolder;
                }
            }
        }

        [Editable(Name = "pgnTemperature", Description = "pgdTemperature", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.TEMPERATURE)]
        [ApiProperty(ApiName = "Temperature", DataRequest = ApiDataReaderRequest.Occurrence, PropertyType = "TemperatureProperty", IsReadOnly = false, Style = PropertyStyle.Default, ApiClassNames = new[] { "BaseWdRapidConnectableObject", "BaseWsRapidConnectableObject", "BaseWdRapidSpecialComponent", "BaseWsRapidSpecialComponent",
            "OccWdRapidCable", "OccWsRapidCable", "OccWdRapidRibbonCable", "OccWsRapidRibbonCable", "OccWdRapidWire", "OccWsRapidWire"}, DocumentationPath = "docs/members[@name='Properties']/Temperature/*", DocumentationFile = "../../Documentation/docsOccProperties.xml")]
        public virtual ValueHolder Temperature
        {
            // Same precedence as LeadTime, with the library temperature and a 0.0 fallback.
            get
            {
                if (_rapidPrototype && _temperature != null)
                {
                    return _temperature;
                }
                else
                {
                    LibEntity le = GetLibEntity();

                    if (le == null)
                        return new ValueHolder(0.0);

                    return le.Temperature.ValueHolder;
                }
            }
        }

        [Editable(Name = "pgnMinimumOrderQuantity", Description = "pgdMinimumOrderQuantity", Category = "pgcAdvanced")]
        [ApiProperty(ApiName = "QuantityPerPack", DataRequest = ApiDataReaderRequest.Occurrence, PropertyType = "DecimalProperty", IsReadOnly = false, Style = PropertyStyle.Default, ApiClassNames = new[] { "BaseWdRapidConnectableObject", "BaseWsRapidConnectableObject", "BaseWdRapidSpecialComponent", "BaseWsRapidSpecialComponent",
            "OccWdRapidCable", "OccWsRapidCable", "OccWdRapidRibbonCable", "OccWsRapidRibbonCable", "OccWdRapidWire", "OccWsRapidWire" }, DocumentationPath = "docs/members[@name='Properties']/QuantityPerPack/*", DocumentationFile = "../../Documentation/docsOccProperties.xml")]
        public virtual ValueHolder MinimumOrderQuantity
        {
            // Same precedence as LeadTime, with the library minimum order quantity and a 0.0
            // fallback.
            get
            {
                if (_rapidPrototype && _minimumOrderQuantity != null)
                {
                    return _minimumOrderQuantity;
                }
                else
                {
                    LibEntity le = GetLibEntity();

                    if (le == null)
                        return new ValueHolder(0.0);

                    return le.Min_Order_Quantity.ValueHolder;
                }
            }
        }

        [Editable(Name = "pgnCostPerItem", Description = "pgdCostPerItem", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.MONEY)]
        [ApiProperty(ApiName = "CostPerItem", DataRequest = ApiDataReaderRequest.Occurrence, PropertyType = "CurrencyProperty", IsReadOnly = false, Style = PropertyStyle.Default, ApiClassNames = new[] { "BaseWdRapidConnectableObject", "BaseWsRapidConnectableObject", "BaseWdRapidSpecialComponent", "BaseWsRapidSpecialComponent"
            }, DocumentationPath = "docs/members[@name='Properties']/CostPerItem/*", DocumentationFile = "../../Documentation/docsOccProperties.xml")]
        public virtual ValueHolder CostPerItem
        {
            // The library Cost counts per item only for countable entities; a non-countable entity
            // gives 0.0 here and its cost shows in CostPerUnit instead.
            get
            {
                if (_rapidPrototype && _costPerItem != null)
                {
                    return _costPerItem;
                }
                else
                {
                    LibEntity le = GetLibEntity();

                    if (le == null || le.IsNotCountable())
                        return new ValueHolder(0.0);

                    return le.Cost.ValueHolder;
                }
            }
        }

        [Editable(Name = "pgnCostPerUnit", Description = "pgdCostPerUnit", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.MONEY)]
        [ApiProperty(ApiName = "CostPerUnit", DataRequest = ApiDataReaderRequest.Occurrence, PropertyType = "CurrencyProperty", IsReadOnly = false, Style = PropertyStyle.Default, ApiClassNames = new[] { "OccWdRapidCable", "OccWsRapidCable", "OccWdRapidRibbonCable", "OccWsRapidRibbonCable", "OccWdRapidWire", "OccWsRapidWire"}, DocumentationPath = "docs/members[@name='Properties']/CostPerUnit/*", DocumentationFile = "../../Documentation/docsOccProperties.xml")]
        public virtual ValueHolder CostPerUnit
        {
            // The reverse of CostPerItem: the library Cost is returned only for non-countable
            // entities, so any cost value appears in exactly one of the two properties.
            get
            {
                if (_rapidPrototype && _costPerUnit != null)
                {
                    return _costPerUnit;
                }
                else
                {
                    LibEntity le = GetLibEntity();

                    if (le == null || !le.IsNotCountable())
                        return new ValueHolder(0.0);

                    return le.Cost.ValueHolder;
                }
            }
        }

        [Editable(Name = "pgnWeightPerItem", Description = "pgdWeightPerItem", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.MASS)]
        [ApiProperty(ApiName = "WeightPerItem", DataRequest = ApiDataReaderRequest.Occurrence, PropertyType = "MassProperty", IsReadOnly = false, Style = PropertyStyle.Default, ApiClassNames = new[] { "BaseWdRapidConnectableObject", "BaseWsRapidConnectableObject", "BaseWdRapidSpecialComponent", "BaseWsRapidSpecialComponent" }, DocumentationPath = "docs/members[@name='Properties']/WeightPerItem/*", DocumentationFile = "../../Documentation/docsOccProperties.xml")]
        public virtual ValueHolder WeightPerItem
        {
            // Library weight per item only for countable entities; otherwise 0.0.
            get
            {
                if (_rapidPrototype && _weightPerItem != null)
                {
                    return _weightPerItem;
                }
                else
                {
                    LibEntity le = GetLibEntity();

                    if (le == null || le.IsNotCountable())
                        return new ValueHolder(0.0);

                    return le.Weight.ValueHolder;
                }
            }
        }

        [Editable(Name = "pgnWeightPerUnit", Description = "pgdWeightPerUnit", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.MASS_PER_LENGTH)]
        [ApiProperty(ApiName = "WeightPerUnit", DataRequest = ApiDataReaderRequest.Occurrence, PropertyType = "LengthDensityProperty", IsReadOnly = false, Style = PropertyStyle.Default, ApiClassNames = new[] { "OccWdRapidCable", "OccWsRapidCable", "OccWdRapidRibbonCable",
            "OccWsRapidRibbonCable", "OccWdRapidWire", "OccWsRapidWire" }, DocumentationPath = "docs/members[@name='Properties']/WeightPerUnit/*", DocumentationFile = "../../Documentation/docsOccProperties.xml")]
        public virtual ValueHolder WeightPerUnit
        {
            // Library weight per unit only for non-countable entities, mirroring CostPerUnit.
            get
            {
                if (_rapidPrototype && _weightPerUnit != null)
                {
                    return _weightPerUnit;
                }
                else
                {
                    LibEntity le = GetLibEntity();

                    if (le == null || !le.IsNotCountable())
                        return new ValueHolder(0.0);

                    return le.Weight.ValueHolder;
                }
            }
        }

        [Editable(Name = "pgnCustProps", Description = "pgdCustProps", Category = "pgcCustProps", Editor = "QUADATO.Harness.AppCore.Controls.PECustomPCtrl, QUADATO.Harness.AppCore", Maximize = true)]
        public virtual PropertyList Properties
        {
            get { return _properties; }

            // The order matters: null becomes an empty list, names are registered, the document is
            // marked dirty, the shared name list is re-sorted so new entries take their sorted
            // place, and the tree name is refreshed.
            set
            {
                PropertyList pl;
                if (value == null)
                    pl = new PropertyList();
                else
                    pl = value;

                _properties = pl;
                UpdateCustomProps(pl);
                SetDocumentDirty();
                _customPropsNames.Sort();
                ResetTreeViewName();
            }
        }

        [Editable(Name = "pgnAttachedDocs", Description = "pgdAttachedDocs", Category = "pgcAttached", Editor = "QUADATO.Harness.AppCore.Controls.PEAttachedDocsView, QUADATO.Harness.AppCore", Maximize = true)]
        public virtual LibEntity PG_AttachedDocuments
        {
            // Exposes the library entity so the attached-documents editor can read its documents.
            get { return GetLibEntity(); }
        }

        [ApiProperty(ApiName = "Selectable",
            DataRequest = ApiDataReaderRequest.Occurrence,
            PropertyType = "BooleanProperty",
            DocumentationPath = "docs/members[@name='Properties']/Selectable/*",
            DocumentationFile = "../../Documentation/docsOccProperties.xml")]
        public abstract bool Selectable { get; set; }

        [ApiProperty(ApiName = "InBom",
            DataRequest = ApiDataReaderRequest.Occurrence,
            PropertyType = "BooleanProperty",
            DocumentationPath = "docs/members[@name='Properties']/InBom/*",
            DocumentationFile = "../../Documentation/docsOccProperties.xml")]
        [Editable(Name = "pgnBom", Description = "pgdIncludedInBom", Category = "pgcAdvanced")]
        public virtual bool InBom
        {
            // Setter marks the document dirty before the value changes, so handlers of the
            // data-modified event still see the old flag.
            get
            {
                return _inBom;
            }
            set
            {
                SetDocumentDirty();
                _inBom = value;
                ResetTreeViewName();
            }
        }

        /// <summary>
        /// Evaluates GetComplexEntities each time it is read, so it needs no stored state.
        /// </summary>
        public bool IsPartOfComplexEntity
        {
            get { return GetComplexEntities().Any(); }
        }

        // working with Part Database and library

        public LibPoolBase LibraryPool
        {
            // Null when detached from an organizer; GetLibEntity relies on this to return null.
            get
            {
                if (_organizer == null)
                    return null;

                return _organizer.LibraryPool;
            }
        }

        /// <summary>
        /// Returns the same value as the base ID field.
        /// </summary>
        public string HarnessProDGuid
        {
            get { return _ID; }
        }

        [Editable(Name = "pgnP8Exportable", Description = "pgdP8Exportable", Category = "pgcAdvanced")]
        [ApiProperty(ApiName = "QuadatoExport",
            DataRequest = ApiDataReaderRequest.Occurrence,
            PropertyType = "BooleanProperty",
            DocumentationPath = "docs/members[@name='Properties']/QuadatoExport/*",
            DocumentationFile = "../../Documentation/docsOccProperties.xml")]
        public virtual bool P8Exportable
        {
            // Reads and writes through GetP8Exportable and SetP8Exportable, so setting it also
            // pushes the value to synchronizable slaves.
            get
            {
                return GetP8Exportable();
            }

            set
            {
                SetP8Exportable(value);
            }
        }

        [Editable(Name = "pgnDT", Description = "pgdDT", Category = "pgcGeneral", ReadOnly = true)]
        public string FullDt
        {
            get { return _fullDt; }

            // Equal values are ignored; a real change marks the document dirty and refreshes the
            // tree name.
            set
            {
                if (_fullDt == value)
                    return;

                _fullDt = value;
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        [Editable(Name = "pgnDisplayedDT", Description = "pgdDisplayedDT", Category = "pgcGeneral", ReadOnly = true)]
        public string DisplayedDt
        {
            get { return _displayedDt; }

            // Same change check and notification as FullDt.
            set
            {
                if (_displayedDt == value)
                    return;

                _displayedDt = value;
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        [Editable(Name = "pgnFunctionText", Description = "pgdFunctionText", Category = "pgcGeneral", ReadOnly = true)]
        public MultiLangString FunctionText
        {
            get { return _functionText; }
            // Compared with ==, and any value that differs by that test is stored and announced.
            set
            {
                if (_functionText == value)
                {
                    return;
                }

                _functionText = value;
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        /// <summary>
        /// True when a cable-unit master exists for the representative returned by
        /// GetCableUnitRepresentative.
        /// </summary>
        public bool IsPartOfCableUnit
        {
            get { return GetParentCableUnit() != null; }
        }


        /// <returns>a cable unit the occurrence is part of</returns>
        public OccCableUnit GetParentCableUnit()
        {
            // A cable unit is searched among the masters of the representative, which is the
            // master assembly when there is one; it is null without an organizer.
            var rep = GetCableUnitRepresentative();
            if (rep == null || _organizer == null)
                return null;

            return _organizer.GetMasterOccsIs<OccCableUnit>(rep).FirstOrDefault();
        }

        /// <summary>
        /// Parts inside an assembly belong to a cable unit through their assembly, so the assembly
        /// stands in for them.
        /// </summary>
        public virtual BaseOccurrence GetCableUnitRepresentative()
        {
            var asm = GetMasterAssembly();

            return asm == null ? this : asm;
        }

        public virtual bool ShouldHaveCURelation
        {
            // The base decides through OccCableUnit.IsCURepresentative; subclasses may override.
            get { return OccCableUnit.IsCURepresentative(this); }
        }

        public virtual bool Disposed
        {
            get { return _disposed; }
        }

        [ApiProperty(ApiName = "CableUnit",
           IsReadOnly = true,
           PropertyType = "IOccCableUnit",
            DataRequest = ApiDataReaderRequest.Occurrence,
           Style = PropertyStyle.Default,
           ApiClassNames = new[] { "OccWsTerminalStrip", "BaseWsAccessoryOccurrence", "BaseWsAssembly", "BaseWsCable", "OccWsInsulator", "OccWsWireTerminal", "OccWsMultipleSeal", "OccWsCavitySeal", "OccWsCavityPlug", "OccWsBundle", "OccWsTwist", "OccWsConnectableObject",  "OccWsTerminal", "OccWsSignalDevice",
           "OccWsRelayContactor", "OccWsSensorSwitchPushbutton", "OccWsLeadingPart", "OccWsLoop", "BaseWsSpecialComponent", "OccWdTerminalStrip", "BaseWdAccessoryOccurrence", "BaseWdAssembly", "BaseWdCable", "OccWdInsulator", "OccWdWireTerminal", "OccWdMultipleSeal", "OccWdCavitySeal", "OccWdCavityPlug",
          "OccWdBundle", "OccWdTwist", "OccWdConnectableObject",  "OccWdTerminal", "OccWdSignalDevice", "OccWdRelayContactor", "OccWdSensorSwitchPushbutton",
          "OccWdLeadingPart", "OccWdLoop", "BaseWdSpecialComponent", "BaseWdLeadingPart",  "BaseWsLeadingPart", "OccWsLabel", "OccWdLabel", "OccWdWire", "OccWsWire", "OccWsUserDefinedAccessory", "OccWdUserDefinedAccessory", "OccWsRapidInsulator", "OccWdRapidInsulator", "OccWsRapidWire", "OccWdRapidWire"
          },
           DocumentationPath = "docs/members[@name='Properties']/CableUnit/*",
           DocumentationFile = "../../Documentation/docsOccProperties.xml")]
        public string CableUnit
        {
            // Name of the cable unit, or null when there is none; PG_CableUnit gives an empty
            // string in that case.
            get
            {
                if (GetParentCableUnit() != null)
                {
                    return GetParentCableUnit().Name;
                }
                return null;
            }
        }

        public virtual bool Exportable3D
        {
            // Always false in the base and the setter discards the value, whatever _exportable3D
            // holds.
            get { return false; }
            set { }
        }

        public abstract bool VisibleByUser { get; set; }

        public abstract bool Visible { get; set; }

        public UvcManager UvcManager
        {
            get { return _uvcManager; }
        }

        #region Get Part Vendor

        /// <summary>
        /// Empty for rapid prototypes and when no library entity is found; otherwise the entity's
        /// full PartNames list.
        /// </summary>
        public virtual IEnumerable<PartnameValue> GetLibraryNames()
        {
            LibEntity le = GetLibEntity();
            if (le == null || RapidPrototype)
                return Enumerable.Empty<PartnameValue>();

            return le.PartNames;
        }

        #endregion Get Part Vendor

        #region Debuging helpers

        [Editable(Name = "pgnIconIndex", Description = "pgdIconIndex", Category = "DEBUG", ReadOnly = true, LRSable = false)]
        public virtual int DBG_IconIndex
        {
            // Debug value from the 3D icon provider for this occurrence.
            get { return Occurrence3DIconProvider.GetIconIndex(this); }
        }

        [Editable(Name = "Type", Category = "DEBUG", Description = "debug", ReadOnly = true, LRSable = false)]
        public string DBG_type
        {
            get { return GetType().Name; }
        }

        [Editable(Name = "GuidVer", Category = "DEBUG", Description = "Library Guid and Version", ReadOnly = true, LRSable = false)]
        public string DBG_GuidVer
        {
            get
            {
                // Only library parts have a GuidVer; other occurrences, and library parts without
                // an entity, give an empty string.
                if (!(this is ILibraryPart))
                {
                    return string.Empty;
                }

                return ((ILibraryPart)this).GetLibEntity()?.GuidVer.ToString() ?? string.Empty;
            }
        }

        [Editable(Name = "ComplexEnts", Category = "DEBUG", Description = "", ReadOnly = true, LRSable = false)]
        public string DBG_ComplexEntities
        {
            // Joins the names of the complex entities this occurrence belongs to.
            get { return GetComplexEntities().Select(CE => CE.Name).Aggregate(","); }
        }

        [Editable(Name = "Master Assembly", Category = "DEBUG", ReadOnly = true, LRSable = false)]
        public string DBG_Assembly
        {
            get
            {
                return GetMasterAssembly().ToStringEx("NULL");
            }
        }

        [Editable(Name = "P8ObjectId", Category = "DEBUG", Description = "P8 Object Id", LRSable = false)]
        public FullObjectId DBG_P8ObjectId
        {
            // Debug alias for FullObjectId; setting it goes through that setter and so marks the
            // document dirty.
            get { return FullObjectId; }

            set { FullObjectId = value; }
        }

        #endregion Debuging helpers

        #region TreeView

        public FullObjectId FullObjectId
        {
            get { return _fullObjectId; }

            // Marks the document dirty on every assignment, even when the value is unchanged.
            set
            {
                _fullObjectId = value;
                SetDocumentDirty();
            }
        }

        [Editable(Name = "pgnName", Description = "pgdName", Category = "pgcGeneral")]
        [ForceRefresh]
        [CopyAfterUpdate(false)]
        public virtual string Name
        {
            get { return _name; }

            // Null, empty and whitespace values are ignored, and the rest is trimmed. Setting "
            // X1 " stores "X1", and then setting "X1 " does nothing. A change only notifies the
            // organizer through AfterRename and does not call SetDocumentDirty.
            set
            {
                if (_name == null) _name = String.Empty;

                if (String.IsNullOrWhiteSpace(value))
                {
                    return;
                }

                if (_name == value.Trim())
                {
                    return;
                }

                _name = value.Trim();
                AfterRename();
            }
        }

        /// <summary>
        /// Project settings can provide a naming scheme per document type (workdesk, workspace,
        /// nailboard, cable drawing). When none applies or the result is empty, the plain Name is
        /// used. It reads ParentOrganizer.Type, so it needs an organizer.
        /// </summary>
        public virtual string TreeViewName
        {
            get
            {
                string treeViewName = null;

                if (StudioSettings.Instance.Project is ProjectSettings projSec)
                {
                    switch (ParentOrganizer.Type)
                    {
                        case FlexDocType.Workdesk:
                            treeViewName = projSec.TreeNamesWorkdesk?.GetTreeViewName(this);
                            break;
                        case FlexDocType.Workspace:
                            treeViewName = projSec.TreeNamesWorkspace?.GetTreeViewName(this);
                            break;
                        case FlexDocType.Nailboard:
                            treeViewName = projSec.TreeNamesNailboard?.GetTreeViewName(this);
                            break;
                        case FlexDocType.CableDrawing:
                            treeViewName = projSec.TreeNamesCableDrawing?.GetTreeViewName(this);
                            break;
                    }
                }

                return treeViewName.IsNotNullOrEmpty() ? treeViewName : Name;
            }
        }

        public virtual BaseOccurrence TreeViewNodeOccurrence
        {
            get { return this; }
        }

        /// <summary>
        /// Backslash-separated path through the first qualifying master, built recursively until an
        /// independent occurrence is reached. For an independent master "X1" and this occurrence
        /// named "P1" it gives "X1\P1".
        /// </summary>
        public string NameWithParent
        {
            get
            {
                if (Independent)
                {
                    return Name;
                }

                // Harness, complex-entity and constraint masters are grouping or helper relations
                // and are skipped when choosing the path parent.
                var firstMaster = _organizer.GetMasterOccs(this).
                    WhereNotNull().
                    WhereNotIsType(typeof(OccHarness)).
                    WhereNotIsType(typeof(OccComplexEntity)).
                    WhereNotIsType(typeof(BaseOccConstraint)).
                    FirstOrDefault();

                if (firstMaster == null)
                {
                    return Name;
                }

                return "{0}\\{1}".FormatMe(firstMaster.NameWithParent, Name);
            }
        }

        #region Treeview

        /// <summary>
        /// Children and Parents come from the organizer's relation graph and need an organizer; the
        /// IChildOf members ChildCount and Parent below do not use them.
        /// </summary>
        public IEnumerable<BaseOccurrence> Children
        {
            get { return _organizer.GetSlavedOccs(this); }
        }

        public IEnumerable<BaseOccurrence> Parents
        {
            get { return _organizer.GetMasterOccs(this); }
        }

        public virtual bool TreeNodeVisible
        {
            get { return _treeNodeVisible; }
            set { _treeNodeVisible = value; }
        }

        /// <summary>
        /// The caller argument is ignored in the base, which only sets Visible.
        /// </summary>
        public virtual void SetVisibility(bool visible, object caller)
        {
            Visible = visible;
        }

        public virtual bool VisibilityEditable()
        {
            return true;
        }

        #endregion Treeview

        /// <summary>
        /// False in the base; subclasses override it.
        /// </summary>
        public virtual bool TreeViewParentModifier
        {
            get { return false; }
        }

        /// <summary>
        /// By default the tree groups this occurrence under its own Type.
        /// </summary>
        public virtual OCC_TYPE TreeViewType
        {
            get { return Type; }
        }

        #endregion TreeView

        public event EventHandler VisibleChanged;
        public event EventHandler AnchorChanged;

        /// <summary>
        /// Raised with empty arguments; the null check makes it safe to call when nothing is
        /// subscribed.
        /// </summary>
        protected void OnVisibleChanged()
        {
            if (VisibleChanged != null)
                VisibleChanged(this, EventArgs.Empty);
        }

        protected void OnAnchorChanged()
        {
            if (AnchorChanged != null)
                AnchorChanged(this, EventArgs.Empty);
        }

        #region PropGrid

        /// <summary>
        /// False without an organizer or selection set; otherwise membership in the organizer's
        /// SelectSet.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _organizer != null
                       && _organizer.SelectSet != null
                       && _organizer.SelectSet.Selected(this);
            }
        }

        /// <summary>
        /// Same checks as IsSelected, against the HighlightSet.
        /// </summary>
        public bool IsHighlighted
        {
            get
            {
                return _organizer != null
                       && _organizer.HighlightSet != null
                       && _organizer.HighlightSet.Selected(this);
            }
        }

        #endregion PropGrid

        #region IChildOf

        /// <summary>
        /// Fixed values that do not reflect the relation graph; use Children and Parents for real
        /// relations.
        /// </summary>
        public int ChildCount
        {
            get { return 0; }
        }

        public BaseOccurrence Parent
        {
            get { return null; }
        }

        public string FullPath
        {
            // LRS "Studio" translation of the type, a slash, and the ID.
            get { return Singleton<LRS>.Instance.GetEnum("Studio", _type) + '/' + ID; }
        }

        public int P8RowIndex
        {
            get
            {
                return _p8RowIndex;
            }
            set
            {
                _p8RowIndex = value;
            }
        }

        public int P8QuantityIndex
        {
            get
            {
                return _p8QuantityIndex;
            }
            set
            {
                _p8QuantityIndex = value;
            }
        }

        public bool IsAccessory
        {
            get
            {
                // True when any master relation is Graphical or Accessory; false when there is no
                // organizer or the relation query gives null.
                return _organizer?.GetMasterRelationsOccEnumerable(this)?.Any(rel => rel.Type == RelationType.Graphical || rel.Type == RelationType.Accessory) ?? false;
            }
        }

        #endregion IChildOf

        #region IRelationTarget - can be only intermidiate calls

        /// <summary>
        /// The base target stops signal propagation: no continuation, action Nothing, no data, and
        /// a null command list.
        /// </summary>
        public virtual List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker,
            object prevInvoker, RelationAction action, RelationHolder2 relHolder,
            object data,
            out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            outContinue = false;
            outAction = RelationAction.Nothing;
            outData = null;
            outForcedInvoker = null;

            return null;
        }

        /// <summary>
        /// The base creates no snapshot and reports that propagation stops.
        /// </summary>
        public virtual void InternalSnaphotCreate(object origInvoker, object forcedInvoker,
            object prevInvoker, RelationAction action, RelationHolder2 relHolder,
            object data,
            out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            outContinue = false;
            outAction = RelationAction.Nothing;
            outForcedInvoker = null;
            outData = null;
        }

        /// <summary>
        /// Clears the data that a subclass stored during snapshot creation.
        /// </summary>
        public virtual void InternalSnaphotFlush()
        {
            _internalCustomStorage = null;
        }

        // Gets called after everything else is loaded (also graphics)
        public virtual void AfterFullLoaded(bool graphicsLoaded)
        {
            // Registers the names of properties loaded with the document in the shared name list;
            // unlike the Properties setter, it does not re-sort that list.
            UpdateCustomProps(Properties);
        }


        public virtual void AfterAddToGraphicControl()
        {
        }

        /// <summary>
        /// Is called by SelectionManager, after this occurrence is selected.
        /// </summary>
        public virtual void OnSelect()
        {
        }

        /// <summary>
        /// Is called by SelectionManager, after this occurrence is deselected.
        /// </summary>
        public virtual void OnDeselect()
        {
        }

        /// <summary>
        /// Is called by HighlightManager, after this occurrence is selected.
        /// </summary>
        public virtual void OnHighlight()
        {
            // Highlights the related occurrences given by GetOccurrencesForHighlight. Per-item
            // selection-changed events are suppressed, SelectingFromOtherPart is forced on during
            // the additions and then restored, and one change event is raised at the end.
            var occurrencesForHigthlight =
                    GetOccurrencesForHighlight().
                    EmptyIfNull().
                    WhereNotNull().
                    ToArray();

            if (occurrencesForHigthlight.IsEmpty()) return;

            ParentOrganizer.HighlightSet.RaiseSelChanged = false;
            var selectFromOtherPart = ParentOrganizer.HighlightSet.SelectingFromOtherPart;
            ParentOrganizer.HighlightSet.SelectingFromOtherPart = true;

            occurrencesForHigthlight.
                Where(b => b.Highlightable).
                ForEach(b => ParentOrganizer.HighlightSet.Add(b));

            ParentOrganizer.HighlightSet.SelectingFromOtherPart = selectFromOtherPart;
            // RaiseSelChanged is set back to true, not to the value it had before.
            ParentOrganizer.HighlightSet.RaiseSelChanged = true;

            ParentOrganizer.HighlightSet.OnSelectionChanged(null);
        }

        /// <summary>
        /// Is called by HighlightManager, after this occurrence is deselected.
        /// </summary>
        public virtual void OnDeHighlight()
        {
            // Reverse of OnHighlight: removes only related occurrences that are highlightable and
            // currently highlighted, with the same event suppression and a single change event.
            var occurrencesForHigthlight =
                GetOccurrencesForHighlight().
                EmptyIfNull().
                WhereNotNull().
                ToArray();

            if (occurrencesForHigthlight.IsEmpty()) return;

            ParentOrganizer.HighlightSet.RaiseSelChanged = false;
            var selectFromOtherPart = ParentOrganizer.HighlightSet.SelectingFromOtherPart;
            ParentOrganizer.HighlightSet.SelectingFromOtherPart = true;

            occurrencesForHigthlight.
                Where(b => b.Highlightable && b.IsHighlighted).
                ForEach(b => ParentOrganizer.HighlightSet.Remove(b));

            ParentOrganizer.HighlightSet.SelectingFromOtherPart = selectFromOtherPart;
            ParentOrganizer.HighlightSet.RaiseSelChanged = true;

            ParentOrganizer.HighlightSet.OnSelectionChanged(null);
        }

        /// <summary>
        /// No related occurrences in the base, so OnHighlight and OnDeHighlight return early.
        /// </summary>
        protected virtual IEnumerable<BaseOccurrence> GetOccurrencesForHighlight()
        {
            return Enumerable.Empty<BaseOccurrence>();
        }

        public virtual bool Highlightable
        {
            get { return _highlightable; }
            set { _highlightable = value; }
        }

        #endregion IRelationTarget - can be only intermidiate calls

        #region IManagedByObjectLoader

        /// <summary>
        /// Exposes the handler for retired fields that the constructor filled.
        /// </summary>
        public IVersionDeserializer RemovedFieldHandler
        {
            get { return _removedFieldHandler; }
        }

        #endregion IManagedByObjectLoader

        /// <summary>
        /// Object of the single Graphical or Accessory master relation, or null when there is none;
        /// same lookup as GetAccessoryMaster but not virtual.
        /// </summary>
        public BaseOccurrence AccessoryMaster => GetAccessoryRelationsToMaster().SingleOrDefaultSafe()?.GetObject() as BaseOccurrence;

        /// <summary>
        /// Only Graphical master relations count here; Accessory relations do not.
        /// </summary>
        public bool IsGraphicalAccessory()
        {
            return _organizer.GetMasterOccs(this, RelationType.Graphical).Any();
        }

        public List<BaseOccurrence> GetGraphicalAccessories()
        {
            return _organizer.GetSlavedOccs(this, RelationType.Graphical);
        }

        public List<BaseOccurrence> GetNonGraphicalAccessories()
        {
            return _organizer.GetSlavedOccs(this, RelationType.Accessory);
        }

        /// <summary>
        /// Slaves through either Graphical or Accessory relations, in one list.
        /// </summary>
        public List<BaseOccurrence> GetAccessories()
        {
            return _organizer.GetSlavedOccs(this, RelationType.Graphical, RelationType.Accessory);
        }

        /// <summary>
        /// Compares by reference with the object of each accessory-type master relation.
        /// </summary>
        public bool IsAccessoryOf(BaseOccurrence master)
        {
            return GetAccessoryRelationsToMaster().Any(rel => ReferenceEquals(rel.GetObject(), master));
        }

        /// <summary>
        /// Checks if this occurrence is accessory of the passed type.
        /// </summary>
        /// <param name="typeOfMaster">Type of the master to check</param>
        /// <returns></returns>
        public bool IsAccessoryOf(Type typeOfMaster)
        {
            // A null relation object gives a null type, for which IsAssignableFrom returns false,
            // so such relations never match.
            return GetAccessoryRelationsToMaster().Any(rel => typeOfMaster.IsAssignableFrom(rel.GetObject()?.GetType()));
        }

        /// <summary>
        /// Shared filter for the accessory queries above; empty when there is no organizer or the
        /// relation query gives null.
        /// </summary>
        protected IEnumerable<IRelation> GetAccessoryRelationsToMaster()
        {
            return _organizer?.GetMasterRelationsOccEnumerable(this)?.
                       Where(rel => rel.Type == RelationType.Graphical || rel.Type == RelationType.Accessory) ?? Enumerable.Empty<IRelation>();
        }

        public virtual void AfterRenumber(Dictionary<string, string> oldNewIDs)
        {

        }

        public string GetTypeName()
        {
            // Translated type name from the "Studio" section, keyed by the runtime class name.
            return Singleton<UserTranslation>.Instance["Studio", GetType().Name];
        }

        public virtual BaseOccurrence GetAccessoryMaster()
        {
            return GetAccessoryRelationsToMaster().SingleOrDefaultSafe()?.GetObject() as BaseOccurrence;
        }

        /// <summary>
        /// Only library parts with a resolvable entity can have documents, and an empty or null
        /// list counts as none.
        /// </summary>
        public virtual bool HasAttachedDocuments()
        {
            if (!(this is ILibraryPart))
            {
                return false;
            }

            LibEntity le = ((ILibraryPart)this).GetLibEntity();
            if (le == null)
            {
                return false;
            }

            return !le.AttachedDocuments.IsNullOrEmpty();
        }

        public virtual void BeforeDeserailizeGraphics()
        {
        }

        /// <summary>
        /// Copies through the public setters, so each changed field marks the document dirty and
        /// P8Exportable is pushed to slaves. The object ID is copied into a new instance instead of
        /// sharing the source's.
        /// </summary>
        public virtual void CopyP8Properties(BaseOccurrence sourceOccurrence)
        {
            FullDt = sourceOccurrence.FullDt;
            DisplayedDt = sourceOccurrence.DisplayedDt;
            FunctionText = sourceOccurrence.FunctionText;
            FullObjectId = (sourceOccurrence.FullObjectId == null) ? new FullObjectId(17, -1) : new FullObjectId(sourceOccurrence.FullObjectId.P8TypeId, sourceOccurrence.FullObjectId.P8ObjectId);
            P8Exportable = sourceOccurrence.P8Exportable;
        }

        public virtual string GetNameWithoutStructure()
        {
            // An object ID of -1 keeps the full name; otherwise P8Separators removes the structure
            // part from it.
            if (FullObjectId.P8ObjectId == -1)
            {
                return Name;
            }

            return P8Separators.GetNameWithoutStructure(Name);
        }

        /// <summary>
        /// Slaves are updated before this occurrence's own flag is stored, and the document is
        /// marked dirty afterwards.
        /// </summary>
        protected void SetP8Exportable(bool value)
        {
            PropagateP8Exportable(value);

            _p8Exportable = value;
            SetDocumentDirty();
        }

        protected bool GetP8Exportable()
        {
            return _p8Exportable;
        }

        /// <summary>
        /// Sets P8Exportable on every slave implementing IPlatformSynchronizable; slaves that
        /// derive from this class repeat the process for their own slaves. Without an organizer
        /// nothing happens.
        /// </summary>
        private void PropagateP8Exportable(bool value)
        {
            var organizer = ParentOrganizer;

            if (organizer == null)
            {
                return;
            }

            organizer.GetSlavedOccsIs<IPlatformSynchronizable>(this).ForEach(o => o.P8Exportable = value);
        }

        public virtual List<GUIDVerClass> GetUsedLibObjects()
        {
            var uLibs = new List<GUIDVerClass>();

            // Reports the library object only with a non-empty ID and a version above 0; otherwise
            // the list is empty.
            if (LibID != "" && LibVersion > 0)
                uLibs.Add(new GUIDVerClass(LibID, LibVersion));

            return uLibs;
        }

        protected IEnumerable<BaseOccurrence> GetMastersExceptVirtualGroup()
        {
            // Virtual group masters are skipped unless they are composed units, which still count
            // as real masters.
            return _organizer.GetMasterOccs(this).Where(bo => !bo.ObjectIs<IDesignerVirtualOccGroupMaster>() || bo.ObjectIs<OccComposedUnit>());
        }

        /// <summary>
        /// Complex entities are linked to the representative through ComplexEntity relations; empty
        /// without an organizer or representative.
        /// </summary>
        public IEnumerable<OccComplexEntity> GetComplexEntities()
        {
            if (_organizer == null)
                return Enumerable.Empty<OccComplexEntity>();

            var rep = GetComplexEntityRepresentative();
            if (rep == null)
                return Enumerable.Empty<OccComplexEntity>();

            return _organizer.GetMasterOccs(rep, RelationType.ComplexEntity).OfType<OccComplexEntity>();
        }

        /// <summary>
        /// Independent occurrences represent themselves; others climb through their first
        /// non-virtual-group master until an independent one is found, or return null when the
        /// chain ends.
        /// </summary>
        public virtual BaseOccurrence GetComplexEntityRepresentative()
        {
            if (Independent)
            {
                return this;
            }

            return GetMastersExceptVirtualGroup().FirstOrDefault()?.GetComplexEntityRepresentative();
        }

        /// <summary>
        /// No configuration, a configuration without an ID, or no options on the occurrence all
        /// count as belonging. Otherwise at least one of the occurrence's IDs must be among the
        /// configuration's used options; for example, options ["a"] and used {"a","c"} gives true.
        /// </summary>
        public bool IsPartOfConfiguration(ElectricConfiguration config)
        {
            if (config?.Id == null || ElOptionsIDs.Count == 0)
                return true;

            var elOptionsUsed = config.ElOptions.Where(elOption => elOption.IsUsed).Select(elOption => elOption.Id).ToList();

            return ElOptionsIDs.Any(elOptionsUsed.Contains);
        }

        public virtual bool SupportElectricalOptions => true;

        /// <summary>
        /// Builds the structure of this occurrence and, recursively, of its slaves.
        /// </summary>
        public virtual SortedOccurrences GetStructure()
        {
            return GetStructure<SortedOccurrences>();
        }

        protected TSorted GetStructure<TSorted>() where TSorted : SortedOccurrences, new()
        {
            // Attached (linked) structures are built first so that their occurrences can be left
            // out of the subordered list and are not counted twice.
            var linkedStructure = GetLinkedStructure();

            return new TSorted
            {
                Occurrence = this,
                Linked = linkedStructure,
                Subordered = GetSuborderedStructureExcept(linkedStructure.GetOccs()),
                Constraints = GetConstraints().ToList()
            };
        }

        protected List<SortedOccurrences> GetLinkedStructure()
        {
            // Recursively builds a structure for each slave reached through Attachment relations.
            return _organizer.GetSlavedOccs(this, RelationType.Attachment).Select(l => l.GetStructure()).ToList();
        }

        protected List<SortedOccurrences> GetSuborderedStructureExcept(IEnumerable<BaseOccurrence> exceptOccs)
        {
            // All direct slaves except those already covered by the linked structures, each
            // expanded recursively.
            return _organizer.GetSlavedOccs(this).Except(exceptOccs).Select(so => so.GetStructure()).ToList();
        }

        protected List<SortedOccurrences> GetSuborderedStructure<T>() where T : BaseOccurrence
        {
            return GetSuborderedStructure<T, SortedOccurrences>();
        }

        protected List<TList> GetSuborderedStructure<T, TList>() where T : BaseOccurrence where TList : SortedOccurrences
        {
            // Only slaves of type T; resulting structures that are not of type TList are dropped.
            return _organizer.GetSlavedOccsIs<T, T>(this).Select(o => o.GetStructure()).OfType<TList>().ToList();
        }

        protected IEnumerable<BaseOccConstraint> GetConstraints()
        {
            // Constraint objects behind this occurrence's constraint relations, whichever side it
            // is on.
            return ConstraintsRelations.Select(rel => rel.GetObject()).OfType<BaseOccConstraint>();
        }

        public List<BaseOccurrence> GetAllAttachedPartsRecursively()
        {
            // Flattened attached parts taken from the full structure tree.
            return GetStructure().AllAttachedParts.ToList();
        }

        public IEnumerable<OccHandle> GetMainHandles()
        {
            // Slaves that are handles flagged as main handles.
            return GetSlaveOccs().OfType<OccHandle>().Where(h => h.IsMainHandle);
        }

        /// <summary>
        /// Adds each attached part that should carry a cable-unit relation to cu, then repeats for
        /// that part's own attachments; parts that fail the check and their attachments are not
        /// visited.
        /// </summary>
        public virtual void PropagateCableUnit(OccCableUnit cu)
        {
            foreach (var attachedOcc in GetAttachedParts().Where(OccCableUnit.ShouldHaveCUrelation))
            {
                cu.AddOccurrence(attachedOcc);
                attachedOcc.PropagateCableUnit(cu);
            }
        }

        /// <summary>
        /// First assembly among the masters of the assembly representative; null without an
        /// organizer or representative.
        /// </summary>
        public BaseAssemblyOcc GetMasterAssembly()
        {
            var rep = GetAssemblyRepresentative();

            if (rep == null || _organizer == null)
                return null;

            return _organizer.GetMasterOccsIs<BaseAssemblyOcc>(rep).FirstOrDefault();
        }

        public bool IsAssemblySubpart()
        {
            return GetMasterAssembly() != null;
        }

        public bool IsRigidGroupMember()
        {
            return GetRigidGroupMaster() != null;
        }

        /// <summary>
        /// Searches the composed unit in the rigid group.
        /// </summary>
        /// <returns>Null if rigid group is not found, composed unit in other case</returns>
        public BaseOccurrence GetRigidGroupMaster()
        {
            // Climbs from rigid-group master to rigid-group master and returns the last one
            // reached. For this → A → B, where B has no master, it returns B. It returns null when
            // this occurrence itself has none, and stops at a master that returns itself.
            var occ = this;

            while (true)
            {
                var master = GetRigidGroupMaster(occ);
                if (master == null)
                {
                    if (occ == this)
                    {
                        // is not in rigid group
                        return null;
                    }

                    break;
                }

                if (occ == master)
                {
                    return occ;
                }

                occ = master;
            }

            return occ;
        }

        /// <summary>
        /// Finds the rigid-group master of occ in one step. Graphical accessories are handled first
        /// through their graphical master; otherwise the parent graphics representative is asked.
        /// </summary>
        private BaseOccurrence GetRigidGroupMaster(BaseOccurrence occ)
        {
            if (_organizer == null) return null;

            // check accessories separatetly, because their parent representative is linked part
            if (occ.IsGraphicalAccessory())
            {
                var master = occ.ParentOrganizer.GetMasterOccsFirst(occ, RelationType.Graphical);
                if (master != null)
                {
                    return _organizer.GetMasterOccsFirstIs<IRigidOccGroupMaster>(master);
                }
            }

            var r = FlexBaseDesigner.GetParentGraphRepresentativeOcc(occ);
            if (r == null)
            {
                return null;
            }

            return _organizer.GetMasterOccsFirstIs<IRigidOccGroupMaster>(r);
        }

        /// <summary>
        /// True when the first independent occurrence up the master chain has a master through a
        /// SLAVE relation.
        /// </summary>
        public bool IsPatternSubpart()
        {
            var mi = GetFirstIdependentMaster();
            return mi != null && _organizer != null && _organizer.GetMasterOccs(mi, RelationType.SLAVE).Any();
        }

        public BaseOccurrence GetMasterPattern()
        {
            if (!IsPatternSubpart()) return null;

            var mi = GetFirstIdependentMaster();
            if (mi == null || _organizer == null) return null;

            // First() is safe because IsPatternSubpart has just confirmed that at least one such
            // master exists.
            return _organizer.GetMasterOccs(mi, RelationType.SLAVE).First();
        }

        /// <summary>
        /// Climbs through first masters and returns the first independent master found at any
        /// level, or this occurrence when it is itself independent; null when the top is reached.
        /// It needs an organizer.
        /// </summary>
        private BaseOccurrence GetFirstIdependentMaster()
        {
            if (Independent)
            {
                return this;
            }

            BaseOccurrence occ = this;
            do
            {
                var masters = _organizer.GetMasterOccs(occ).ToArray();

                var indMaster = masters.FirstOrDefault(x => x.Independent);
                if (indMaster != null)
                {
                    return indMaster;
                }

                occ = masters.FirstOrDefault();
            } while (occ != null);

            return null;
        }

        public void RemoveFromHarness()
        {
            // Removes the Harness relation to the parent harness and then clears PG_Harness; the
            // base setter ignores the value, so that step only matters for overrides.
            var h = GetParentHarness();
            if (h != null)
            {
                _organizer.RemoveOccRelations(h, this, RelationType.Harness);
                PG_Harness = null;
            }
        }

        /// <summary>
        /// First Harness-relation master when it is an OccHarness; null otherwise or without an
        /// organizer.
        /// </summary>
        public OccHarness GetParentHarness()
        {
            return _organizer?.GetMasterOccsFirst(this, RelationType.Harness) as OccHarness;
        }

        /// <summary>
        /// Reuses the property-grid visibility rule for "PG_Harness", which the base class passes
        /// on to its own base.
        /// </summary>
        public bool AllowSetHarnessByUser()
        {
            return ShowProperty("PG_Harness");
        }

        #region ProjectPropertyGrid

        /// <summary>
        /// Returns the occurrence itself and ignores assignments; subclasses can override it.
        /// </summary>
        public virtual BaseOccurrence PG_SupplierID
        {
            get { return this; }
            set { }
        }

        /// <summary>
        /// Same pattern as PG_SupplierID, for the manufacturer.
        /// </summary>
        public virtual BaseOccurrence PG_ManufacturerID
        {
            get { return this; }
            set { }
        }

        [ApiProperty(ApiName = "WireHarness",
            PropertyType = "IOccWireHarness",
            IsReadOnly = false,
            DataRequest = ApiDataReaderRequest.Occurrence,
            Style = PropertyStyle.Default,
            ApiClassNames = new[] {
                "BaseWsAssembly",
                "BaseWsAccessoryOccurrence",
                "BaseWsCableTie",
                "BaseWsLabel",
                "BaseWsLeadingPart",
                "BaseWsSurfaceProtection",
                "BaseWsConnectableObject",
                "BaseWsCable",
                "OccWsBundle",
                "BaseWsSpecialComponent",
                "OccWsCavityPlug",
                "OccWsCavitySeal",
                "OccWsInsulator",
                "OccWsLoop",
                "OccWsMultipleSeal",
                "OccWsPart",
                "OccWsRibbonCable",
                "OccWsTerminalStrip",
                "OccWsTwist",
                "OccWsWire",
                "OccWsWireTerminal",
                "BaseWdAccessoryOccurrence",
                "BaseWdCableTie",
                "BaseWdLabel",
                "BaseWdConnectableObject",
                "BaseWdLeadingPart",
                "BaseWdSpecialComponent",
                "BaseWdAssembly",
                "BaseWdSurfaceProtection",
                "BaseWdCable",
                "OccWdBundle",
                "OccWdCavityPlug",
                "OccWdCavitySeal",
                "OccWdInsulator",
                "OccWdLoop",
                "OccWdMultipleSeal",
                "OccWdPart",
                "OccWdRibbonCable",
                "OccWdTerminalStrip",
                "OccWdTwist",
                "OccWdWire",
                "OccWdWireTerminal",
                "OccWsUserDefinedAccessory",
                "OccWdUserDefinedAccessory",
                "OccWsRapidRibbonCable",
                "OccWdRapidRibbonCable",
                "OccWsRapidInsulator",
                "OccWdRapidInsulator",
                "OccWsRapidWire",
                "OccWdRapidWire"
                },
            NullCheckEnabled = false,
            DocumentationPath = "docs/members[@name='Properties']/WireHarness/*",
            DocumentationFile = "../../Documentation/docsOccProperties.xml")]
        public virtual BaseOccurrence PG_Harness
        {
            // Returns the occurrence itself and discards assignments in the base.
            get { return this; }
            set { }
        }

        [Editable(Name = "pgnCableUnit", Description = "pgdCableUnit", Category = "pgcGeneral")]
        public virtual string PG_CableUnit
        {
            get
            {
                // Same lookup as CableUnit but returns an empty string instead of null when there
                // is no cable unit.
                OccCableUnit cu = GetParentCableUnit();

                if (cu == null)
                {
                    return string.Empty;
                }

                return cu.Name;
            }
        }

        /// <summary>
        /// Library part number, or an empty string when there is no entity.
        /// </summary>
        [Editable(Name = "pgnLibraryName", Description = "pgdLibraryName", Category = "pgcGeneral", ReadOnly = true)]
        public virtual string LibraryName => GetLibEntity()?.PartNumber ?? string.Empty;

        [Editable(Name = "pgnLibraryVariant", Description = "pgdLibraryVariant", Category = "pgcGeneral", ReadOnly = true)]
        public virtual string LibraryVariant => GetLibEntity()?.Variant ?? string.Empty;

        /// <summary>
        /// False when no library entity is available.
        /// </summary>
        public virtual bool IsVariant => GetLibEntity()?.IsVariant ?? false;

        public int SupplierID
        {
            get { return _supplierID; }
            // Stores the position without checking its range; GetSupplier handles positions past
            // the end by returning an empty value.
            set
            {
                _supplierID = value;
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        public int ManufacturerID
        {
            get { return _manufacturerID; }
            // Same as SupplierID, for the manufacturer position.
            set
            {
                _manufacturerID = value;
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        /// <summary>
        /// Display string of the supplier at _supplierID, or of the empty PartnameValue when none
        /// exists.
        /// </summary>
        [ApiProperty(ApiName = "Supplier",
            DataRequest = ApiDataReaderRequest.Occurrence,
            PropertyType = "LibraryPartNumber",
            IsReadOnly = false,
            Style = PropertyStyle.Default,
            DocumentationPath = "docs/members[@name='Properties']/Supplier/*",
            DocumentationFile = "../../Documentation/docsOccProperties.xml")]
        public virtual string Supplier => GetCurrentSupplier().GetNameIdDisplayString();

        [ApiProperty(ApiName = "Manufacturer",
            DataRequest = ApiDataReaderRequest.Occurrence,
            PropertyType = "LibraryPartNumber",
            IsReadOnly = false,
            Style = PropertyStyle.Default,
            DocumentationPath = "docs/members[@name='Properties']/Manufacturer/*",
            DocumentationFile = "../../Documentation/docsOccProperties.xml")]
        public virtual string Manufacturer => GetCurrentManufacturer().GetNameIdDisplayString();

        #endregion ProjectPropertyGrid

        #region Part Selection

        #region Part Selection helpers

        /// <summary>
        /// Null when there is no library entity; otherwise the entity's ErpNumber cast to string.
        /// </summary>
        public virtual string GetERPNumber()
        {
            LibEntity le = GetLibEntity();

            if (le == null)
            {
                return null;
            }

            return (string)le.ErpNumber;
        }

        /// <summary>
        /// Part names of the requested type, in library order; empty when there is no entity.
        /// </summary>
        public List<PartnameValue> GetPartProvider(PartnameType type)
        {
            LibEntity le = GetLibEntity();

            List<PartnameValue> pvList = new List<PartnameValue>();

            if (le != null)
            {
                foreach (PartnameValue pv in le.PartNames)
                {
                    if (pv.Type == type)
                    {
                        pvList.Add(pv);
                    }
                }
            }

            return pvList;
        }

        public PartnameValue GetCurrentSupplier()
        {
            return GetSupplier(_supplierID);
        }

        public PartnameValue GetCurrentManufacturer()
        {
            return GetManufacturer(_manufacturerID);
        }

        /// <summary>
        /// The first PartNames entry is always skipped, so for [Internal A, Supplier S, Internal B]
        /// the result is B. An empty PartnameValue is returned when nothing matches.
        /// </summary>
        public PartnameValue GetFirstInternalNr()
        {
            LibEntity le = GetLibEntity();

            if (le == null)
                return new PartnameValue();

            int j = 0;
            foreach (PartnameValue pv in le.PartNames)
            {
                if (j > 0 && pv.Type == PartnameType.Internal)
                {
                    return pv;
                }

                ++j;
            }

            return new PartnameValue();
        }

        /// <summary>
        /// First supplier entry, including the first element of the list; an empty value when none
        /// exists.
        /// </summary>
        public PartnameValue GetFirstSupplier()
        {
            LibEntity le = GetLibEntity();

            if (le == null)
                return new PartnameValue();

            foreach (PartnameValue pv in le.PartNames)
            {
                if (pv.Type == PartnameType.Supplier)
                {
                    return pv;
                }
            }

            return new PartnameValue();
        }

        /// <summary>
        /// First cross-reference entry; an empty value when none exists.
        /// </summary>
        public PartnameValue GetFirstCrossReferenceNr()
        {
            LibEntity le = GetLibEntity();

            if (le == null)
                return new PartnameValue();

            foreach (PartnameValue pv in le.PartNames)
            {
                if (pv.Type == PartnameType.CrossReference)
                {
                    return pv;
                }
            }

            return new PartnameValue();
        }

        /// <summary>
        /// Empty for an invalid GUIDVer or a missing entity; otherwise one entry per alternative
        /// part listed in the library.
        /// </summary>
        public List<GUIDVerClass> GetAlternativeParts()
        {
            var alternatives = new List<GUIDVerClass>();

            if (!new GUIDVer(_libID, _libVersion).isValid())
                return alternatives;

            var le = GetLibEntity();

            if (le == null)
                return alternatives;


            foreach (GUIDVerLinkEntry gve in le.Alternative_Parts)
                alternatives.Add(new GUIDVerClass(gve.GUID, gve.Version));

            return alternatives;
        }

        #endregion Part Selection helpers

        /// <summary>
        /// Null, not empty, when no library entity is found.
        /// </summary>
        public IEnumerable<AttachedDocInfo> GetAttachedDocuments()
        {
            return GetLibEntity()?.AttachedDocuments;
        }

        #endregion Part Selection

        #region TransferSelection

        /// <summary>
        /// The base does not pass its selection on; GetTransferSelectionTo then lists only itself.
        /// </summary>
        public virtual bool TransferSelection
        {
            get { return false; }
        }

        public virtual List<BaseOccurrence> GetTransferSelectionTo()
        {
            return new List<BaseOccurrence>() { this };
        }

        #endregion TransferSelection

        /// <summary>
        /// Planning when there is no library entity; otherwise the numeric status value cast to
        /// PartStatus.
        /// </summary>
        public PartStatus PartStatus
        {
            get
            {
                var leLH = GetLibEntity();

                if (leLH == null)
                {
                    return PartStatus.Planning;
                }

                return (PartStatus)leLH.Status.ValueHolder.NumVal;
            }
        }

        /// <summary>
        /// True when any member of the constraint group built from this occurrence is anchored.
        /// </summary>
        public bool IsPartOfAnchoringChain()
        {
            return GetAnchoringOccurrences().Any();
        }

        /// <summary>
        /// Lazily yields the anchored members of the constraint group, which
        /// BaseOccConstraint.BuildConstraintGroup builds fresh on each call.
        /// </summary>
        public IEnumerable<BaseOccurrence> GetAnchoringOccurrences()
        {
            var cGroup = BaseOccConstraint.BuildConstraintGroup(this);

            foreach (var o in cGroup.Values)
            {
                if (o.Anchored)
                {
                    yield return o;
                }
            }
        }

        /// <summary>
        /// Never anchored in the base, and assignments are ignored.
        /// </summary>
        public virtual bool Anchored { get => false; set { } }

        public bool IsTreeViewOrganizer
        {
            get => _isTreeViewOrganizer;
            set => _isTreeViewOrganizer = value;
        }

        /// <summary>
        /// True when any slave is a constraint; it needs an organizer.
        /// </summary>
        public bool HasContraint()
        {
            return _organizer.GetSlavedOccsFirstIs<BaseOccConstraint>(this) != null;
        }

        public virtual BaseOccurrence PG_AlternativeParts
        {
            get { return this; }
            set { }
        }

        public virtual OccurrenceActionType DisabledActions
        {
            // The Scale bit always follows DisabledScale and other bits come from
            // _disabledActions. For example, with _disabledActions = Scale and DisabledScale
            // false, the result has Scale cleared.
            get
            {
                var result = _disabledActions;

                if (DisabledScale)
                {
                    result |= OccurrenceActionType.Scale;
                }
                else
                {
                    result &= ~OccurrenceActionType.Scale;
                }

                return result;
            }
        }

        /// <summary>
        /// Scaling is disabled in the base; subclasses return false to allow it.
        /// </summary>
        protected virtual bool DisabledScale => true;

        public int LibVersion
        {
            get { return _libVersion; }

            // No dirty notification; callers changing the version must mark the document dirty
            // themselves.
            set
            {
                _libVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets item graphics ID to be rendered at.
        /// </summary>
        public string __OriginalRendID
        {
            get { return _originalRendID; }

            set { _originalRendID = value; }
        }

        /// <summary>
        /// gets/sets parent rendering ID to be used whtn parent is drawn inside some drawing document
        /// </summary>
        public string __ForcedParentID
        {
            get { return _forcedParentID; }

            set { _forcedParentID = value; }
        }

        #region Serialized Properties

        /// <summary>
        /// gets/sets organizer this occurrence belongs to
        /// </summary>
        public FlexBaseOrganizer ParentOrganizer
        {
            get { return _organizer; }

            // Plain assignment with no registration; the organizer-side bookkeeping is done by the
            // organizer itself.
            set { _organizer = value; }
        }

        /// <summary>
        /// Gets or sets flags indicating if this occurrence has independent use of library.
        /// Independent use of library means that library is not needed to display the occurrence
        /// because all properties of library are cached.
        /// </summary>
        public bool Independent
        {
            get { return _independent; }

            // Affects parent resolution in NameWithParent, the OccurrenceInput conversion,
            // GetFirstIdependentMaster and GetComplexEntityRepresentative.
            set { _independent = value; }
        }

        public OCC_TYPE Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        public bool GraphicLoaded
        {
            get { return _graphicLoaded; }

            set { _graphicLoaded = value; }
        }

        public virtual bool RapidPrototype
        {
            get { return _rapidPrototype; }
            // Refreshes the tree name but does not mark the document dirty; it switches the
            // ValueHolder getters between local overrides and library values.
            set
            {
                _rapidPrototype = value;
                ResetTreeViewName();
            }
        }

        #endregion Serialized Properties
    }
}
