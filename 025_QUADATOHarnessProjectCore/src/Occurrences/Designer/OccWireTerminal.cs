/*
 * Models a wire terminal attached to a node occurrence. Most properties are read-only views of the
 * library WireTerminal entity, and each has a fixed fallback when that entity cannot be resolved.
 * Node links and the accessory master come from the organizer's relations. Harness-ID separation
 * is forwarded from whatever the node is connected to. The chosen applicator is stored as a
 * serialized GUIDVer; if none is stored, it defaults lazily to the first applicator that the
 * library lists for this terminal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.PlatformCore;
using Enum = System.Enum;
using WireTerminalGender = QUADATO.Harness.Core.LibEntities.Enums.Gender;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWsWireTerminal")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk, ApiName = "OccWdWireTerminal")]
    [SerializedClass("o3_term")]
    public class OccWireTerminal : OccAttachedPart, IHarnessSeparator, IOccTerminal, IUVPDOccWireTerminal
    {
        public OccWireTerminal()
        {
            _type = OCC_TYPE.wWIRE_TERMINAL;
        }

        public OccWireTerminal(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
            _type = OCC_TYPE.wWIRE_TERMINAL;
        }

        public int PinCount
        {
            get
            {
                WireTerminal wireTerminalEnt = this.GetLibEntity() as WireTerminal;
                // Returns 0 both when the entity is missing and when it has no Pins collection.
                if ((wireTerminalEnt == null) || (wireTerminalEnt.Pins == null))
                    return 0;
                return wireTerminalEnt.Pins.Count;
            }
        }

        public OccNode Node
        {
            get
            {
                // Takes the first master node, or null if the terminal has no node master.
                return this._organizer.GetMasterOccsIs<OccNode>(this).FirstOrDefault();
            }
        }

        public IEnumerable<OccNode> Nodes
        {
            // This gives all master nodes, while Node keeps only the first of them.
            get { return _organizer.GetMasterOccsIs<OccNode>(this); }
        }

        /// <summary>
        ///     return harness ID separation from connected pin or consctuction point has been set as true
        /// </summary>
        public bool HarnessIDSeparation
        {
            get
            {
                OccNode node = _organizer.GetMasterOccsFirstIs<OccNode>(this) as OccNode;
                if (node != null)
                {
                    // A construction point on the node is checked first. The connected pin is used
                    // only when no construction point exists.
                    BaseOccurrence c = node.GetConnectedCPoint();
                    if (c == null)
                        c = node.GetConnectedPin(false) as BaseOccurrence;

                    var sep = c as IHarnessSeparator;
                    // The flag is forwarded from the connected object only if it implements
                    // IHarnessSeparator; otherwise, or when there is no node, the result is false.
                    if (sep != null)
                        return sep.HarnessIDSeparation;
                }
                return false;
            }
            // Assignments are discarded; the value is always derived from the node's connection.
            set { }
        }

        [EditableAttribute(Name = "pgnStripLength", Description = "pgdStripLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        [ApiProperty(
            ApiName = "StrippingLength",
            DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/StrippingLengthRO/*",
            PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public ValueHolder StripLength
        {
            get
            {
                var wt = GetLibEntity() as WireTerminal;
                // Falls back to 0.0 in the current length unit when the entity is not a
                // WireTerminal.
                return wt != null ? wt.StripLen.ValueHolder : new ValueHolder(0.0, Settings.GetUnits().Length);
            }
        }

        [EditableAttribute(Name = "pgnAddOnLength", Description = "pgdAddOnLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        [ApiProperty(
            ApiName = "FixedExtraLength",
            DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/FixedExtraLength/*",
            PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public ValueHolder AddOnLength
        {
            get
            {
                var wt = GetLibEntity() as WireTerminal;
                return wt != null ? wt.AddOnLen.ValueHolder : new ValueHolder(0.0, Settings.GetUnits().Length);
            }
        }

        [EditableAttribute(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        [ApiProperty(
            ApiName = "OutsideDiameter",
            DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/OutsideDiameter/*",
            PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public ValueHolder OutsideDiameter
        {
            get
            {
                var wt = GetLibEntity() as WireTerminal;

                return wt != null ? wt.OutsideDiameter.ValueHolder : new ValueHolder(0.0, Settings.GetUnits().Length);
            }
        }

        [EditableAttribute(Name = "pgnInsulationCrimp", Description = "pgdInsulationCrimp", Category = "pgcGeneral", UnitClass = UNIT_CLASS.BOOL)]
        [ApiProperty(
            ApiName = "InsulationCrimp",
            DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/InsulationCrimp/*",
            PropertyType = "BooleanProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public Boolean InsulationCrimp
        {
            get
            {
                var wt = GetLibEntity() as WireTerminal;

                // Defaults to true when no entity is resolved, unlike WithProtection, which
                // defaults to false. ShowProperty relies on this value to decide whether
                // OutsideDiameter is visible.
                return wt == null || wt.InsulationCrimp;
            }
        }

        [EditableAttribute(Name = "pgnCoreSize", Description = "pgdCoreSize", Category = "pgcGeneral", UnitClass = UNIT_CLASS.AREA)]
        [ApiProperty(
            ApiName = "CrossSection",
            DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CrossSection/*",
            PropertyType = "AreaProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public ValueHolder CoreSizeInterval
        {
            get
            {
                var wt = GetLibEntity() as WireTerminal;
                // Falls back to a zero value when the entity is missing.
                return wt != null ? wt.CoreSize.ValueHolder : new ValueHolder(0.0, Settings.GetUnits().Length);
            }
        }

        [EditableAttribute(Name = "pgnBaseMaterial", Description = "pgdBaseMaterial", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.STRING)]
        [ApiProperty(
            ApiName = "BaseMaterial",
            DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/BaseMaterial/*",
            PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public ValueHolder BaseMaterial
        {
            get
            {
                var wt = GetLibEntity() as WireTerminal;
                // Text properties fall back to an empty-string ValueHolder rather than null.
                return wt != null ? wt.BaseMaterial.ValueHolder : new ValueHolder("");
            }
        }

        [EditableAttribute(Name = "pgnPlating", Description = "pgdPlating", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.STRING)]
        [ApiProperty(
            ApiName = "Coating",
            DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Coating/*",
            PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public ValueHolder Plating
        {
            get
            {
                var wt = GetLibEntity() as WireTerminal;
                return wt != null ? wt.Plating.ValueHolder : new ValueHolder("");
            }
        }

        [EditableAttribute(Name = "pgnPullOfForce", Description = "pgdPullOfForce", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.FORCE)]
        [ApiProperty(
            ApiName = "PullOffForce",
            DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/PullOffForce/*",
            PropertyType = "ForceProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public ValueHolder PullOfForce
        {
            get
            {
                var wt = GetLibEntity() as WireTerminal;
                return wt != null ? wt.PulloffForce.ValueHolder : new ValueHolder("");
            }
        }

        [EditableAttribute(Name = "pgnWithProtection", Description = "pgdWithProtection", Category = "pgcAdvanced")]
        [ApiProperty(
            ApiName = "WithProtection",
            DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/WithProtection/*",
            PropertyType = "BooleanProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public Boolean WithProtection
        {
            get
            {
                var wt = GetLibEntity() as WireTerminal;

                // False when no entity is resolved.
                return wt != null && wt.WithProtection;
            }
        }

        [EditableAttribute(Name = "pgnWireTerminalGender", Description = "pgdWireTerminalGender", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.STRING)]
        [ApiProperty(
            ApiName = "WireTerminalType", CodeSuffix = ".ToString()", IsReadOnly = true,
            DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/WireTerminalType/*",
            PropertyType = "TextProperty", DataRequest = ApiDataReaderRequest.Read)]
        public String Gender
        {
            get
            {
                var wt = GetLibEntity() as WireTerminal;
                // The stored numeric value is cast to int, which truncates (1.7 becomes 1), then
                // cast to the gender enum and localized through LRS under "Library". Returns an
                // empty string without an entity.
                return wt != null ? LRS.Instance.GetEnum("Library", (WireTerminalGender)(int)wt.Gender.ValueHolder.NumVal) : String.Empty;
            }
        }

        [EditableAttribute(Name = "pgnApplicator", Description = "pgdApplicator", Category = "pgcAdvanced",
            Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlApplicator, QUADATO.Harness.Designer")]
        public Object PG_Applicator { get { return this; } }

        IEnumerable<GUIDVerClass> GetApplicatorGVs()
        {
            WireTerminal occ = GetLibEntity() as WireTerminal;
            // Yields the applicator references listed in the library entity, or an empty list when
            // the entity is missing.
            return occ != null ? occ.Applicators : new GUIDVerList();
        }

        public List<Applicator> GetApplicatorList()
        {
            // Resolves each reference through LibraryPool, drops results that are null or not
            // Applicators, and keeps the library order. Unresolvable references therefore never
            // appear in the list.
            return
                GetApplicatorGVs()
                    .Select(gv => LibraryPool.GetEntity(gv, true, true) as Applicator)
                    .WhereNotNull()
                    .ToList();
        }

        /// <summary>
        /// The persisted applicator choice; an empty GUID string means no explicit selection yet.
        /// </summary>
        [Serialized("o3_appid")]
        GUIDVer _applicatorID = new GUIDVer(String.Empty, 0);

        public Applicator CurrectApplicator
        {
            get
            {
                // With no stored choice, the first resolvable applicator is taken and remembered.
                // For example, with the list [A, B] this stores A.GuidVer and returns A, and later
                // reads look A up by its id. The document is not marked dirty here, and the result
                // is null when the list is empty.
                if (_applicatorID.GUID == String.Empty)
                {
                    // ReSharper disable PossibleMultipleEnumeration
                    List<Applicator> l = GetApplicatorList();
                    if (l.Count > 0)
                    {
                        _applicatorID = l[0].GuidVer;
                        return l[0];
                    }
                    // ReSharper restore PossibleMultipleEnumeration
                    return null;
                }
                // A stored id is looked up directly; the result is null if it no longer resolves
                // to an Applicator.
                return LibraryPool.GetEntity(_applicatorID, true, false) as Applicator;
            }
            set
            {
                // value must not be null because its GuidVer is read directly. Marking the
                // document dirty records the changed selection.
                _applicatorID = value.GuidVer;
                SetDocumentDirty();
            }
        }

        public override Boolean ShowProperty(String name)
        {
            // The base class can hide any property first; this override only adds a further
            // restriction.
            if (!base.ShowProperty(name)) return false;

            // OutsideDiameter is shown only when InsulationCrimp is true, including the
            // default-true case with no entity.
            if (name == "OutsideDiameter") return InsulationCrimp;

            return true;
        }

        public override List<GUIDVerClass> GetUsedLibObjects()
        {
            var result = base.GetUsedLibObjects();

            // Adds every resolvable applicator to the base list of used library objects; ids that
            // do not resolve are skipped because GetApplicatorList filters them.
            result.AddRange(GetApplicatorList().Select(ap => new GUIDVerClass(ap.GuidVer)));

            return result;
        }

        public override BaseOccurrence GetAccessoryMaster()
        {
            // Uses the object of the first accessory relation to a master; null when there is no
            // relation or the object is not a BaseOccurrence.
            return GetAccessoryRelationsToMaster().FirstOrDefault()?.GetObject() as BaseOccurrence;
        }

        public static bool CanAddTerminal(OccNode onNode)
        {
            // A terminal may be added only to a non-null node that has no wire terminal yet.
            return onNode != null && onNode.GetWireTerminal() == null;
        }
    }
}
