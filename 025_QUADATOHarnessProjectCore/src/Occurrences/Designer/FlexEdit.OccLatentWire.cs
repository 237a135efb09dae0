/*
 * Models a wire inside a cable that has no geometry or connection data of its own: every length,
 * terminal and ending query returns zero, null or an empty sequence. Its descriptive values
 * (imprint, strands, material code, color, core size and outside diameter) are read from the
 * library sub-entity when that entity is a CableEntWire. Rapid-prototype mode is not stored here
 * but read from the top cable. In that mode the locally held _RP fields override the library
 * values, and ShowProperty swaps which of the library-backed and _RP property editors are visible.
 * FromOccWire and ToOccWire convert between this type and OccWire, copying the override values
 * only when the source is in rapid-prototype mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.MathLib.Styling;
using System.Drawing;
using QUADATO.Harness.ProjectCore.Organization.EndingInfos;
using System.Linq;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	/// <summary>
	/// Persisted under the "o3_latetwire" tag and published under four API class names. The paired
	/// ApiProperty attributes below use ApiClassNames to make the same property read-only for the
	/// two plain names and writable for the two "Rapid" names.
	/// </summary>
	[Serializable]
	[ApiClass(ApiName="OccWsLatentWire", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk)]
	[ApiClass(ApiName="OccWdLatentWire", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk)]
    [ApiClass(ApiName="OccWsRapidLatentWire", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk)]
    [ApiClass(ApiName="OccWdRapidLatentWire", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk)]
	[SerializedClass("o3_latetwire")]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] 
	{ 
		"Length_VH", 
		"P8Exportable"
	})]
	public class OccLatentWire : OccCablesSubpart, IOccRapidPrototypeable
	{
		// Null until CoreDiameter_RP is set. While it is null, CoreSize and CoreDiameterProperty
		// use the library value even in rapid-prototype mode.
		[Serialized("cors")] protected ValueHolder _coreSize_RP;
		[Serialized("outd")] protected ValueHolder _outerDiameter_RP;
		// An empty string means "not set". The Imprint getter replaces it with the library default
		// on first read, and that default then stays in this serialized field.
		[Serialized("imprint")] protected string _imprint = string.Empty;
        // FlexColor.Zero means no override, so Color and Color_RP fall back to the library color.
        [Serialized("clr")] protected FlexColor _color_RP = FlexColor.Zero;

		public OccLatentWire()
			: base()
		{
			Init();
		}
		
        public OccLatentWire(FlexBaseOrganizer organizer)
			: base(organizer)
		{
			Init();
		}

		// Shared by both constructors. It marks the occurrence as visible in the tree and not
		// independent, and blocks translate, rotate, scale and visibility actions on it.
		private void Init()
		{
			_type = OCC_TYPE.wLATENT_WIRE;

			_treeNodeVisible = true;
			_independent = false;

			_disabledActions = OccurrenceActionType.Translate | OccurrenceActionType.Rotate | OccurrenceActionType.Scale | OccurrenceActionType.Visibility;
		}

        // A wire under a cable that is not in rapid-prototype mode cannot be deleted. With no top
        // cable, deletion is allowed.
        public override bool CanDelete
        {
            get
            {
                BaseOccurrence topCable = this.GetTopCable() as BaseOccurrence;

                return topCable == null || topCable.RapidPrototype;
            }
        }

		// The base veto is checked first. Some names are always hidden. Each
		// rapid-prototype/library pair (CoreSize vs CoreDiameter_RP, OutsideDiameter vs
		// OutsideDiameter_RP, Color vs Color_RP) shows only the member that matches the current
		// mode.
		public override bool ShowProperty(string name)
		{
			if (!base.ShowProperty(name))
				return false;

            if ("ERPNumber" == name)
                return false;

            if ("Length_VH" == name)
                return false;

            if ("PG_SupplierID" == name)
                return false;
            
            if ("PG_ManufacturerID" == name)
                return false;

            if (this.RapidPrototype)
			{
                if ("LibraryVariant" == name)
                    return false;

                if ("OutsideDiameter" == name)
                    return false;

                if ("CoreSize" == name)
                    return false;

                if ("Color" == name)
                    return false;
            }
			else
			{
                if ("OutsideDiameter_RP" == name)
                    return false;

                if ("CoreDiameter_RP" == name)
                    return false;

                if ("Color_RP" == name)
                    return false;

                if ("MinBendRadius_RP" == name)
                    return false;
            }

            if (name == "P8Exportable")
                return false;
            
            if ("PG_Harness" == name)
				return false;

			return true;
		}

		// The out values default to passing the action on unchanged and continuing. Only a Remove
		// arriving from a previous invoker that implements IOccCablesSubpart adds a command,
		// NotifyInsulatedPartMode_Disable, aimed at this wire. Every other action returns an empty
		// list.
		public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker,
            RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            outData = null;
            outAction = action;
            outContinue = true;
            outForcedInvoker = forcedInvoker;

            var res = new List<DynamicCommandItem>();
            
            if (action == RelationAction.Remove)
            {
                if (prevInvoker is IOccCablesSubpart)
                {
                    res.Add(new DynamicCommandItem(this, DynamicCommands.NotifyInsulatedPartMode_Disable, null));

                    outAction = RelationAction.Remove;
                    outContinue = true;
                }
            }

			return res;
		}

		// Returns an empty sequence rather than null, so callers can enumerate it without a check.
		public override IEnumerable<ControlPathEndingInfo> GetEndingInfos()
		{
			return Enumerable.Empty<ControlPathEndingInfo>();
		}

		[Editable(Name = "pgnProductCode", Description = "pgdProductCode", Category = "pgcAdvanced", ReadOnly = true)]
		public string ColorCode
		{
			get
			{
				// Falls back to an empty string when there is no sub-entity or it is not a
				// CableEntWire.
				var entity = GetLibSubEntity();
				if (entity is CableEntWire)
					return (entity as CableEntWire).ColorCode;

				return "";
			}
		}

        [ApiProperty(ApiName = "Imprint", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Imprint/*", PropertyType = "TextProperty", DataRequest = ApiDataReaderRequest.AllProperties)]
        [Editable(Name = "pgnImprint", Description = "pgdImprint", Category = "pgcAdvanced")]
		public string Imprint
		{
			get
			{
				// Because empty means "not set", assigning string.Empty makes the next read
				// restore the library imprint.
				if (_imprint == string.Empty)
					_imprint = GetDefaultImprint();

				return _imprint;
			}
			set
			{
				_imprint = value;
				SetDocumentDirty();
				ResetTreeViewName();
			}
		}

		// Supplies the library imprint used by the Imprint getter, or an empty string when the
		// sub-entity is not a CableEntWire.
		private string GetDefaultImprint()
		{
			var entity = GetLibSubEntity();
			
            if (entity is CableEntWire)
				return (entity as CableEntWire).Imprint;

			return "";
		}

        [Editable(Name = "pgnLibraryName", Description = "pgdLibraryName", Category = "pgcGeneral", ReadOnly = true)]
        public override string LibraryName
        {
            get
            {
                // Returns the name of any library sub-entity, not only a CableEntWire.
                var entity = GetLibSubEntity();
                
                if (entity != null)
                    return entity.Name;

                return "";
            }
        }
        
        [ApiProperty(ApiName = "Strands", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Strands/*", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.AllProperties)]
        [Editable(Name = "pgnStrands", Description = "pgdStrands", Category = "pgcAdvanced")]
        public string Strands
        {
            // Has no setter, so the Editable attribute cannot change it. The API marks it
            // read-only.
            get
            {
                var entity = GetLibSubEntity();
                
                if (entity is CableEntWire)
                    return (entity as CableEntWire).Strands;

                return "";
            }
        }
        
        [ApiProperty(ApiName = "Insulation", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Insulation/*", PropertyType = "BooleanProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.AllProperties)]
        [Editable(Name = "pgnInsulation", Description = "pgdInsulation", Category = "pgcGeneral")]
        public bool Insulation
        {
            // In rapid-prototype mode, and when the sub-entity is not a CableEntWire, the wire
            // counts as insulated. Otherwise the library Insulation_PG flag decides.
            get
            {
                if (this.RapidPrototype)
                {
                    return true;
                }
                else
                {
                    var entity = GetLibSubEntity() as CableEntWire;
                    if (entity != null)
                    {
                        return entity.Insulation_PG;
                    }

                    return true;
                }
            }
		}

        [ApiProperty(ApiName = "MaterialCode", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaterialCode/*", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.AllProperties)]
        [Editable(Name = "pgnMaterialCode", Description = "pgdMaterialCode", Category = "pgcAdvanced")]
        public string MaterialCode
		{
			get
			{
				var entity = GetLibSubEntity();
				
                if (entity is CableEntWire)
					return (entity as CableEntWire).MaterialCode;

				return "";
			}
		}

		[Editable(Name = "pgnCoreSize", Description="pgdCoreSize", Category = "pgcGeneral", UnitClass = UNIT_CLASS.AREA)]
		public ValueHolder CoreSize
		{
			get
			{
				// The override wins only when both conditions hold. Rapid-prototype mode with no
				// stored size still reads the library value.
				if (this.RapidPrototype && _coreSize_RP != null)
				{
					return _coreSize_RP;
				}
				else
				{
					var entity = GetLibSubEntity();
					if (entity is CableEntWire)
						return (entity as CableEntWire).CoreSize_VH;
					// A new zero ValueHolder is created on each call when no CableEntWire is
					// available.
					return new ValueHolder(0.0, 1);
				}
			}
		}

        [Editable(Name = "pgnOutsideDiameter", Description="pgdOutsideDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder OutsideDiameter
		{
			get
			{
				// Same precedence as CoreSize. Radius and OutsideDiameterProperty read their
				// values from here.
				if (this.RapidPrototype && _outerDiameter_RP != null)
				{
					return _outerDiameter_RP;
				}
				else
				{
					var entity = GetLibSubEntity();
					if (entity is CableEntWire)
                        return (entity as CableEntWire).OutDiameter_VH;
					return new ValueHolder(0d, 1);
				}
			}
		}

        [ApiProperty(ApiName = "CrossSection", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CrossSection/*", PropertyType = "AreaProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.AllProperties, ApiClassNames = new[] { "OccWsLatentWire", "OccWdLatentWire" })]
        [ApiProperty(ApiName = "CrossSection", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CrossSection/*", PropertyType = "AreaProperty", IsReadOnly = false, DataRequest = ApiDataReaderRequest.AllProperties, ApiClassNames = new[] { "OccWsRapidLatentWire", "OccWdRapidLatentWire" })]
        [Editable(Name = "pgnCoreSize", Description = "pgdCoreSize", Category = "pgcGeneral", UnitClass = UNIT_CLASS.AREA)]
        public virtual ValueHolder CoreDiameter_RP
        {
            // Reads through CoreDiameterProperty, so it follows the same override/library
            // precedence as CoreSize.
            get
            {
                return this.CoreDiameterProperty.ValueHolder;
            }
            // Stores value.Clone(), so value must not be null. The stored size is used only while
            // the top cable is in rapid-prototype mode.
            set
            {
                _coreSize_RP = value.Clone();
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        [ApiProperty(ApiName = "OutsideDiameter", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/OutsideDiameter/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.AllProperties, ApiClassNames = new[] { "OccWsLatentWire", "OccWdLatentWire" })]
        [ApiProperty(ApiName = "OutsideDiameter", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/OutsideDiameter/*", PropertyType = "LengthProperty", IsReadOnly = false, DataRequest = ApiDataReaderRequest.AllProperties, ApiClassNames = new[] { "OccWsRapidLatentWire", "OccWdRapidLatentWire" })]
        [Editable(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder OutsideDiameter_RP
        {
            get
            {
                return this.OutsideDiameterProperty.ValueHolder;
            }
            set
            {
                // A null value throws here. Like the other _RP setters, it marks the document
                // dirty and resets the tree view name.
                _outerDiameter_RP = value.Clone();
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        [ApiProperty(ApiName = "Color", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ColorRO/*", PropertyType = "ColorProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.AllProperties, ApiClassNames = new[] { "OccWsLatentWire", "OccWdLatentWire" })]
        [ApiProperty(ApiName = "Color", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Color/*", PropertyType = "ColorProperty", IsReadOnly = false, DataRequest = ApiDataReaderRequest.AllProperties, ApiClassNames = new[] { "OccWsRapidLatentWire", "OccWdRapidLatentWire" })]
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral")]
        public FlexColor Color_RP
        {
            // Precedence is: a non-zero override in rapid-prototype mode, then the library color,
            // then FlexColor.Invalid. Color uses the same order but ends with new FlexColor(0)
            // instead.
            get
            {
                if (this.RapidPrototype)
                {
                    if (_color_RP != FlexColor.Zero)
                        return _color_RP;
                }
                if (this.GetLibSubEntity() is CableEntWire entity)
                    return entity.Color;
                return FlexColor.Invalid;
            }
            set
            {
                _color_RP = value;
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

		// A latent wire adds no extra length.
		public override float GetAddOnLength()
		{
			return 0f;
		}

		// A latent wire has no strip length.
		protected override float GetStripLengthTotal()
		{
			return 0f;
		}

		// True when the direct parent is an OccCablesTwist or an OccCablesTwistGraph.
		public bool IsTwisted()
		{
			var parent = GetParentEntity();
			return parent.IsTypeof<OccCablesTwist>() || parent.IsTypeof<OccCablesTwistGraph>();
		}

		[Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral")]
		public FlexColor Color
		{
			get
			{
                if (this.RapidPrototype)
				{
					if (_color_RP != FlexColor.Zero)
						return _color_RP;
				}

			    var entity = GetLibSubEntity();
				if (entity is CableEntWire)
					return (entity as CableEntWire).Color;

				return new FlexColor(0);
			}
		}

		public override float Radius
		{
			get
			{
                // Half the outside diameter, narrowed to float. For example, an outside diameter
                // of 2.4 gives a radius of 1.2.
                return (float)this.OutsideDiameter.NumVal * 0.5f;
			}
		}

		// Always zero for this type.
		public float MinBendRadius
		{
			get
			{
                return 0;
			}
		}

        public Property CoreDiameterProperty
        {
            get
            {
                // Mirrors the CoreSize branches: the override is wrapped as an AREA property, the
                // library's own CoreSize property is returned as is, and otherwise a zero value is
                // wrapped.
                if (this.RapidPrototype && _coreSize_RP != null)
                {
                    return new Property(UNIT_CLASS.AREA, _coreSize_RP);
                }
                else
                {
                    var entity = GetLibSubEntity();
                    if (entity is CableEntWire)
                        return (entity as CableEntWire).CoreSize;
                    return new Property(UNIT_CLASS.AREA, new ValueHolder(0.0, 1));
                }
            }
        }

        public Property OutsideDiameterProperty
        {
            get
            {
                // Wraps a clone of OutsideDiameter as a LENGTH property. OutsideDiameter_RP
                // returns this property's ValueHolder.
                return new Property(UNIT_CLASS.LENGTH, this.OutsideDiameter.Clone());
            }
        }

        // The pin- and point-based queries from here on always return null, so callers must handle
        // null.
        public ValueHolder GetStripLength(IOccPin pin)
        {
            return null;
        }

        public ValueHolder GetAddOnLength(IOccPin pin)
        {
            return null;
        }

        public ValueHolder GetConnectionLength(OccControlPoint point)
        {
            return null;
        }

        public OccWireTerminal GetWireTerminal(IOccPin pin)
        {
            return null;
        }

        // Derived from the top cable and false when there is none. The setter discards
        // assignments.
        public override bool RapidPrototype
        {
            get
            {
                var topParent = this.GetTopCable();
                return topParent != null && topParent.RapidPrototype;
            }
            set { }
        }

        // The new wire gets the organizer, parent id, library id, name and P8 properties. The _RP
        // values are copied only when the source is in rapid-prototype mode, and take effect once
        // the new wire's own top cable is in that mode.
        public static OccLatentWire FromOccWire(OccWire w)
        {
            var lateWire = new OccLatentWire(w.ParentOrganizer);
            CopyWireProps(w, lateWire);
            if (w.RapidPrototype)
            {
                lateWire.OutsideDiameter_RP = w.OutsideDiameter_RP.Clone();
                lateWire.Color_RP = w.Color_RP;
                lateWire.CoreDiameter_RP = w.CoreDiameter_RP.Clone();
            }
            return lateWire;
        }

        // Does the reverse copy of FromOccWire, then sets the routing algorithm the organizer
        // calls for, which a latent wire does not carry.
        public static OccWire ToOccWire(OccLatentWire lw)
        {
            var wire = new OccWire(lw.ParentOrganizer);
            CopyWireProps(lw, wire);
            if (lw.RapidPrototype)
            {
                wire.OutsideDiameter_RP = lw.OutsideDiameter_RP.Clone();
                wire.Color_RP = lw.Color_RP;
                wire.CoreDiameter_RP = lw.CoreDiameter_RP.Clone();
            }
            wire.Algorithm = OccControlPath.GetAlgorithmByOrganizer(lw.ParentOrganizer);
            return wire;
        }

        // Copies the forced parent id, library id, name and P8 properties. Callers copy the
        // type-specific _RP values themselves.
        private static void CopyWireProps(BaseOccurrence source, BaseOccurrence destination)
        {
            destination.__ForcedParentID = source.__ForcedParentID;
            destination.LibID = source.LibID;
            destination.Name = source.Name;
            destination.CopyP8Properties(source);
        }

        // Payload holding a single wire ID string, set by its constructor.
        public class DynCmdDeactivateData
        {
	        public string WireID;
	        public DynCmdDeactivateData(string wireID)
	        {
		        WireID = wireID;
	        }
        }
	}
}
