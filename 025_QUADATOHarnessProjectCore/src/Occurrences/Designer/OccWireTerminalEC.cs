/*
 * Exposes a wire terminal accessory occurrence whose read-only properties are read from its
 * WireTerminal library entity on every access. When GetLibEntity returns nothing of that type,
 * they fall back to zero lengths, empty text or fixed booleans. The only stored value is the
 * chosen applicator's id, which is serialized with the object. CurrectApplicator takes the first
 * entry of GetApplicatorList as a default when none has been chosen, and its setter marks the
 * document dirty. ShowProperty applies the base filter and then hides OutsideDiameter unless
 * InsulationCrimp is true, so visibility depends on the same library flag the property reads.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using System;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.LibEntities.Enums;
using System.Collections.Generic;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Occurrence that represents wire terminal accessory
    /// </summary>
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWsWireTerminalAccessory")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWdWireTerminalAccessory")]
    [SerializedClass("o3_termEC")]
    public class OccWireTerminalEC : OccAttachedPartEC, IOccTerminal, IDesignerOccurrence, IUVPDOccWireTerminal
    {
        /// <summary>
        /// Id of the applicator related to the wire
        /// </summary>
        [SerializedAttribute("o3_appid")]
        private GUIDVer _applicatorID = new GUIDVer(String.Empty, 0);

        #region Constructors

        /// <summary>
        ///  Initializes a new instance of the <see cref="OccWireTerminalEC"/> class.
        /// </summary>
        public OccWireTerminalEC()
        {
            // Sets the type here because this constructor does not chain to the organizer
            // constructors below, which set it themselves.
            _type = OCC_TYPE.wWIRE_TERMINAL;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccWireTerminalEC"/> class.
        /// </summary>
        /// <param name="organizer">Serialization organizer</param>
        public OccWireTerminalEC(FlexBaseOrganizer organizer)
            : this(organizer, String.Empty, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccWireTerminalEC"/> class.
        /// </summary>
        /// <param name="organizer">Serialization organizer</param>
        /// <param name="libID">Id of occurrence library entity</param>
        /// <param name="libVersion">Version of occurrence library entity</param>
        public OccWireTerminalEC(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
            // Runs after the base constructor, so the type is set last; the one-argument
            // constructor reaches this point with an empty library id and version 0.
            _type = OCC_TYPE.wWIRE_TERMINAL;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Wire terminal specific value.  Resolved from database
        /// </summary>
        [ApiProperty(ApiName = "StrippingLength", DocumentationFile = "../../Documentation/docsOccProperties.xml",
           DocumentationPath = "docs/members[@name='Properties']/StrippingLengthRO/*", PropertyType = "LengthProperty",
           IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnStripLength", Description = "pgdStripLength", Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder StripLength
        {
            // Nothing is cached: the library entity is fetched again on each read, so a newly
            // assigned or changed entity shows up at once.
            get
            {
                // The as-cast yields null both when no entity is attached and when the entity is
                // of another type; both cases take the fallback below.
                WireTerminal wt = GetLibEntity() as WireTerminal;
                if (wt != null)
                {
                    return wt.StripLen.ValueHolder;
                }
                // Falls back to 0.0 in the length unit the settings currently use, so the grid
                // shows a zero length instead of a blank.
                return new ValueHolder(0.0, Settings.GetUnits().Length);
            }
        }

        /// <summary>
        /// Wire terminal specific value.  Resolved from database
        /// </summary>
        [ApiProperty(ApiName = "FixedExtraLength", DocumentationFile = "../../Documentation/docsOccProperties.xml",
           DocumentationPath = "docs/members[@name='Properties']/FixedExtraLength/*", PropertyType = "LengthProperty",
           IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnAddOnLength", Description = "pgdAddOnLength", Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder AddOnLength
        {
            get
            {
                WireTerminal wt = GetLibEntity() as WireTerminal;
                if (wt != null)
                {
                    return wt.AddOnLen.ValueHolder;
                }
                // Uses the same zero-length fallback as StripLength when no WireTerminal entity is
                // found.
                return new ValueHolder(0.0, Settings.GetUnits().Length);
            }
        }

        /// <summary>
        /// Wire terminal specific value.  Resolved from database
        /// </summary>
        [ApiProperty(ApiName = "OutsideDiameter", DocumentationFile = "../../Documentation/docsOccProperties.xml",
           DocumentationPath = "docs/members[@name='Properties']/OutsideDiameter/*", PropertyType = "LengthProperty",
           IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder OutsideDiameter
        {
            // Follows the same lookup and fallback pattern, but ShowProperty hides this property
            // whenever InsulationCrimp is false.
            get
            {
                WireTerminal wt = GetLibEntity() as WireTerminal;
                if (wt != null)
                {
                    return wt.OutsideDiameter.ValueHolder;
                }
                return new ValueHolder(0.0, Settings.GetUnits().Length);
            }
        }

        /// <summary>
        /// Wire terminal specific value.  Resolved from database
        /// </summary>
        [ApiProperty(ApiName = "CrossSection", DocumentationFile = "../../Documentation/docsOccProperties.xml",
           DocumentationPath = "docs/members[@name='Properties']/CrossSection/*", PropertyType = "AreaProperty",
           IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnCoreSize", Description = "pgdCoreSize", Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.AREA)]
        public ValueHolder CoreSizeInterval
        {
            get
            {
                WireTerminal wt = GetLibEntity() as WireTerminal;
                if (wt != null)
                {
                    return wt.CoreSize.ValueHolder;
                }
                return new ValueHolder(0.0, Settings.GetUnits().Length);
            }
        }

        /// <summary>
        /// Wire terminal specific value.  Resolved from database
        /// </summary>
        [ApiProperty(ApiName = "InsulationCrimp", DocumentationFile = "../../Documentation/docsOccProperties.xml",
           DocumentationPath = "docs/members[@name='Properties']/InsulationCrimp/*", PropertyType = "BooleanProperty",
           IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnInsulationCrimp", Description = "pgdInsulationCrimp", Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.BOOL)]
        public bool InsulationCrimp
        {
            get
            {
                WireTerminal wt = GetLibEntity() as WireTerminal;
                // Defaults to true when no WireTerminal entity is found, unlike WithProtection.
                // ShowProperty relies on this, so OutsideDiameter stays visible for an occurrence
                // without library data. The entity's value is converted with an explicit bool
                // cast.
                return (wt == null || (bool)wt.InsulationCrimp);
            }
        }

        /// <summary>
        /// Wire terminal specific value.  Resolved from database
        /// </summary>
        [ApiProperty(ApiName = "BaseMaterial", DocumentationFile = "../../Documentation/docsOccProperties.xml",
           DocumentationPath = "docs/members[@name='Properties']/BaseMaterial/*", PropertyType = "TextProperty",
           IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnBaseMaterial", Description = "pgdBaseMaterial", Category = "pgcAdvanced",
            UnitClass = UNIT_CLASS.STRING)]
        public ValueHolder BaseMaterial
        {
            get
            {
                WireTerminal wt = GetLibEntity() as WireTerminal;
                if (wt != null)
                {
                    return wt.BaseMaterial.ValueHolder;
                }
                // The fallback is an empty text holder rather than a zero length, matching the
                // text type of this property.
                return new ValueHolder(String.Empty);
            }
        }

        /// <summary>
        /// Wire terminal specific value.  Resolved from database
        /// </summary>
        [ApiProperty(ApiName = "Coating", DocumentationFile = "../../Documentation/docsOccProperties.xml",
           DocumentationPath = "docs/members[@name='Properties']/Coating/*", PropertyType = "TextProperty",
           IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnPlating", Description = "pgdPlating", Category = "pgcAdvanced",
            UnitClass = UNIT_CLASS.STRING)]
        public ValueHolder Plating
        {
            get
            {
                WireTerminal wt = GetLibEntity() as WireTerminal;
                if (wt != null)
                {
                    return wt.Plating.ValueHolder;
                }
                return new ValueHolder(String.Empty);
            }
        }

        /// <summary>
        /// Wire terminal specific value.  Resolved from database
        /// </summary>
        [ApiProperty(ApiName = "PullOffForce", DocumentationFile = "../../Documentation/docsOccProperties.xml",
           DocumentationPath = "docs/members[@name='Properties']/PullOffForce/*", PropertyType = "ForceProperty",
           IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnPullOfForce", Description = "pgdPullOfForce", Category = "pgcAdvanced",
            UnitClass = UNIT_CLASS.FORCE)]
        public ValueHolder PullOfForce
        {
            get
            {
                WireTerminal wt = GetLibEntity() as WireTerminal;
                if (wt != null)
                {
                    return wt.PulloffForce.ValueHolder;
                }
                // Falls back to an empty text holder, not a zero force, so nothing is shown when
                // there is no entity.
                return new ValueHolder(String.Empty);
            }
        }

        /// <summary>
        /// Wire terminal specific value.  Resolved from database
        /// </summary>
        [ApiProperty(ApiName = "WithProtection", DocumentationFile = "../../Documentation/docsOccProperties.xml",
           DocumentationPath = "docs/members[@name='Properties']/WithProtection/*", PropertyType = "BooleanProperty",
           IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnWithProtection", Description = "pgdWithProtection", Category = "pgcAdvanced")]
        public bool WithProtection
        {
            get
            {
                WireTerminal wt = GetLibEntity() as WireTerminal;
                // Defaults to false when no entity is found. The && stops before the cast, so the
                // entity's flag is read only when the entity exists.
                return (wt != null && (bool)wt.WithProtection);
            }
        }

        /// <summary>
        /// Wire terminal specific value.  Resolved from database
        /// </summary>
        [Editable(Name = "pgnWireTerminalGender", Description = "pgdWireTerminalGender", Category = "pgcAdvanced",
            UnitClass = UNIT_CLASS.STRING)]
        [ApiProperty(ApiName = "WireTerminalType", CodeSuffix = ".ToString()", IsReadOnly = true,
            PropertyType = "TextProperty", DocumentationFile = "../../Documentation/docsOccProperties.xml",
           DocumentationPath = "docs/members[@name='Properties']/WireTerminalType/*", DataRequest = ApiDataReaderRequest.Read)]
        public String Gender
        {
            get
            {
                WireTerminal wt = GetLibEntity() as WireTerminal;
                if (wt != null)
                {
                    // The gender is held as a number and converted through int to the Gender enum:
                    // a NumVal of 2.0 becomes (Gender)2, and any fraction is truncated.
                    // LRS.Instance.GetEnum, called with the "Library" key, turns that enum value
                    // into the string returned.
                    return LRS.Instance.GetEnum<Gender>("Library", (Gender)(int)wt.Gender.ValueHolder.NumVal);
                }

                // Returns an empty string, not null, when no entity is found, so callers can use
                // the value as text directly.
                return String.Empty;
            }
        }

        /// <summary>
        /// Wire terminal specific value.  Resolved from database
        /// </summary>
        [Editable(Name = "pgnApplicator", Description = "pgdApplicator", Category = "pgcAdvanced",
            Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlApplicator, QUADATO.Harness.Designer")]
        public object PG_Applicator
        {
            // Returns the occurrence itself so the editor type named in the Editable attribute
            // receives the whole object rather than a single value. The property stores nothing.
            get { return this; }
        }

        /// <summary>
        /// From the given connector, provides a collection of applicators for this
        /// connector.
        /// </summary>
        /// <returns>List of applicators to display for the given OccWireTerminalEC</returns>
        public List<Applicator> GetApplicatorList()
        {
            // Created up front so that every path, including the early return, gives a non-null
            // list.
            List<Applicator> ret = new List<Applicator>();

            WireTerminal wireTerminalEnt = GetLibEntity() as WireTerminal;
            // return empty if no library entity is attached
            if (wireTerminalEnt == null)
                return ret;

            // Order follows the entity's Applicators collection, and CurrectApplicator takes index
            // 0 as its default, so this order decides which applicator is chosen first.
            foreach (GUIDVerClass appID in wireTerminalEnt.Applicators)
            {
                // Converts each GUIDVerClass to the GUIDVer that LibraryPool.GetEntity takes.
                GUIDVer id = appID;
                LibEntity cEnt = LibraryPool.GetEntity(id, true, false);
                // Ids the pool cannot resolve are skipped, so the result can be shorter than the
                // entity's Applicators collection.
                if (cEnt != null)
                    ret.Add(cEnt as Applicator);
            }
            return ret;
        }

        /// <summary>
        /// Gets or sets the currectly selected applicator
        /// </summary>
        public Applicator CurrectApplicator
        {
            get
            {
                // An empty GUID is the state set by the field initializer, meaning no applicator
                // has been chosen yet.
                if (_applicatorID.GUID == String.Empty)
                {
                    List<Applicator> appList = GetApplicatorList();
                    if (appList.Count > 0)
                    {
                        // Stores the first applicator's id so later reads go straight to the pool
                        // lookup below. Unlike the setter, this getter does not call
                        // SetDocumentDirty. Example: with applicators A and B listed, the first
                        // read returns A and records A's id.
                        _applicatorID = appList[0].GuidVer;
                        return appList[0];
                    }
                    // Returns null when no entity is attached or none of its applicator ids
                    // resolve; the id stays empty, so the next read tries the list again.
                    return null;
                }

                // Once an id is stored, it is looked up directly; the result is null if the pool
                // does not find it or the entity found is not an Applicator.
                return LibraryPool.GetEntity(_applicatorID, true, false) as Applicator;
            }
            set
            {
                // The value must be non-null because its GuidVer is read. The id goes into the
                // serialized field, so the choice persists with the occurrence.
                _applicatorID = value.GuidVer;
                // Marks the document as changed so the new applicator choice is saved.
                SetDocumentDirty();
            }
        }

        #endregion

        #region Method Overrides

        /// <summary>
        /// Filters desired properties
        /// </summary>
        /// <param name="name">Name of the prop</param>
        /// <returns>True on desired props otherwise false</returns>
        public override bool ShowProperty(string name)
        {
            // The base filter runs first, so anything it hides stays hidden whatever the checks
            // below decide.
            if (!base.ShowProperty(name))
            {
                return false;
            }

            if ("OutsideDiameter" == name)
            {
                // Hides OutsideDiameter whenever InsulationCrimp is false. Example: an entity with
                // InsulationCrimp false hides it, while having no entity at all makes
                // InsulationCrimp true and keeps it visible.
                if (!InsulationCrimp)
                {
                    return false;
                }
            }

            // Every other name the base filter accepts is shown.
            return true;
        }

        #endregion
    }
}
