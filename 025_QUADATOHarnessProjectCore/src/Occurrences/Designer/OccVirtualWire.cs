/*
 * Represents a wire that runs inside a cable in the flexible project and exists only as part of
 * that cable. Most of its properties come from the catalog sub-entity returned by GetLibSubEntity.
 * That entity is cast to CableEntWire, CableEntShield, ILibWireBase or ILibWire, and each property
 * falls back to an empty string or a zero ValueHolder when the cast fails. Rapid-prototype state
 * and deletability follow the top cable. When the top cable is an OccFlatCable, the length is the
 * distance between the flat superpins at the wire's start and end nodes. That distance is cached
 * under "RawLen", recomputed by the FlexDesigner organizer, and the nodes' add-on lengths are
 * added to it. Pin-based lookups find this wire's OccNode through the organizer's slaved
 * occurrences and read terminal, strip or add-on data from it.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore.P8Objects;
using LibEntities = QUADATO.Harness.Core.LibEntities;
using Props = QUADATO.Harness.Core.Props;
using Settings = QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Representation of OccVirtualWire in all branches of the flexible project
    /// </summary>
    [Serializable]
    [ApiClass(ApiName = "OccWsRibbonCableWire", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic)]
    [ApiClass(ApiName = "OccWdRibbonCableWire", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Device)]
    [ApiClass(ApiName = "OccWsRapidRibbonCableWire", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic)]
    [ApiClass(ApiName = "OccWdRapidRibbonCableWire", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Device)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "P8Exportable" }, IgnoreOnlyInClassApiNames = new string[] { "OccWsRapidRibbonCableWire", "OccWdRapidRibbonCableWire" })]
    [ApiPropertyRedefine(ApiName = "Length", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Length/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ProjectData, HpdName = "Length_VH", DerivationCase = MemberDerivationCase.Derived)]
    [SerializedClass("o3_virtwire")]
    public class OccVirtualWire : OccCablesSubpart, IOccWire, IFlexibleLength
    {
        [SerializedAttribute("col")]
        protected FlexColor _color = FlexColor.Invalid;
        // An empty string means no imprint has been set; the Imprint getter replaces it with the
        // catalog default and stores that default here.
        [SerializedAttribute("imprint")]
        protected string _imprint = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        public OccVirtualWire()
            : base()
        {
            // Both constructors call Init, so a parameterless (deserialized) instance and an
            // organizer-created instance start with the same type, flags and object id.
            Init();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public OccVirtualWire(FlexBaseOrganizer organizer)
            : base(organizer)
        {
            Init();
        }

        /// <summary>
        /// Init internaly
        /// </summary>
        private void Init()
        {
            this._type = OCC_TYPE.wVIRTUAL_WIRE;
            this._treeNodeVisible = true;
            // A non-independent wire reads RapidPrototype from its top cable, and writes to that
            // property are dropped.
            base._independent = false;
            // Translate, rotate, scale and visibility actions are disabled because the wire's
            // placement is driven by its cable.
            this._disabledActions = OccurrenceActionType.Translate | OccurrenceActionType.Rotate | OccurrenceActionType.Scale | OccurrenceActionType.Visibility;
            this._fullObjectId = new Harness.PlatformCore.P8Objects.FullObjectId(18, -1);
            // If stored data still carries a "p8objid" field, the loaded value is discarded and
            // the fixed id set above is restored, so persisted ids never replace it.
            this.AddRemovedField("p8objid", typeof(FullObjectId), value => this._fullObjectId = new Harness.PlatformCore.P8Objects.FullObjectId(18, -1), null);
            // "isshield" is registered with no handlers, so an old stored value is accepted on
            // load and then ignored.
            this.AddRemovedField("isshield", typeof(Boolean), null, null);
        }

        /// <summary>
        /// See base
        /// </summary>
        public override bool CanDelete
        {
            get
            {
                // The wire is deletable when it has no top cable or the top cable is in
                // rapid-prototype mode. A top cable that is not a BaseOccurrence also yields null
                // here and so allows deletion.
                BaseOccurrence parent = this.GetTopCable() as BaseOccurrence;
                return parent == null || parent.RapidPrototype;
            }
        }

        /// <summary>
        /// See base
        /// </summary>
        public override ExchElOptions ElOptions
        {
            get
            {
                return base.ElOptions;
            }
            set
            {
                // The nodes are copied into a List<BaseOccurrence> because PropagateElOptions
                // takes that element type. The new options reach the nodes before this wire stores
                // its own value.
                List<BaseOccurrence> branche = new List<BaseOccurrence>();
                foreach (OccNode node in this.GetNodes())
                    branche.Add(node);
                this.PropagateElOptions(branche, value);
                base.ElOptions = value;
            }
        }

        /// <summary>
        /// <see cref="BaseOccurrence.ShowProperty"/>
        /// </summary>
        public override bool ShowProperty(string name)
        {
            // The base class can veto any property first; the checks below can only hide more
            // properties, never show one that the base hides.
            if (!base.ShowProperty(name))
                return false;

            // The stripe colour row appears only outside rapid-prototype mode and only when the
            // catalog colour has a valid minor part. A wire whose minor colour is invalid gets no
            // stripe row.
            if (StringComparer.Ordinal.Equals("PG_StripColor", name))
            {
                if (!this.RapidPrototype)
                {
                    FlexMultiColor col = this.Color;
                    return col.Minor.IsValid();
                }
                else
                {
                    return false;
                }
            }

            // ERP number, supplier and manufacturer rows are hidden for this wire regardless of
            // state.
            if (name == "ERPNumber")
                return false;

            if (name == "PG_SupplierID")
                return false;

            if (name == "PG_ManufacturerID")
                return false;

            // The harness row is hidden when the organizer finds a master OccFlatCable for this
            // wire; in every other case it falls through to true.
            if (name == "PG_Harness")
            {
                if (this._organizer.GetMasterOccsFirst<OccFlatCable>(this) != null)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// See base
        /// </summary>
        public override List<Harness.Core.Relations.DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, Core.Relations.RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            // The out values default to "stop here, no action, no data", so any action other than
            // the one handled below ends propagation with an empty command list.
            outData = null;
            outAction = RelationAction.Nothing;
            outContinue = false;
            outForcedInvoker = forcedInvoker;
            List<Harness.Core.Relations.DynamicCommandItem> items = new List<Core.Relations.DynamicCommandItem>();
            if (action == RelationAction.To3DTransformationInternal)
            {
                // The wire reacts to the internal 3D transformation only when a cable forced it,
                // or when the previous invoker was a cable, a cables subpart or a flat cable.
                if (Core.Utils.Utils.ObjectIs<OccCable>(forcedInvoker) || Core.Utils.Utils.ObjectIs<OccCable>(prevInvoker) || Core.Utils.Utils.ObjectIs<OccCablesSubpart>(prevInvoker) ||
                    Core.Utils.Utils.ObjectIs<OccFlatCable>(prevInvoker))
                {
                    // The wire queues its own transformation command and keeps the same action
                    // flowing onward with outContinue set.
                    items.Add(new Harness.Core.Relations.DynamicCommandItem(this, DynamicCommands.To3DTransformationActionInternal, null));
                    outAction = RelationAction.To3DTransformationInternal;
                    outContinue = true;
                }
            }
            return items;
        }

        /// <summary>
        /// If OccVirtualWire is CPL (cabling pattern line) and is part of SuperCable  in Wire Designer or RapidPrototype mode then returns True.
        /// OccVirtualWire("StrandWire(CPL)") -> Child of OccVirtualWire("OVERHANG") -> Child of OccCableSubpart("SuperCable") -> Child of OccCable("Supercable")
        /// </summary>
        public override bool RapidPrototype
        {
            get
            {
                // An independent wire keeps its own flag. Otherwise the top cable's flag is used,
                // which must implement IOccRapidPrototypeable, and false is returned when there is
                // no top cable.
                if (this.Independent)
                {
                    return base.RapidPrototype;
                }
                else
                {
                    // the cable is not independent.
                    IOccCable cable = this.GetTopCable();
                    return cable != null ? ((IOccRapidPrototypeable)cable).RapidPrototype : false;
                }
            }
            set
            {
                // Writes are silently ignored while the wire is not independent, because the value
                // is then derived from the cable.
                if (this.Independent)
                    base.RapidPrototype = value;
            }
        }

        // The catalog's MaxBendRadius_VH is published under the API name MinBendRadiusFactor with
        // a ratio unit.
        [ApiProperty(ApiName = "MinBendingRadiusFactor", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MinBendingRadiusFactor/*", PropertyType = "DecimalProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ProjectData)]
        [EditableAttribute(Name = "pgnMaxBendRadius", Description = "pgdMaxBendRadius", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.RATIO)]
        public ValueHolder MinBendRadius_VH
        {
            get
            {
                // Only a CableEntWire supplies a bend radius; any other entity gives zero in the
                // default ratio unit.
                CableEntity entity = this.GetLibSubEntity();
                LibEntities.CableEntWire entWire = entity as LibEntities.CableEntWire;
                if (entWire != null)
                    return entWire.MaxBendRadius_VH;

                return new ValueHolder(0.0, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.RATIO));
            }
        }

        [EditableAttribute(Name = "pgnLength", Description = "pgdLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public override ValueHolder Length_VH
        {
            get
            {
                // Returns the non-rounded length directly, so this displayed length carries
                // flat-cable recomputation and add-ons but no rounding of its own.
                return this.NonRoundedLength_VH;
            }
        }

        /// <summary>
        /// <see cref="OccWireBase.NonRoundedLength_VH"/>
        /// </summary>
        public override ValueHolder NonRoundedLength_VH
        {
            get
            {
                // The base value is the result whenever no flat-cable length exists, which
                // GetRawLengthFromFlatCable signals with -1.
                ValueHolder vh = base.NonRoundedLength_VH;

                float rawLength = GetRawLengthFromFlatCable();
                if (rawLength >= 0)
                {
                    // A length of 0 or more is produced only when the top cable is an
                    // OccFlatCable, so GetTopCable is non-null here; the organizer must be a
                    // FlexDesigner. For example, if RecomputeLength returns 102 and the two nodes
                    // add 5 and 3, the result is 110.
                    vh.NumVal = ((FlexDesigner)this._organizer).RecomputeLength(rawLength, (float)this.GetTopCable().RawLength_VH.NumVal);
                    vh.NumVal += this.GetAddOnLength();
                }

                return vh;
            }
        }

        /// <summary>
        /// <see cref="OccWireBase.RawLength_VH"/>
        /// </summary>
        public override ValueHolder RawLength_VH
        {
            get
            {
                // Like NonRoundedLength_VH, but it substitutes the plain flat-cable distance
                // without recomputation or node add-ons.
                ValueHolder vh = base.RawLength_VH;

                float rawLength = GetRawLengthFromFlatCable();
                if (rawLength >= 0)
                {
                    vh.NumVal = rawLength;
                }

                return vh;
            }
        }

        [ApiProperty(ApiName = "ConnectedPins", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ConnectedPins/*", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ProjectData, DerivationCase = MemberDerivationCase.Derived)]
        [EditableAttribute(Name = "pgnConnectedPins", Description = "pgdConnectedPins", Category = "pgcGeneral")]
        public string ConnectedPinsUI
        {
            get
            {
                // The text is built by the shared OccSingleWireBase helper, so the format matches
                // single wires.
                return OccSingleWireBase.GetConnectedPinsInfo(this);
            }
        }

        [ApiProperty(ApiName = "Imprint", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Imprint/*", PropertyType = "TextProperty", DataRequest = ApiDataReaderRequest.ProjectData, DerivationCase = MemberDerivationCase.Derived)]
        [EditableAttribute(Name = "pgnImprint", Description = "pgdImprint", Category = "pgcAdvanced")]
        public string Imprint
        {
            get
            {
                // The default is fetched lazily and stored, so later catalog changes no longer
                // appear once it is non-empty. If the catalog default is also empty, the lookup
                // repeats on every read.
                if (this._imprint == string.Empty)
                    this._imprint = this.GetDefaultImprint();

                return this._imprint;
            }
            set
            {
                // The document is marked dirty so the value is saved, and the tree label is
                // rebuilt. Assigning an empty string makes the next read restore the catalog
                // default.
                this._imprint = value;
                this.SetDocumentDirty();
                this.ResetTreeViewName();
            }
        }

        /// <summary>
        /// Return default imprint specified in catalog for particular OccWireBase.
        /// </summary>
        /// <returns>Default imprint.</returns>
        private string GetDefaultImprint()
        {
            // Entities that do not implement ILibWireBase yield an empty imprint.
            LibEntities.ILibWireBase iwb = this.GetLibSubEntity() as LibEntities.ILibWireBase;
            if (iwb != null)
                return iwb.Imprint_str;
            else
                return "";
        }

        [EditableAttribute(Name = "pgnLibraryName", Description = "pgdLibraryName", Category = "pgcGeneral", ReadOnly = true)]
        public override string LibraryName
        {
            get
            {
                // An empty string is returned when no catalog entity is attached.
                CableEntity entity = this.GetLibSubEntity();
                return entity != null ? entity.Name : string.Empty;
            }
        }

        [ApiProperty(ApiName = "Strands", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Strands/*", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ProjectData)]
        [EditableAttribute(Name = "pgnStrands", Description = "pgdStrands", Category = "pgcAdvanced")]
        public string Strands
        {
            get
            {
                // Strands exist only on CableEntWire entities; all others report an empty string.
                CableEntity entity = this.GetLibSubEntity();
                LibEntities.CableEntWire entWire = entity as LibEntities.CableEntWire;
                if (entWire != null)
                    return entWire.Strands;

                return string.Empty;
            }
        }

        [ApiProperty(ApiName = "MaterialCode", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaterialCode/*", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ProjectData, DerivationCase = MemberDerivationCase.Derived)]
        [EditableAttribute(Name = "pgnMaterialCode", Description = "pgdMaterialCode", Category = "pgcAdvanced")]
        public string MaterialCode
        {
            get
            {
                // Material code is read through ILibWireBase, so any catalog type implementing it
                // qualifies, not only CableEntWire.
                LibEntities.ILibWireBase iwb = this.GetLibSubEntity() as LibEntities.ILibWireBase;
                if (iwb != null)
                    return iwb.MaterialCode_str;
                else
                    return string.Empty;
            }
        }

        [EditableAttribute(Name = "pgnProductCode", Description = "pgdProductCode", Category = "pgcAdvanced", ReadOnly = true)]
        public string ColorCode
        {
            get
            {
                // The wire entity is tried first and the shield entity second, so a shield
                // sub-entity still reports its colour code.
                CableEntity entity = this.GetLibSubEntity();
                LibEntities.CableEntWire entWire = entity as LibEntities.CableEntWire;
                if (entWire != null)
                    return entWire.ColorCode;

                LibEntities.CableEntShield entShield = entity as LibEntities.CableEntShield;
                if (entShield != null)
                    return entShield.ColorCode;

                return string.Empty;
            }
        }

        [ApiProperty(ApiName = "CrossSection", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CrossSection/*", PropertyType = "AreaProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ProjectData, DerivationCase = MemberDerivationCase.Derived)]
        [EditableAttribute(Name = "pgnCoreSize", Description = "pgdCoreSize", Category = "pgcGeneral", UnitClass = UNIT_CLASS.AREA)]
        public ValueHolder CoreDiameter
        {
            get
            {
                // The catalog CoreSize is returned here and published as CrossSection with an area
                // unit.
                LibEntities.ILibWireBase iwb = this.GetLibSubEntity() as LibEntities.ILibWireBase;
                return iwb != null ? iwb.CoreSize.ValueHolder : new ValueHolder(0.0, 1);
            }
        }

        [ApiProperty(ApiName = "OutsideDiameter", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/OutsideDiameter/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ProjectData, DerivationCase = MemberDerivationCase.Derived)]
        [EditableAttribute(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder OutsideDiameter
        {
            get
            {
                // A wire uses its catalog outside diameter. A shield uses its CoreDiameter in the
                // default length unit. Anything else gives zero.
                CableEntity entity = this.GetLibSubEntity();
                LibEntities.CableEntWire entWire = entity as LibEntities.CableEntWire;
                if (entWire != null)
                    return entWire.OutDiameter_VH;

                LibEntities.CableEntShield entShield = entity as LibEntities.CableEntShield;
                if (entShield != null)
                    return new ValueHolder(entShield.CoreDiameter, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));

                return new ValueHolder(0.0, 1);
            }
        }

        [ApiProperty(ApiName = "Resistivity", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Resistivity/*", PropertyType = "ResistivityProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ProjectData)]
        [EditableAttribute(Name = "pgnResistivity", Description = "pgdResistivity", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.RESISTIVITY)]
        public ValueHolder Resistivity
        {
            get
            {
                // Resistivity, like MaxVoltage and MaxCurrent below, exists only on CableEntWire
                // and falls back to zero for other entities.
                CableEntity entity = this.GetLibSubEntity();
                LibEntities.CableEntWire entWire = entity as LibEntities.CableEntWire;
                if (entWire != null)
                    return entWire.Resistivity.ValueHolder;

                return new ValueHolder(0.0, 1);
            }
        }

        [ApiProperty(ApiName = "MaxVoltage", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaxVoltage/*", PropertyType = "VoltageProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ProjectData)]
        [EditableAttribute(Name = "pgnMaxVoltage", Description = "pgdMaxVoltage", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.VOLTAGE)]
        public ValueHolder MaxVoltage
        {
            get
            {
                CableEntity entity = this.GetLibSubEntity();
                LibEntities.CableEntWire entWire = entity as LibEntities.CableEntWire;
                if (entWire != null)
                    return entWire.Voltage.ValueHolder;

                return new ValueHolder(0.0, 1);
            }
        }

        [ApiProperty(ApiName = "MaxCurrent", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaxCurrent/*", PropertyType = "CurrentProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ProjectData)]
        [EditableAttribute(Name = "pgnMaxCurrent", Description = "pgdMaxCurrent", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.CURRENT)]
        public ValueHolder MaxCurrent
        {
            get
            {
                CableEntity entity = this.GetLibSubEntity();
                LibEntities.CableEntWire entWire = entity as LibEntities.CableEntWire;
                if (entWire != null)
                    return entWire.Current.ValueHolder;

                return new ValueHolder(0.0, 1);
            }
        }

        public string ElClass
        {
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }

        public string SeparationCode
        {
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }

        public bool Insulation
        {
            get
            {
                // The numeric catalog value is converted with Convert.ToBoolean, so any non-zero
                // value means insulated. When the entity is not a wire, the result is true.
                CableEntity entity = this.GetLibSubEntity();
                LibEntities.CableEntWire entWire = entity as LibEntities.CableEntWire;
                if (entWire != null)
                    return Convert.ToBoolean(entWire.Insulation.ValueHolder.NumVal);

                return true;
            }
        }

        public override float GetAddOnLength()
        {
            // Adds every node's add-on length; nodes contributing 5 and 3 give 8. A wire without
            // nodes gives 0.
            float length = 0;
            foreach (OccNode node in this.GetNodes())
            {
                length += node.GetAddOnLength();
            }
            return length;
        }

        /// <summary>
        /// Returns sum of strip lengths.
        /// </summary>
        /// <returns>Sum of strip lengths.</returns>
        protected override float GetStripLengthTotal()
        {
            float length = 0;
            return length;
        }

        /// <summary>
        /// Returns true if parent entity is twisted.
        /// </summary>
        /// <returns>True / false.</returns>
        public bool IsTwisted()
        {
            // Twisted means the parent entity is an OccCablesTwist or an OccCablesTwistGraph; any
            // other parent, including none, gives false.
            IOccCablesSubpart csp = this.GetParentEntity();
            return Core.Utils.Utils.IsTypeof<OccCablesTwist>(csp) || Core.Utils.Utils.IsTypeof<OccCablesTwistGraph>(csp);
        }

        /// <summary>
        /// Returns length coming from FlatCable, <see cref="OccWireBase.GetLength(bool)"/>
        /// </summary>
        private float GetRawLengthFromFlatCable()
        {
            float len;
            // The distance is cached under "RawLen". The -1 result for a non-flat top cable is not
            // cached, so it is rechecked on every call.
            if (!this.Cache_TryGetValueAs<float>("RawLen", out len))
            {
                len = -1.0f;
                OccFlatCable cable = this.GetTopCable() as OccFlatCable;
                if (cable != null)
                {
                    OccNodeStart nodeStart;
                    OccNodeEnd nodeEnd;
                    // SortNodes determines which of the wire's nodes is the start and which is the
                    // end, so the distance is always measured from start to end.
                    OccWireBase.SortNodes(this.GetNodes(), out nodeStart, out nodeEnd);

                    // The distance is taken between the flat superpins found at both ends and
                    // stored in the cache before it is returned.
                    len = cable.GetDistance(GetFlatSuperpin(nodeStart), GetFlatSuperpin(nodeEnd), false);
                    this.Cache_Put("RawLen", len);
                }
            }
            return len;
        }

        /// <summary>
        /// Return FlatSubPin from OccNode
        /// </summary>
        private OccFlatSuperPin GetFlatSuperpin(OccNode node)
        {
            // The control point connected to the node is preferred. If it is not a flat superpin,
            // the MetaPin of the node's connected pin is used. The result is null when neither
            // applies.
            OccFlatSuperPin fs = node.GetConnectedCPoint() as OccFlatSuperPin;
            if (fs == null)
            {
                IOccPin pin = node.GetConnectedPin(false);
                if (pin != null)
                    fs = pin.MetaPin as OccFlatSuperPin;
            }
            return fs;
        }

        [ApiProperty(ApiName = "Color", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Color/*", PropertyType = "ColorProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ProjectData, DerivationCase = MemberDerivationCase.Derived)]
        [EditableAttribute(Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral", ReadOnly = true)]
        public FlexColor Color_PG
        {
            get
            {
                // The major part of the catalog colour; PG_StripColor below exposes the minor
                // (stripe) part.
                return this.Color.Major;
            }
        }

        [ApiProperty(ApiName = "StripeColor", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/StripeColor/*", PropertyType = "ColorProperty", IsReadOnly = true, Style = PropertyStyle.Advanced, DataRequest = ApiDataReaderRequest.ProjectData)]
        [EditableAttribute(Name = "pgnStripeColor", Description = "pgdStripeColor", Category = "pgcGeneral", ReadOnly = true)]
        public FlexColor PG_StripColor
        {
            get
            {
                return this.Color.Minor;
            }
        }

        public FlexMultiColor Color
        {
            get
            {
                // A catalog ILibWire supplies the main and stripe colours. For any other entity,
                // FlexColor(0) is converted explicitly into a FlexMultiColor.
                LibEntities.ILibWire iwIll = this.GetLibSubEntity() as LibEntities.ILibWire;
                if (iwIll != null)
                    return new FlexMultiColor(iwIll.Color_FC, iwIll.StripeColor_FC);
                else
                    return (FlexMultiColor)new FlexColor(0);
            }
        }

        public override float Radius
        {
            get
            {
                // Half of the outside diameter: 2.4 gives 1.2, and a wire without catalog diameter
                // gives 0.
                return (float)this.OutsideDiameter.NumVal * 0.5f;
            }
        }

        public float MinBendCoeficient
        {
            get
            {
                return 0f;
            }
        }

        public Props.Property CoreDiameterProperty
        {
            get
            {
                // For a wire entity, the catalog CoreSize property object itself is returned.
                // Otherwise a new zero-valued length property is returned.
                CableEntity entity = this.GetLibSubEntity();
                LibEntities.CableEntWire entWire = entity as LibEntities.CableEntWire;
                if (entWire != null)
                    return entWire.CoreSize;

                return new Props.Property(UNIT_CLASS.LENGTH, new ValueHolder(0.0, 1));
            }
        }

        public Props.Property OutsideDiameterProperty
        {
            get
            {
                // The outside diameter is cloned, so the returned property does not share the
                // ValueHolder obtained from the catalog.
                return new Props.Property(UNIT_CLASS.LENGTH, this.OutsideDiameter.Clone());
            }
        }

        /// <summary>
        /// Get node form virtual pin
        /// </summary>
        /// <param name="pin">IOccPin (OccPinsPartPin, CPOP)</param>
        /// <returns>OccNode</returns>
        [Obsolete("Use OccNode.GetNode(OccControlPath, occPoint) instead")]
        public override OccNode GetNode(IOccPin pin)
        {
            // For a superpin, each of its virtual pins is searched, and the first slaved node that
            // belongs to this wire is returned.
            if (this._organizer != null && pin is OccSuperPin)
            {
                foreach (OccVirtualPin virtualPin in (pin as OccSuperPin).GetVirtualPins())
                {
                    foreach (OccNode node in this._organizer.GetSlavedOccsIs<OccNode>(virtualPin))
                    {
                        if (node.GetWire().Equals(this))
                        {
                            return node;
                        }
                    }
                }
            }
            else if (this._organizer != null)
            {
                // For a plain or virtual pin, the nodes slaved to the pin are searched directly.
                // Other pin kinds, or a missing organizer, give null.
                if (pin is OccVirtualPin || pin is OccPin)
                {
                    foreach (OccNode node in this._organizer.GetSlavedOccsIs<OccNode>(pin as BaseOccurrence))
                    {
                        if (node.GetWire().Equals(this))
                        {
                            return node;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get wire terminal from virtual pin
        /// </summary>
        /// <param name="pin">IOccPin (OccPinsPartPin, CPOP)</param>
        /// <returns>OccWireTerminal</returns>
        public OccWireTerminal GetWireTerminal(IOccPin pin)
        {
            // Returns null when this wire has no node on the pin; otherwise it returns that node's
            // terminal.
            OccNode node = GetNode(pin);
            if (node == null)
                return null;
            return node.GetWireTerminal();
        }

        /// <summary>
        /// Get strip length from virtual pin
        /// </summary>
        /// <param name="pin">IOccPin (OccPinsPartPin, CPOP)</param>
        /// <returns>Strip Length</returns>
        public ValueHolder GetStripLength(IOccPin pin)
        {
            // Returns null when this wire has no node on the pin; otherwise it returns that node's
            // strip length.
            OccNode node = GetNode(pin);
            if (node == null)
                return null;
            return node.StripLength;
        }

        /// <summary>
        /// Get addon length from virtual pin
        /// </summary>
        /// <param name="pin">IOccPin (OccPinsPartPin, CPOP)</param>
        /// <returns>AddOn lentgh</returns>
        public ValueHolder GetAddOnLength(IOccPin pin)
        {
            OccNode node = GetNode(pin);
            if (node == null)
                return null;
            // The node's float add-on length is wrapped in a ValueHolder without an explicit unit
            // argument.
            return new ValueHolder((double)node.GetAddOnLength());
        }

        public ValueHolder GetConnectionLength(OccControlPoint point)
        {
            return null;
        }

        public bool HasControlPoint(string occID)
        {
            return false;
        }

        public ValueHolder GetTwistedLength()
        {
            // Zero expressed in the current length unit from the settings.
            return new ValueHolder(0.0, QUADATO.Harness.Core.Settings.Settings.GetUnits().Length);
        }

        public ValueHolder GetUntwistedLength(IOccPin pin)
        {
            return new ValueHolder(0.0, QUADATO.Harness.Core.Settings.Settings.GetUnits().Length);
        }
    }
}
