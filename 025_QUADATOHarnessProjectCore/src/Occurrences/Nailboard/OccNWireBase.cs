/*
 * Models one wire on the nailboard as a control path: an ordered list of point IDs (_myPts), one
 * length per segment (_myLngs) and per-segment flags (_mySegs), all held by the base path. Three
 * constructors fill those lists from a single wire, a virtual wire or a cable shield conductor,
 * and then call Init, which records the library ID, the color and the add-on and connection
 * lengths at both ends. Most property getters resolve a value in order: a rapid-prototype
 * override, then the Wire library entity, then the sub-entity of a master cable or cable fork.
 * Create2DRenderable builds an R2DWire tree from per-segment infos and Update2DRenderable later
 * refreshes its segments. Relation signals from a moved wire node redraw the wire and keep its two
 * free ends facing each other, and GenerateNailOccsFromNailOccs creates or reuses an OccNWirePath
 * for each flagged inner segment.
 */
namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using QUADATO.Harness.CodeGenAttributes;
	using QUADATO.Harness.Common;
	using QUADATO.Harness.Common.Persistence;
	using QUADATO.Harness.Core;
	using QUADATO.Harness.Core.Attributes;
	using QUADATO.Harness.Core.Common;
	using QUADATO.Harness.Core.LibEntities;
	using QUADATO.Harness.Core.Props;
	using QUADATO.Harness.Core.Relations;
	using QUADATO.Harness.Graphics.NonInclude;
	using QUADATO.Harness.Graphics.Operators;
	using QUADATO.Harness.Graphics.Renderables.Common;
	using QUADATO.Harness.Graphics.Renderables.Lib2D;
	using QUADATO.Harness.Graphics.Renderables.Nailboard;
	using QUADATO.Harness.Graphics.Renderables.Nailboard.Helpers;
	using QUADATO.Harness.MathLib;
	using QUADATO.Harness.MathLib.Styling;
	using QUADATO.Harness.MathLib.Utils;
	using QUADATO.Harness.ProjectCore.Occurrences.Designer;
	using QUADATO.Harness.ProjectCore.Organization;
	using QUADATO.Harness.Common.Extensions;
	using QUADATO.Harness.StdProviders;

	/// <summary>
	/// Provides support to show wires in view.Covers Nwires which are associated with OccNControlPath
	/// Handles Rapid prototyping , 2d graphics.
	/// </summary>
	[ApiClass(ApiName = "OccNbWire", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Default)]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames=new[] { "AvoidApplyDisplayConfiguration" })]
	public class OccNWireBase : OccNControlPath, IDrawingWireOccurrence, IDrawingLibraryPart
	{
		// One visibility flag per segment, indexed by point index; AnalyzeWiring appends a true
		// for each entry of _mySegs, GetWSegmentInfos reads it when the renderable is first built,
		// and SetSegmentVisibility writes it only while no R2DWire exists. It is not serialized,
		// so it starts empty again after each load until AnalyzeWiring runs.
		[NonSerialized]
		private List<bool> _initFanVis;
		// Set to Derived by Init and to Positioned by ArrangeConnectorPins; IsArranged reports
		// true for any value other than Derived.
		[NonSerialized]
		protected DerivationState _initDState;
		// Two entries filled by InitAddOnConnLengths, index 0 for the first point of the wire and
		// index 1 for the last; InsertFanPoint adds the matching entry to the length of the
		// segment it inserts.
		[NonSerialized]
		protected List<float> _initAddOnLens;
		// Connection lengths in the same two-entry layout as _initAddOnLens, also read by
		// InsertFanPoint when a fan point is inserted.
		[NonSerialized]
		protected List<float> _initConnLens;

		/// <summary>
		/// Non propagated protected members
		/// </summary>

		[Serialized("lead_time")]
		protected ValueHolder _LeadTime;

		// Like _LeadTime above and the other holders down to _CoreDiameter, this is filled only by
		// the single-wire constructor from the source wire, and its public getter returns it only
		// when RapidPrototype is set and the holder is not null; otherwise the getter falls back
		// to library or base data.
		[Serialized("manufact_color")]
		protected ValueHolder _ManufacturingColor;

		[Serialized("min_order_quant")]
		protected ValueHolder _MinimumOrderQuantity;

		[Serialized("temperature")]
		protected ValueHolder _Temperature;

		[Serialized("wght_unit")]
		protected ValueHolder _WeightPerUnit;

		[Serialized("cost_unit")]
		protected ValueHolder _CostUnit;

		[Serialized("outside_diam")]
		protected ValueHolder _OutsideDiameter;

		[Serialized("core_diam")]
		protected ValueHolder _CoreDiameter;

		[Serialized("imprint")]
		protected string _imprint;

		[Serialized("sepcode")]
		protected string _sepCode;

		[Serialized("elclass")]
		protected string _elClass;

		[Serialized("connpins")]
		protected string _connPins;

		// Init sets this to the major color of the source wire; WireInsulationColor returns it in
		// rapid-prototype mode for Wire and CableEntWire sources, but never for shields.
		[Serialized("rapidColor")]
		protected FlexColor _rapidColor;

		// True only for wires built from a shield conductor; PinAtStart and PinAtEnd then look for
		// the start and end nodes on the parent OccNCableForkElement instead of on this wire.
		[Serialized("cblmsb")]
		protected bool _isCableElementSubstitute;

		// Prefers the value of the live R2DWire; when GetRenderable gives no R2DWire, the
		// constructor value _initObesity is used, for example twice the radius of a virtual wire.
		public override float Obesity
		{
			get
			{
				R2DWire r = GetRenderable() as R2DWire;
				if (r != null)
					return r.Obesity;

				return _initObesity;
			}
		}

		public override bool IsArranged
		{
			get
			{
				// A wire that has any OccNControlPath master counts as arranged, whatever its own
				// derivation state.
				if (this.Nailboard.GetMasterOccsIs<OccNControlPath, OccNControlPath>(this).Any())
				{
					return true;
				}

				// Any state other than Derived, such as Positioned after ArrangeConnectorPins,
				// also counts as arranged; only a Derived wire without masters defers to the base
				// rule.
				if (_initDState != DerivationState.Derived)
				{
					return true;
				}

				return base.IsArranged;
			}
		}

		// Pins slaved to this wire through the organizer, enumerated lazily each time it is read.
		public IEnumerable<OccNPin> Pins { get { return _organizer.GetSlavedOccs<OccNPin, OccNPin>(this); } }

		protected override bool ShouldBeInControlPathTable
		{
			get { return true; }
		}

		public override string ParentPathName
		{
			get
			{
				// The name of the first OccNCableFork among the parents, or an empty string when
				// the wire has no fork parent.
				OccNCableFork fork = Parents.FirstOrDefault(parent => parent is OccNCableFork) as OccNCableFork;
				return fork == null ? string.Empty : fork.Name;
			}
		}

		public OccNPin PinAtStart
		{
			get 
			{
				// A cable element substitute keeps its node children on its first
				// OccNCableForkElement parent, so the search starts there; any other wire searches
				// its own children.
				BaseOccurrence parentStand = IsCableElementSubstitute ? Parents.OfType<OccNCableForkElement>().FirstOrDefault() : this;
				// A substitute without a fork element parent has no resolvable pin.
				if (parentStand == null)
					return null;
				// Follows the OccNNodeStart child to its OccNPin parent; the null-conditional
				// chain makes the result null when any link along the way is missing.
				return parentStand.Children.OfType<OccNNodeStart>().SingleOrDefaultSafe()?.Parents?.OfType<OccNPin>()?.SingleOrDefaultSafe();
			}
		}

		public OccNPin PinAtEnd
		{
			get 
			{
				// Same lookup as PinAtStart, but through the OccNNodeEnd child.
				BaseOccurrence parentStand = IsCableElementSubstitute ? Parents.OfType<OccNCableForkElement>().FirstOrDefault() : this;
				if (parentStand == null)
					return null;
				// Follows the OccNNodeEnd child to its OccNPin parent; a missing link anywhere in
				// the chain yields null.
				return parentStand.Children.OfType<OccNNodeEnd>().SingleOrDefaultSafe()?.Parents?.OfType<OccNPin>()?.SingleOrDefaultSafe();
			}
		}

		[Editable(Name = "pgnCostPerUnit", Description = "pgdCostPerUnit", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.RATIO)]
		public override ValueHolder CostPerUnit
		{
			get
			{
				// In rapid-prototype mode the holder cloned at construction wins; a null holder or
				// a normal wire uses the base value. WeightPerUnit, Temperature,
				// MinimumOrderQuantity and LeadTime below follow the same rule.
				if (RapidPrototype && _CostUnit != null)
					return _CostUnit;
				return base.CostPerUnit;
			}
		}

		[Editable(Name = "pgnWeightPerUnit", Description = "pgdWeightPerUnit", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.NUMBER)]
		public override ValueHolder WeightPerUnit
		{
			get
			{
				if (RapidPrototype && _WeightPerUnit != null)
					return _WeightPerUnit;
				return base.WeightPerUnit;
			}
		}

		[Editable(Name = "pgnTemperature", Description = "pgdTemperature", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.TEMPERATURE)]
		public override ValueHolder Temperature
		{
			get
			{
				if (RapidPrototype && _Temperature != null)
					return _Temperature;
				return base.Temperature;
			}
		}

		[Editable(Name = "pgnMinimumOrderQuantity", Description = "pgdMinimumOrderQuantity", Category = "pgcAdvanced")]
		public override ValueHolder MinimumOrderQuantity
		{
			get
			{
				if (RapidPrototype && _MinimumOrderQuantity != null)
					return _MinimumOrderQuantity;
				return base.MinimumOrderQuantity;
			}
		}

		[Editable(Name = "pgnLeadTime", Description = "pgdLeadTime", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.COUNT)]
		public override ValueHolder LeadTime
		{
			get
			{
				if (RapidPrototype && _LeadTime != null)
					return _LeadTime;
				return base.LeadTime;
			}
		}

		[Editable(Name = "pgnLibraryName", Description = "pgdLibraryName", Category = "pgcGeneral", ReadOnly = true)]
		public override string LibraryName
		{
			get
			{
				// The part number of a Wire library entity comes first; otherwise the name of a
				// wire or shield sub-entity of the master cable or fork is used, and any other
				// case gives an empty string.
				Wire wl = GetLibEntity() as Wire;
				if (wl != null)
					return wl.PartNumber;

				CableEntity sub_ent = GetCableSubEntity();
				if (sub_ent != null)
					if (sub_ent is CableEntWire || sub_ent is CableEntShield)
						return sub_ent.Name;

				return string.Empty;
			}
		}

		[Editable(Name = "pgnLibraryVariant", Description = "pgdLibraryVariant", Category = "pgcGeneral", ReadOnly = true)]
		public override string LibraryVariant
		{
			get
			{
				Wire wl = GetLibEntity() as Wire;
				// Only a Wire library entity has a variant; a null variant is turned into an empty
				// string.
				return wl == null ? string.Empty : (wl.Variant ?? string.Empty);
			}
		}

		[ApiProperty(ApiName = "ProductColor", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			   DocumentationPath = "docs/members[@name='Properties']/ProductColor/*",
			   PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly, CodeSuffix = ".StrVal")]
		[Editable(Name = "pgnManufacturingColor", Description = "pgdManufacturingColor", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.STRING)]
		public override ValueHolder ManufacturingColor
		{
			get
			{
				// The rapid-prototype holder comes first, then the library manufacturing color,
				// then a new holder wrapping the color code of a wire or shield sub-entity; with
				// none of these the result is ValueHolder.Invalid.
				if (RapidPrototype && _ManufacturingColor != null)
					return _ManufacturingColor;

				Wire wl = GetLibEntity() as Wire;
				if (wl != null)
					return wl.Manufacturing_Color.ValueHolder;

				CableEntity sub_ent = GetCableSubEntity();
				if (sub_ent != null)
				{
					if (sub_ent is CableEntWire)
						return new ValueHolder(((CableEntWire)sub_ent).ColorCode);

					if (sub_ent is CableEntShield)
						return new ValueHolder(((CableEntShield)sub_ent).ColorCode);
				}

				return ValueHolder.Invalid;
			}
		}

		[ApiProperty(ApiName = "LibraryColor", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			   DocumentationPath = "docs/members[@name='Properties']/LibraryColor/*",
			   PropertyType = "ColorProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnWireInsulationColor", Description = "pgdWireInsulationColor", Category = "pgcGeneral", ReadOnly = true)]
		public FlexColor WireInsulationColor
		{
			get
			{
				// For Wire and CableEntWire sources, rapid-prototype mode returns _rapidColor
				// instead of the library color; a shield always returns its library color, and a
				// wire with no source returns Invalid.
				Wire wl = GetLibEntity() as Wire;
				if (wl != null)
				{
					if (RapidPrototype)
						return _rapidColor;

					return wl.Color;
				}

				CableEntity sub_ent = GetCableSubEntity();
				if (sub_ent != null)
				{
					if (sub_ent is CableEntWire)
					{
						if (RapidPrototype)
							return _rapidColor;

						return ((CableEntWire)sub_ent).Color;
					}

					if (sub_ent is CableEntShield)
						return ((CableEntShield)sub_ent).Color;
				}

				return FlexColor.Invalid;
			}
		}

		[Editable(Name = "pgnWireInsulationStripeColor", Description = "pgdWireInsulationStripeColor", Category = "pgcGeneral", ReadOnly = true)]
		public FlexColor WireInsulationStripeColor
		{
			get
			{
				// Delegates to GetLibEntStripColor, which turns a default color into Invalid.
				return GetLibEntStripColor();
			}
		}

		[ApiProperty(ApiName = "Insulation", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			   DocumentationPath = "docs/members[@name='Properties']/Insulation/*",
			   PropertyType = "BooleanProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnInsulation", Description = "pgdInsulation", Category = "pgcGeneral", ReadOnly = true)]
		public bool Insulation
		{
			get
			{
				Wire wl = GetLibEntity() as Wire;
				if (wl != null)
					return wl.Insulation;

				CableEntity sub_ent = GetCableSubEntity();
				// Without a Wire entity, the result is true unless the sub-entity is a
				// CableEntWire marked as not insulated, so shields and free wires count as
				// insulated.
				return sub_ent == null || !(sub_ent is CableEntWire) || ((CableEntWire)sub_ent).Insulation;
			}
		}

		[ApiProperty(ApiName = "Strands", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			   DocumentationPath = "docs/members[@name='Properties']/Strands/*",
			   PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnStrands", Description = "pgdStrands", Category = "pgcAdvanced", ReadOnly = true)]
		public string Strands
		{
			get
			{
				// Strand text comes from the library wire or a CableEntWire sub-entity; shields
				// and free wires give an empty string.
				Wire wl = GetLibEntity() as Wire;
				if (wl != null)
					return wl.Strands_str;

				CableEntity sub_ent = GetCableSubEntity();
				if (sub_ent != null)
					if (sub_ent is CableEntWire)
						return ((CableEntWire)sub_ent).Strands;

				return string.Empty;
			}
		}

		[Editable(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
		public override ValueHolder OutsideDiameter_VH
		{
			get
			{
				// The rapid-prototype holder comes first; shields have no outside diameter here,
				// so they fall through to ValueHolder.Invalid.
				if (RapidPrototype && _OutsideDiameter != null)
					return _OutsideDiameter;

				Wire wl = GetLibEntity() as Wire;
				if (wl != null)
					return wl.OutsideDiameter.ValueHolder;

				CableEntity sub_ent = GetCableSubEntity();
				if (sub_ent != null)
					if (sub_ent is CableEntWire)
						return ((CableEntWire)sub_ent).OutDiameter_VH;

				return ValueHolder.Invalid;
			}
		}

		[ApiProperty(ApiName = "CrossSection", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			   DocumentationPath = "docs/members[@name='Properties']/CrossSection/*",
			   PropertyType = "AreaProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnCoreSize", Description = "pgdCoreSize", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
		public ValueHolder CoreSize_VH
		{
			get
			{
				// Unlike OutsideDiameter_VH, shields supply a core size too; Create2DRenderable
				// passes this value to the new R2DWire.
				if (RapidPrototype && _CoreDiameter != null)
					return _CoreDiameter;

				Wire wl = GetLibEntity() as Wire;
				if (wl != null)
					return wl.CoreSize.ValueHolder;

				CableEntity sub_ent = GetCableSubEntity();
				if (sub_ent != null)
				{
					if (sub_ent is CableEntWire)
						return ((CableEntWire)sub_ent).CoreSize_VH;

					if (sub_ent is CableEntShield)
						return ((CableEntShield)sub_ent).CoreSize_VH;
				}

				return ValueHolder.Invalid;
			}
		}

		[ApiProperty(ApiName = "ConnectedPins", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			   DocumentationPath = "docs/members[@name='Properties']/ConnectedPins/*",
			   PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnConnectedPins", Description = "pgdConnectedPins", Category = "pgcGeneral", ReadOnly = true)]
		public string ConnectedPinsUI
		{
			// Holds the connected-pin text copied from the source at construction; the setter
			// ignores any value assigned to it.
			get { return _connPins; }
			set { }
		}

		[ApiProperty(ApiName = "Imprint", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			   DocumentationPath = "docs/members[@name='Properties']/Imprint/*",
			   PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnImprint", Description = "pgdImprint", Category = "pgcAdvanced", ReadOnly = true)]
		public string ImprintUI
		{
			// Text copied from the source wire at construction; the default and shield
			// constructors leave it null or empty.
			get { return _imprint; }
		}

		[ApiProperty(ApiName = "ElectricalClass", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			   DocumentationPath = "docs/members[@name='Properties']/ElClass/*",
			   PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnClass", Description = "pgdClass", Category = "pgcAdvanced", ReadOnly = true)]
		public string ElClass
		{
			get { return _elClass; }
		}

		[ApiProperty(ApiName = "SeparationCode", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			   DocumentationPath = "docs/members[@name='Properties']/SeparationCode/*",
			   PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnSeparationCode", Description = "pgdSeparationCode", Category = "pgcAdvanced", ReadOnly = true)]
		public string SeparationCode
		{
			get { return _sepCode; }
		}

		[ApiProperty(ApiName = "Resistivity", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			   DocumentationPath = "docs/members[@name='Properties']/Resistivity/*",
			   PropertyType = "ResistivityProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnResistivity", Description = "pgdResistivity", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.RESISTIVITY, ReadOnly = true)]
		public ValueHolder Resistivity
		{
			get
			{
				// A Wire entity with no resistivity gives Invalid rather than falling through to
				// the cable sub-entity; only a CableEntWire sub-entity is used after that.
				// MaxVoltage, MaxCurrent and MinBendRadius use the same pattern.
				Wire _wl = GetLibEntity() as Wire;
				if (_wl != null)
				{
					if (_wl.Resistivity == null)
						return ValueHolder.Invalid;
					return _wl.Resistivity.ValueHolder;
				}

				CableEntity sub_ent = GetCableSubEntity();
				if (sub_ent != null && sub_ent is CableEntWire && ((CableEntWire)sub_ent).Resistivity != null)
					return ((CableEntWire)sub_ent).Resistivity.ValueHolder;

				return ValueHolder.Invalid;
			}
		}

		[ApiProperty(ApiName = "MaximalVoltage", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			   DocumentationPath = "docs/members[@name='Properties']/MaxVoltage/*",
			   PropertyType = "VoltageProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnMaxVoltage", Description = "pgdMaxVoltage", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.VOLTAGE, ReadOnly = true)]
		public ValueHolder MaxVoltage
		{
			get
			{
				Wire _wl = GetLibEntity() as Wire;
				if (_wl != null)
				{
					if (_wl.Voltage == null)
						return ValueHolder.Invalid;
					return _wl.Voltage.ValueHolder;
				}

				CableEntity sub_ent = GetCableSubEntity();
				if (sub_ent != null && sub_ent is CableEntWire && ((CableEntWire)sub_ent).Voltage != null)
					return ((CableEntWire)sub_ent).Voltage.ValueHolder;

				return ValueHolder.Invalid;
			}
		}

		[ApiProperty(ApiName = "MaximalCurrent", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			   DocumentationPath = "docs/members[@name='Properties']/MaxCurrent/*",
			   PropertyType = "CurrentProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnMaxCurrent", Description = "pgdMaxCurrent", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.CURRENT, ReadOnly = true)]
		public ValueHolder MaxCurrent
		{
			get
			{
				Wire _wl = GetLibEntity() as Wire;
				if (_wl != null)
				{
					if (_wl.Current == null)
						return ValueHolder.Invalid;
					return _wl.Current.ValueHolder;
				}

				CableEntity sub_ent = GetCableSubEntity();
				if (sub_ent != null && sub_ent is CableEntWire && ((CableEntWire)sub_ent).Current != null)
					return ((CableEntWire)sub_ent).Current.ValueHolder;

				return ValueHolder.Invalid;
			}
			// Assignments are ignored.
			set { }
		}

		[ApiProperty(ApiName = "MinimalBendingRadiusFactor", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			   DocumentationPath = "docs/members[@name='Properties']/MinBendingRadiusFactor/*",
			   PropertyType = "DecimalProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnMaxBendRadius", Description = "pgdMaxBendRadius", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.NUMBER, ReadOnly = true)]
		public ValueHolder MinBendRadius
		{
			get
			{
				// Backed by the MaxBendRadius member of the library wire or cable wire.
				Wire _wl = GetLibEntity() as Wire;
				if (_wl != null)
				{
					if (_wl.MaxBendRadius == null)
						return ValueHolder.Invalid;
					return _wl.MaxBendRadius.ValueHolder;
				}

				CableEntity sub_ent = GetCableSubEntity();
				if (sub_ent != null && sub_ent is CableEntWire && ((CableEntWire)sub_ent).MaxBendRadius != null)
					return ((CableEntWire)sub_ent).MaxBendRadius.ValueHolder;

				return ValueHolder.Invalid;
			}
		}

		[ApiProperty(ApiName = "MultiColor", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			   DocumentationPath = "docs/members[@name='Properties']/MultiColor/*",
			   PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgdMulticolor", Description = "pgdMulticolor", Category = "pgcAppearance")]
		[ForceLoad]
		public bool MulticolorWire
		{
			// True exactly when a stripe renderable exists and its color is valid. Setting true
			// creates a yellow stripe, while setting false passes the default color, which makes
			// StripColor remove the stripe.
			get { return StripColor.IsValid(); }
			set { StripColor = value ? FlexColor.Yellow : default(FlexColor); }
		}

		[Editable(Name = "pgnStripeColor", Description = "pgdStripeColor", Category = "pgcAppearance")]
		public virtual FlexColor StripColor
		{
			get
			{
				// Reads the first R2DWireStrip child of the wire renderable; with no renderable or
				// no stripe the color is Invalid.
				R2DWireStrip stripe = GetWireStripRenderable();
				return stripe == null ? FlexColor.Invalid : stripe.Color;
			}
			set
			{
				// Any existing stripe is removed and disposed before a new one is added, so the
				// wire keeps at most one stripe child.
				R2DWire wire = GetRenderable() as R2DWire;
				R2DWireStrip stripe = GetWireStripRenderable();
				if (stripe != null)
				{
					wire.Remove(stripe);
					stripe.Dispose();
				}

				// The default color means no stripe; any other value adds a new stripe with the
				// current width and its type priority, refreshes the segments and then sets the
				// color.
				if (!value.Equals(default(FlexColor)))
				{
					stripe = new R2DWireStrip(true);
					stripe.Width = Width;
					wire.Add(stripe);
					stripe.RenderPriority = R2DWire.GetRenderablePriorityByType(stripe);
					Update2DRenderable();
					stripe.Color = value;
				}
			}
		}

		[ApiProperty(ApiName = "MaterialCode", DocumentationFile = "../../Documentation/docsOccProperties.xml",
			   DocumentationPath = "docs/members[@name='Properties']/MaterialCode/*",
			   PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnMaterialCode", Description = "pgdMaterialCode", Category = "pgcAdvanced")]
		public string MaterialCode
		{
			get
			{
				Wire _wl = GetLibEntity() as Wire;
				if (_wl != null)
					return _wl.MaterialCode_str;

				CableEntWire subEntWire = GetCableSubEntity() as CableEntWire;
				if (subEntWire != null)
					return subEntWire.MaterialCode_str;

				return string.Empty;
			}
		}

		public bool LibMulticolor
		{
			get
			{
				// A CableEntWire sub-entity decides from its library flag; any other wire reports
				// whether it currently shows a stripe.
				CableEntWire _CableEntWire = GetCableSubEntity() as CableEntWire;
				if (_CableEntWire != null)
					return _CableEntWire.Multicolor;

				return MulticolorWire;
			}
		}

		public bool IsCableElementSubstitute => _isCableElementSubstitute;

		public OccNWireBase()
		{
			// Starts with empty separation, class and pin text; _imprint stays null until a value
			// is copied into it.
			_sepCode = _elClass = _connPins = string.Empty;
			_isCableElementSubstitute = false;
		}

		public OccNWireBase(FlexNailboard nailboard, OccSingleWireBase occWire)
			: base(nailboard, occWire)
		{
			_imprint = occWire.Imprint;
			_sepCode = occWire.SeparationCode;
			_elClass = occWire.ElClass;
			_connPins = occWire.ConnectedPinsUI;
			_isCableElementSubstitute = false;

			// remove non-oriented control points, they are not used in the nailboard
			int lastPtInd = _myPts.Count - 1;
			for (int i = lastPtInd; i >= 0; --i)
			{
				OccNonOrientedControlPoint occCPPin = SelfControler<BaseOccurrence>.FindInstance(_myPts[i]) as OccNonOrientedControlPoint;
				if (occCPPin != null)
				{
					_myPts.RemoveAt(i);
					if (i == 0)
						_myLngs.RemoveAt(i);
					else if (i == lastPtInd)
						_myLngs.RemoveAt(i - 1);
					else
					{
						_myLngs[i - 1] += _myLngs[i];
						_myLngs.RemoveAt(i);
					}
				}
			}

			// Init runs after the filtering so that the end points it reads for add-on lengths are
			// the final ones.
			Init(occWire);
			_elOptions = new List<string>(occWire.ElOptions.ElOptionsIds);
			_supplierID = occWire.SupplierID;

			// Rapid-prototype holders are taken from the source with Clone and are returned by the
			// matching getters only when RapidPrototype is set.
			_LeadTime = occWire.LeadTime.Clone();
			_ManufacturingColor = occWire.ManufacturingColor.Clone();
			_MinimumOrderQuantity = occWire.MinimumOrderQuantity.Clone();
			_Temperature = occWire.Temperature.Clone();
			_WeightPerUnit = occWire.WeightPerUnit.Clone();
			_CostUnit = occWire.CostPerUnit.Clone();
			_OutsideDiameter = occWire.OutsideDiameter_RP.Clone();
			_CoreDiameter = occWire.CoreDiameter_RP.Clone();

			_type = OCC_TYPE.nWIRE;  // indication that we're the nWire object
		}

		public OccNWireBase(FlexNailboard nailboard, OccVirtualWire occVWire)
			: base(nailboard, occVWire.ID, occVWire.Name, occVWire.Properties, occVWire.RapidPrototype)
		{
			_imprint = occVWire.Imprint;
			_connPins = occVWire.ConnectedPinsUI;
			_sepCode = _elClass = string.Empty;
			// Obesity is stored as a width, so it is twice the radius; a radius of 0.5 gives 1.
			_initObesity = 2F * occVWire.Radius;
			_length = (float)occVWire.Length_VH.NumVal;

			_BendR = occVWire.MinBendCoeficient;
			// Every super pin becomes a point, but only one length entry of 0 is added.
			foreach (OccSuperPin supPin in occVWire.GetSuperPins())
				_myPts.Add(supPin.ID);
			_myLngs.Add(0F);
			Init(occVWire);

			_elOptions = new List<string>(occVWire.ElOptions.ElOptionsIds);
			_supplierID = occVWire.SupplierID;

			_type = OCC_TYPE.nWIRE;
			_isCableElementSubstitute = false;
		}

		public OccNWireBase(FlexNailboard nailboard, OccCablesShieldGraphCond occShieldC, OccNPin occStartPin, BaseOccurrence occStart, BaseOccurrence occEnd, OccNPin occEndPin)
			: base(nailboard, occShieldC.ID + "W", occShieldC.Name, occShieldC.Properties, occShieldC.RapidPrototype)
		{
			_imprint = _sepCode = _elClass = string.Empty;
			_connPins = occShieldC.ConnectedPinsUI;
			// The property value is treated as a cross-section area and converted to the diameter
			// of a circle of that area, 2·sqrt(A/π); an area of π gives 2. Zero or negative values
			// are kept unchanged.
			_initObesity = (float)occShieldC.CoreDiameterProperty.ValueHolder.NumVal;
			if (_initObesity > 0)
				_initObesity = 2 * MathUtils.Sqrt(_initObesity / (float)Math.PI);

			// Each given pin adds a point and a 0.005 segment at its end, and the segment between
			// start and end gets length 0. With both pins the points are startPin, start, end,
			// endPin and the lengths 0.005, 0, 0.005.
			if (occStartPin != null)
			{
				_myPts.Add(occStartPin.ID);
				_myLngs.Add(0.005F);  // ~5 mm
			}

			_myPts.Add(occStart.ID);
			_myPts.Add(occEnd.ID);
			_myLngs.Add(0F);

			if (occEndPin != null)
			{
				_myPts.Add(occEndPin.ID);
				_myLngs.Add(0.005F);  // ~5 mm
			}

			Init(occShieldC);
			_elOptions = new List<string>(occShieldC.ElOptions.ElOptionsIds);
			_supplierID = occShieldC.SupplierID;

			_type = OCC_TYPE.nWIRE;
			// Marks this wire as standing in for a cable element, which changes how PinAtStart and
			// PinAtEnd search.
			_isCableElementSubstitute = true;
		}

		// Needs at least one point in _myPts, because InitAddOnConnLengths indexes the first and
		// last point. _initFanVis starts empty until AnalyzeWiring fills it, and both _color and
		// _rapidColor take the major color of the source.
		private void Init(IOccWire iwire)
		{
			_libID = iwire.LibID;
			_libVersion = iwire.LibVersion;

			_initFanVis = new List<bool>();

			InitAddOnConnLengths(iwire);

			_rapidColor = _color = iwire.Color.Major;
			_initDState = DerivationState.Derived;
		}

		private void InitAddOnConnLengths(IOccWire iwire)
		{
			_initAddOnLens = new List<float>();
			_initConnLens = new List<float>();

			// Entry 0 is taken for the first point and entry 1 for the last; a wire with one point
			// records the same point twice.
			AddAddOnConnLength(iwire, _myPts[0]);
			AddAddOnConnLength(iwire, _myPts[_myPts.Count - 1]);
		}

		private void AddAddOnConnLength(IOccWire iwire, string index)
		{
			// The string parameter is a point ID. Points that are not IOccPin, or holders that are
			// null, record 0 in both lists, so both lists always grow together.
			IOccPin occPin = SelfControler<BaseOccurrence>.FindInstance(index) as IOccPin;
			ValueHolder vhAddOnLength = occPin != null ? iwire.GetAddOnLength(occPin) : null;
			ValueHolder vhConnLength = occPin != null ? iwire.GetConnectionLength(occPin as OccControlPoint) : null;

			_initAddOnLens.Add(vhAddOnLength != null ? (float)vhAddOnLength.NumVal : 0F);
			_initConnLens.Add(vhConnLength != null ? (float)vhConnLength.NumVal : 0F);
		}

		public override void UpdateMeByOcc(OccBaseNailWorkBunch occ, UpdateMeByOccData data)
		{
			// The color is captured before the base update so that, in rapid-prototype mode,
			// whatever the base update assigns is replaced by the earlier color.
			var color = _color;

			base.UpdateMeByOcc(occ, data);

			if (RapidPrototype)
				Color = color;
		}

		/// <summary>
		/// Creates 2D graphics for the Nwire.
		/// </summary>
		public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
		{
			// The fill and stripe colors come from the library wire, then a cable wire, then a
			// shield, and otherwise stay default.
			Wire libWire = GetLibEntity() as Wire;
			CableEntity subCable = GetCableSubEntity();
			CableEntWire subCableWire = subCable as CableEntWire;
			CableEntShield subCableShield = subCable as CableEntShield;

			FlexColor color, stripColor;

			if (libWire != null)
			{
				// In rapid-prototype mode body and stripe both use _color, so a non-default _color
				// also produces a stripe of that same color.
				if (RapidPrototype)
					color = stripColor = _color;
				else
				{
					color = libWire.Color;
					stripColor = libWire.StripColor;
				}
			}
			else if (subCableWire != null)
			{
				if (RapidPrototype)
					color = stripColor = _color;
				else
				{
					color = subCableWire.Color;
					stripColor = subCableWire.StripeColor;
				}
			}
			else if (subCableShield != null)
			{
				// Shields never get a stripe.
				color = subCableShield.Color;
				stripColor = default(FlexColor);
			}
			else
				color = stripColor = default(FlexColor);

			// The segment infos are computed from the current points before the renderable exists,
			// then the wire is added to the parent and registered before its children are
			// attached.
			R2DWire s2DWire = new R2DWire(GetWSegmentInfos(), _initObesity, CoreSize_VH, LPattern.Solid, color, true);
			parentRndr.Add(s2DWire);
			AddRenderable(s2DWire);

			R2DWireContour cont = new R2DWireContour(true);
			s2DWire.Add(cont);

			// A stripe child is added only when the chosen stripe color is not the default.
			if (!stripColor.Equals(default(FlexColor)))
			{
				R2DWireStrip stripRndr = new R2DWireStrip(true);
				stripRndr.Color = stripColor;
				stripRndr.Width = Width;
				s2DWire.Add(stripRndr);
				stripRndr.RenderPriority = R2DWire.GetRenderablePriorityByType(stripRndr);
			}

			R2DWirePolygonSegment polRendr = new R2DWirePolygonSegment(true);
			polRendr.RenderPriority = R2DWire.GetRenderablePriorityByType(polRendr);
			s2DWire.Add(polRendr);

			R2DWireEnd wireEnd1 = new R2DWireEnd(WireEndType.StartEnd, true);
			R2DWireEnd wireEnd2 = new R2DWireEnd(WireEndType.EndEnd, true);
			// Both wire ends share the priority computed for the start end.
			wireEnd1.RenderPriority = wireEnd2.RenderPriority = R2DWire.GetRenderablePriorityByType(wireEnd1);
			s2DWire.Add(wireEnd1);
			s2DWire.Add(wireEnd2);

			cont.RenderPriority = R2DWire.GetRenderablePriorityByType(cont);

			// After the layer is assigned, Update2DRenderable rebuilds the segments through
			// GetWSegmentInfosForUpdate, which also computes the path-based end angles.
			AssignLayer(zorderMan);
			Update2DRenderable();
		}

		/// <summary>
		/// Updates Nwire graphics.
		/// </summary>
		public override void Update2DRenderable()
		{
			// Does nothing when there is no R2DWire. The update list can contain null entries for
			// segments that cannot be resolved, so each entry keeps the index of its renderable
			// segment.
			R2DWire s2dWire = GetRenderable() as R2DWire;
			if (s2dWire != null)
			{
				List<WSegmentInfo> segInfo = GetWSegmentInfosForUpdate(s2dWire);
				s2dWire.UpdateSegments(segInfo);
			}
		}

		/// <summary>
		/// Intercept at arrangement of 'wire'. Pins can move along cable legs.
		/// </summary>
		protected override void TranslateOccPointsIDs(Dictionary<string, OccBaseNailWork> vocab)
		{
			// With at least two points, the end IDs are replaced by the pins currently reached
			// through the start and end nodes before the base translates IDs with the vocabulary;
			// a missing pin leaves that end unchanged.
			if (_myPts.Count > 1)
			{
				OccNPin occPin = PinAtStart;
				if (occPin != null)
					_myPts[0] = occPin.ID;

				occPin = PinAtEnd;

				if (occPin != null)
					_myPts[_myPts.Count - 1] = occPin.ID;
			}

			base.TranslateOccPointsIDs(vocab);
		}

		/// <summary>
		/// Just stores additional visible info
		/// </summary>
		protected override void AnalyzeWiring()
		{
			// After the base fills _mySegs, one visible flag per segment is appended to
			// _initFanVis.
			base.AnalyzeWiring();

			for (int i = 0; i < _mySegs.Count; ++i)
				_initFanVis.Add(true);
		}

		/// <summary>
		/// Rapid prototyping required. This function just analyzes nail occurrences and generates wire part data.
		/// </summary>
		public override void GenerateNailOccsFromNailOccs(FlexDesigner designer, Flex2DDrawingInputs inps, ArrangeType arrangeType)
		{
			if (_myPts.Count > 0)
			{
				// Segments that touch a pin end are skipped. For points pin,A,B,pin with three
				// segments, startCoefInd and endCoefInd are both 1 and only segment 1 (A to B) is
				// processed.
				int startCoefInd = (SelfControler<BaseOccurrence>.FindInstance(_myPts[0]) is OccNPin) ? 1 : 0;
				int endCoefInd = (SelfControler<BaseOccurrence>.FindInstance(_myPts[_myPts.Count - 1]) is OccNPin) ? 1 : 0;
				for (int i = startCoefInd; i < _mySegs.Count - endCoefInd; ++i)
				{
					if (_mySegs[i])
					{
						OccNWirePath wPath = null;

						// Looks for an existing wire path joining the same two points in either
						// order, so shared segments reuse one path.
						foreach (OccNWirePath pathOcc in Nailboard.GetOrganizerOccurrences<OccNWirePath, OccNWirePath>().ToList())
						{
							if ((_myPts[i] == pathOcc.MyPoints[0] && _myPts[i + 1] == pathOcc.MyPoints[1])
								|| (_myPts[i] == pathOcc.MyPoints[1] && _myPts[i + 1] == pathOcc.MyPoints[0]))
							{
								wPath = pathOcc;
								break;
							}
						}

						if (wPath == null)
						{
							OccNHarness occHarness = GetHarness();
							OccNControlPoint ptFrom = SelfControler<BaseOccurrence>.FindInstance(_myPts[i]) as OccNControlPoint;
							OccNControlPoint ptTo = SelfControler<BaseOccurrence>.FindInstance(_myPts[i + 1]) as OccNControlPoint;

							// A new path is created only when the wire has a harness and both ends
							// are control points.
							if (occHarness != null && ptFrom != null && ptTo != null)
							{
								float length;

								// Layout arrangement keeps the designed length. Any other
								// arrangement measures the straight distance between the two point
								// centres.
								if (arrangeType == ArrangeType.Layout)
									length = _myLngs[i];
								else
									length = ((ptFrom.Center - ptTo.Center).ToVector3()).Length;

								wPath = new OccNWirePath(Nailboard, _myPts[i], _myPts[i + 1], length, _BendR);
								// The new path is analysed with an empty vocabulary, linked to
								// both end points, placed under the harness as a derivation root
								// and then added to the nailboard.
								wPath.AnalyzeNailOccsBefore(new Dictionary<string, OccBaseNailWork>());
								Nailboard.AddOccOccRelation(wPath, ptFrom, RelationType.WireSegmentConnectedAtPointRelation, 0, new List<RelationAction>(), false);
								Nailboard.AddOccOccRelation(wPath, ptTo, RelationType.WireSegmentConnectedAtPointRelation, 0, new List<RelationAction>(), false);
								Nailboard.AddDrawingDerivationRootRelation(occHarness, wPath, null, false);
								Nailboard.AddOccurrence(wPath);
							}
						}
						else
						{
							// When an existing path is reused in a layout arrangement, its first
							// length is lowered to this wire's length if that is shorter; an
							// existing 0.3 and a wire length of 0.2 give 0.2. The bend radius can
							// only grow to this wire's value.
							if (arrangeType == ArrangeType.Layout
								&& wPath.MyLengths.Count > 0 && wPath.MyLengths[0] > _myLngs[i])
							{
								wPath.MyLengths[0] = _myLngs[i];
							}

							if (wPath.BendRadius < _BendR)
								wPath.BendRadius = _BendR;
						}

						// The found or created path is then related to this wire as well.
						Nailboard.AddOccOccRelation(wPath, this, RelationType.WireSegmentConnectedAtPointRelation, 0, new List<RelationAction>(), false);
					}
				}
			}
		}

		/// <summary>
		/// Comprehensive filter which cares about type of object and rapid prototyping.
		/// </summary>
		public override bool ShowProperty(string name)
		{
			// Library properties are shown first; the stripe and diameter-like properties are then
			// shown only for the matching kind of wire, and everything else falls back to the base
			// filter.
			if (IsMyLibraryProperty(name, true, false))
				return true;

			if (name == "StripColor")
				return MulticolorWire;

			if (name == "WireInsulationStripeColor")
				return LibMulticolor;

			if (name == "OutsideDiameter_VH" || name == "Insulation" || name == "Strands")
				return (GetLibEntity() is Wire) || (GetCableSubEntity() is CableEntWire);

			return base.ShowProperty(name);
		}

		// Create wires at end so as to have created points
		protected override void RateControlPath(Dictionary<string, OccNControlPath> occMasters)
		{
			// Subtracts 1000 from the rate the base computes.
			base.RateControlPath(occMasters);
			_initRate -= 1000;
		}

		public override void AfterFullLoaded(bool graphicsLoaded)
		{
			// Wires with a control-path master are left as they are; a free two-pin wire turns
			// each end node's fan properties toward the other end.
			base.AfterFullLoaded(graphicsLoaded);
			if (this.Nailboard.GetMasterOccsIs<OccNControlPath, OccNControlPath>(this).Any())
				return;
			if (GetFreeWirePinItems(out OccNWireNode wireStart, out OccNWireNode wireEnd))
			{
				wireStart.PropagateFanProps(wireEnd.Center, true, false, FlexFont.Default, false);
				wireEnd.PropagateFanProps(wireStart.Center, true, false, FlexFont.Default, false);
			}
		}

		public override VisibilityType CheckVisibilityComplex()
		{
			// Returns NotSpecified as soon as any sub-ordered object differs from this wire's
			// visibility; with no such objects the result follows the wire alone.
			bool visib = Visible;
			foreach (BaseOccurrence occ in GetAllGraphicalSuborderedObjects())
			{
				if (occ.Visible != visib)
					return VisibilityType.NotSpecified;
			}
			
			if (!visib)
				return VisibilityType.NotVisible;
			
			return VisibilityType.Visible;
		}

		public override IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
		{
			// Collects wire nodes, fan-in wires and the nodes and pins of fan-out ends; Distinct
			// removes nodes that are added both as slaves and as fan-out nodes.
			List<BaseOccurrence> allOccs = new List<BaseOccurrence>();
			allOccs.AddRange(this.Nailboard.GetSlavedOccsIs<OccNWireNode, BaseOccurrence>(this));

			foreach (OccNFanInWire occWireFanIn in this.Nailboard.GetSlavedOccs<OccNFanInWire, OccNFanInWire>(this))
			{
				if (occWireFanIn.IsFanIn())
				{
					if (Visible)
						allOccs.Add(occWireFanIn);
					else
					{
						// When this wire is hidden, a shared fan-in wire is included only if none
						// of its master wires is visible.
						bool doAdd = true;
						foreach (OccNWireBase wire in this.Nailboard.GetMasterOccs<OccNWireBase, OccNWireBase>(occWireFanIn))
						{
							if (wire.Visible)
							{
								doAdd = false;
								break;
							}
						}
						
						if (doAdd)
							allOccs.Add(occWireFanIn);
					}
				}
			}
			
			// Handle situation when 'fan' wire is used. 
			// There are two separate visibility of pins and nodes in this case.
			foreach (OccNWireNode node in this.Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode>(this))
			{
				if (node.IsFanOut())
				{
					allOccs.Add(node);
					allOccs.Add(node.GetOccPin());
				}
			}
			
			return allOccs.Distinct();
		}

		/// <summary>
		/// Redefined. Processed all masters so as to find SUPER pin.
		/// </summary>
		public override void InternalSnaphotCreate(
			  object origInvoker, 
			  object forcedInvoker, 
			  object prevInvoker, 
			  RelationAction action, 
			  RelationHolder2 relHolder, 
			  object data, 
			  out object outForcedInvoker, 
			  out bool outContinue, 
			  out RelationAction outAction, 
			  out object outData
		)
		{
			// A fan point move coming from a wire node is turned into
			// WireTransformSuperPointAction and propagation continues with no data; every other
			// action is handled by the base.
			if (action == RelationAction.FanPointNewPositionAction && prevInvoker is OccNWireNode)
			{
				outContinue = true;
				outData = null;
				outForcedInvoker = null;
				outAction = RelationAction.WireTransformSuperPointAction;
				return;
			}

			base.InternalSnaphotCreate(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData);
		}

		public override List<DynamicCommandItem> SendSignal(
			  object origInvoker, 
			  object forcedInvoker, 
			  object prevInvoker, 
			  RelationAction action, 
			  RelationHolder2 relHolder, 
			  object data, 
			  out object outForcedInvoker, 
			  out bool outContinue, 
			  out RelationAction outAction, 
			  out object outData, 
			  bool useSnapshot
		)
		{
			// Only the pin of the moved node is marked for update before the wire is redrawn.
			if (action == RelationAction.FanPointNewPositionAction && prevInvoker is OccNWireNode)
			{
				List<DynamicCommandItem> retVal = null;
				ResetUpdates();
				SetUpdate(((OccNWireNode)prevInvoker).GetPinId());
				Update2DRenderable();

				// if 'to end' of wire is moved, then 'from end' should be 
				// updated as follow up
				OccNWireNode freeWirePin1;
				OccNWireNode freeWirePin2;
				if (GetFreeWirePinItems(out freeWirePin1, out freeWirePin2))
				{
					// Keeps the free ends facing each other: the other end's fan center is set to
					// the moved node's new center.
					if (freeWirePin1 == prevInvoker)
						freeWirePin2.FanCenter = freeWirePin1.Center;
					if (freeWirePin2 == prevInvoker)
						freeWirePin1.FanCenter = freeWirePin2.Center;
				}

				// In snapshot mode a command carrying the moved node's ID is returned; otherwise
				// the result is null.
				if (useSnapshot)
				{
					//propagate to fan points
					var cmd = new DynamicCommandItem(
							this,
							DynamicCommands.WireSuperPointSetNewPositionCommand,
							((OccNWireNode)prevInvoker).ID);

					retVal = new List<DynamicCommandItem>();
					retVal.Add(cmd);
				}

				outContinue = true;
				// The outgoing data goes through GetModifySignalData, which turns a Translate
				// change into a rotation about the fan point.
				outData = GetModifySignalData(false, data);
				outForcedInvoker = null;
				outAction = RelationAction.WireTransformSuperPointAction;

				return retVal;
			}

			return base.SendSignal(
				  origInvoker, 
				  forcedInvoker, 
				  prevInvoker, 
				  action, 
				  relHolder, 
				  data, 
				  out outForcedInvoker, 
				  out outContinue, 
				  out outAction, 
				  out outData, 
				  useSnapshot
			);
		}

		public override Point3 GetHookUpDefaultPosition()
		{
			// Both branches pass fanOption; for a standalone wire without a usable fan point it is
			// HookUpOption.None. With no R2DWire, or a wire that is neither, the result is
			// Point3.Invalid.
			R2DWire s2dWire = GetRenderable() as R2DWire;
			if (s2dWire != null)
			{
				HookUpOption fanOption;
				if (GetHookUpFanPoint(out fanOption) != null)
					return s2dWire.GetOptimalHookUpPoint(fanOption);
				else if (IsStanaloneWire())
					return s2dWire.GetOptimalHookUpPoint(fanOption);
			}

			return Point3.Invalid;
		}

		public bool IsStanaloneWire()
		{
			// A wire is standalone when it has no master through a WireControlPathMember relation.
			return _organizer.GetMasterOccsFirst(this, RelationType.WireControlPathMember) == null;
		}

		public override IDrawingLibraryPart GetBOMAnnMasterLibraryOcc()
		{
			return this;
		}

		public override void UpdateColors(FlexColor backgroundColor)
		{
			// Walks all layer renderables recursively and inverts their colors against the
			// background when required, except the wire body and polygon segment; the children of
			// those two are still visited.
			this.GetRenderables().OfType<BaseTransform2DLayerRenderable>().ForEach(renderable => recursiveInvert(renderable));
			
			void recursiveInvert(BaseTransform2DLayerRenderable renderable)
			{
				if (renderable == null)
					return;
				
				if (renderable is R2DWire || renderable is R2DWirePolygonSegment)
				{
					// don't color wire graphic
				}
				else
					renderable.Color = renderable.Color.CreateInvertedIfRequired(backgroundColor);

				renderable.Children.OfType<BaseTransform2DLayerRenderable>().ForEach(child => recursiveInvert(child));
			}
		}

		public override object GetModifySignalData(bool init, object data)
		{
			// Only a Translate entry is handled; the result then holds only Rotate and Origin
			// entries, or is empty when no fan point is found.
			Dictionary<string, ChangedItem> orData = data as Dictionary<string, ChangedItem>;
			ChangedItem change;
			if (orData != null && orData.TryGetValue("Translate", out change))
			{
				Dictionary<string, ChangedItem> retVal = new Dictionary<string, ChangedItem>();
				BaseOccurrence occFanPt = null;

				// If the first update flag is set, the neighbour MyPoints[1] is taken as the fan
				// point; otherwise, if the last flag is set, the point at index
				// _imoveUpdates.Count - 1 is used.
				if (_imoveUpdates[0])
					occFanPt = SelfControler<BaseOccurrence>.FindInstance(MyPoints[1]);
				else if (_imoveUpdates[_imoveUpdates.Count - 1])
					occFanPt = SelfControler<BaseOccurrence>.FindInstance(MyPoints[_imoveUpdates.Count - 1]);

				IFanPoint iFP = occFanPt as IFanPoint;
				if (iFP != null)
				{
					// also send rotation between point which was move and point which doesn't need to be moved (needed mostly for fan points)
					float ang = (float)Math2D.GetAngleFrom2VectorsD((((Vector3)(change.OldValue)) - iFP.Center.ToVector3()), (((Vector3)(change.NewValue)) - iFP.Center.ToVector3()));
					retVal["Rotate"] = new ChangedItem(change.ParentObject, "Rotation", Vector3.Zero, new Vector3(0F, 0F, ang), false);
					retVal["Origin"] = new ChangedItem(this, "Origin", null, iFP.Center, false);
				}
				return retVal;
			}

			return base.GetModifySignalData(init, data);
		}

		public List<BaseOccurrence> GetWireMasters()
		{
			return GetWireMasters(this);
		}

		// Returns an empty list when there is no organizer. Control-path masters are collected
		// depth-first together with their own masters, then the leading-element masters of the
		// given occurrence; a master reached by two routes appears once per route.
		private List<BaseOccurrence> GetWireMasters(BaseOccurrence occ)
		{
			List<BaseOccurrence> retVal = new List<BaseOccurrence>();
			if (_organizer == null)
				return retVal;

			foreach (BaseOccurrence parentOcc in _organizer.GetMasterOccsIs<OccNControlPath>(occ))
			{
				retVal.Add(parentOcc);
				retVal.AddRange(GetWireMasters(parentOcc));
			}

			retVal.AddRange(_organizer.GetMasterOccsIs<OccNLeadingElement>(occ));

			return retVal;
		}

		public void SetDefaultLengthToPin(string superpinId)
		{
			// The first point maps to length 0 and the last point to the last length; any other ID
			// leaves the lengths unchanged. A zero length becomes 0.005, the same short end
			// segment the shield constructor uses.
			int address = _myPts[0] == superpinId ? 0 : (_myPts[_myPts.Count - 1] == superpinId ? (_myLngs.Count - 1) : -1);
			if (address != -1)
			{
				if (_myLngs[address] == 0F)
					_myLngs[address] = 0.005F;
			}
		}

		public FlexColor GetLibEntStripColor()
		{
			// A CableEntWire sub-entity overrides the library wire's stripe color when both exist,
			// and a default color is reported as Invalid.
			FlexColor retVal = FlexColor.Invalid;
			Wire _wl = GetLibEntity() as Wire;
			if (_wl != null)
				retVal = _wl.StripColor;

			CableEntity sub_ent = GetCableSubEntity();
			if (sub_ent != null && sub_ent is CableEntWire)
				retVal = ((CableEntWire)sub_ent).StripeColor;

			if (retVal.Equals(default(FlexColor)))
				return FlexColor.Invalid;

			return retVal;
		}

		public void SetSegmentVisibility(string pointId1, string pointId2, bool visibility)
		{
			// segId counts only flagged segments, which is how the renderable numbers them, while
			// _initFanVis is indexed by point index i. Only the first matching segment is changed.
			int segId = 0;
			for (int i = 0; i < _mySegs.Count; ++i)
			{
				if (_mySegs[i])
				{
					if ((_myPts[i] == pointId1 && _myPts[i + 1] == pointId2) ||
						 _myPts[i] == pointId2 && _myPts[i + 1] == pointId1)
					{

						R2DWire s2dWire = GetRenderable() as R2DWire;
						if (s2dWire != null)
							s2dWire.SetSegmentVisibility(segId, visibility);
						else if (_initFanVis != null)
							_initFanVis[i] = visibility;

						break;
					}

					++segId;
				}
			}
		}

		public bool IsSingleWire()
		{
			// True for a wire of exactly two points, neither of which is a control point, such as
			// two pins.
			if (_myPts.Count != 2)
				return false;

			OccNControlPoint ptStart = SelfControler<BaseOccurrence>.FindInstance(_myPts[0]) as OccNControlPoint;
			OccNControlPoint ptEnd = SelfControler<BaseOccurrence>.FindInstance(_myPts[1]) as OccNControlPoint;
			return ptStart == null && ptEnd == null;
		}

		public void UpdateSingleWirePosition(OccNWireBase oldSingleWire)
		{
			OccNWireNode wireStartOld;
			OccNWireNode wireEndOld;
			OccNWireNode wireStartNew;
			OccNWireNode wireEndNew;
			// Copies the placement of an old free two-pin wire onto this one; it does nothing
			// unless both wires have two free end nodes.
			if (GetFreeWirePinItems(out wireStartNew, out wireEndNew))
			{
				if (oldSingleWire.GetFreeWirePinItems(out wireStartOld, out wireEndOld))
				{
					// If the ends match crosswise by IDW, the old ends are swapped so that start
					// maps to start.
					if (wireStartNew.IDW == wireEndOld.IDW || wireEndNew.IDW == wireStartOld.IDW)
					{
						OccNWireNode swap = wireStartOld;
						wireStartOld = wireEndOld;
						wireEndOld = swap;
					}

					float angle;
					// The new start takes the old start position, and the new end is placed along
					// the old direction at the first length times the harness scale rate; a length
					// of 0.1 with rate 10 puts the end 1 unit away.
					angle = Math2D.GetAngleFromXAxis(wireStartOld.Center, wireEndOld.Center);
					wireStartNew.Center = wireStartOld.Center;
					var floatLength = _myLngs[0] * GetHarness().HarnessScale.GetScaleRate();
					wireEndNew.Center = Math2D.GetRelativePoint(wireStartNew.Center, floatLength, angle);
					wireStartNew.PropagateFanProps(wireEndNew.Center, wireStartNew.ShowNote, wireStartNew.ShowInnerNote, wireStartNew.NoteFont, wireStartNew.AlignText);
					// The end node takes its AlignText value from the start node.
					wireEndNew.PropagateFanProps(wireStartNew.Center, wireEndNew.ShowNote, wireEndNew.ShowInnerNote, wireEndNew.NoteFont, wireStartNew.AlignText);

					SetUpdate();
					Update2DRenderable();
				}
			}
		}

		protected override string GetElementNamePrefix()
		{
			// Builds base.fork.element... by following the first fork element master upward, then
			// trims trailing dots; a base "X" with fork "F" and element "E" gives "X.F.E", and
			// with neither it gives "X".
			string elementPrefix = base.GetElementNamePrefix() + ".";

			OccNCableFork occFork = this.Nailboard.GetMasterOccsFirstIs<OccNCableFork>(this) as OccNCableFork;
			if (occFork != null)
			{
				elementPrefix += occFork.Name + ".";
			}

			OccNCableForkElement occForkElement = this.Nailboard.GetMasterOccsFirstIs<OccNCableForkElement>(this) as OccNCableForkElement;
			while (occForkElement != null)
			{
				elementPrefix += occForkElement.Name + ".";
				occForkElement = this.Nailboard.GetMasterOccsFirstIs<OccNCableForkElement>(occForkElement) as OccNCableForkElement;
			}

			elementPrefix = elementPrefix.TrimEnd('.');
			return elementPrefix;
		}

		private List<WSegmentInfo> GetWSegmentInfos()
		{
			// Produces one info per flagged segment whose two points resolve to valid positions;
			// other segments are skipped rather than padded, unlike the update variant.
			List<WSegmentInfo> retVal = new List<WSegmentInfo>();
			for (int i = 0; i < _myPts.Count - 1; ++i)
			{
				if (i < _mySegs.Count && _mySegs[i])
				{
					OccBaseNailboard occPtStart = SelfControler<BaseOccurrence>.FindInstance(_myPts[i]) as OccBaseNailboard;
					OccBaseNailboard occPtEnd = SelfControler<BaseOccurrence>.FindInstance(_myPts[i + 1]) as OccBaseNailboard;
					if (occPtStart != null && occPtEnd != null)
					{
						Point3 ptStart = GetPointPosition(occPtStart);
						Point3 ptEnd = GetPointPosition(occPtEnd);
						if (ptStart.IsValid() && ptEnd.IsValid())
						{
							WSegmentInfo segInfo = new WSegmentInfo(_initFanVis[i], ptStart, ptEnd, _myLngs[i], Obesity);
							OccNFanControlPoint occStartFanPt = occPtStart as OccNFanControlPoint;
							// Fan control points supply their own fan angle and surrounding width,
							// while other points get an invalid angle.
							if (occStartFanPt != null)
							{
								segInfo.StartPointAngle = occStartFanPt.GetFanPointAngle();
								segInfo.StartPointObesity = GetSegmentParentObesity(occStartFanPt);
							}
							else // if there is no parent point for this wire node doesn't calculate the angle
								segInfo.StartPointAngle = new Vector3(Point3.Invalid, Point3.Invalid);

							OccNFanControlPoint occEndFanPt = occPtEnd as OccNFanControlPoint;
							if (occEndFanPt != null)
							{
								segInfo.EndPointAngle = occEndFanPt.GetFanPointAngle();
								segInfo.EndPointObesity = GetSegmentParentObesity(occEndFanPt);
							}
							else // if there is no parent point for this wire node doesn't calculate the angle
								segInfo.EndPointAngle = new Vector3(Point3.Invalid, Point3.Invalid);

							OccNPin occPin = occPtStart as OccNPin;
							if (occPin != null)
							{
								OccNWireNode wirePart = occPin.GetPinItem(this);
								if (wirePart != null)
								{
									// Stripping is clamped to the segment length, so 0.02 on a
									// 0.01 segment becomes 0.01; coating is used only when enabled
									// and positive, and is not clamped.
									if (wirePart.StrippingLength.NumVal > 0)
										segInfo.StartStrippingLength = Math.Min((float)wirePart.StrippingLength.NumVal, segInfo.Length);

									if (wirePart.IsCoatingEnabled && wirePart.CoatingLength.NumVal > 0)
										segInfo.StartCoatingLength = (float)wirePart.CoatingLength.NumVal;
								}
							}

							OccNPin occPinEnd = occPtEnd as OccNPin;
							if (occPinEnd != null)
							{
								OccNWireNode wirePart = occPinEnd.GetPinItem(this);
								if (wirePart != null)
								{
									if (wirePart.StrippingLength.NumVal > 0)
										segInfo.EndStrippingLength = Math.Min((float)wirePart.StrippingLength.NumVal, segInfo.Length);

									if (wirePart.IsCoatingEnabled && wirePart.CoatingLength.NumVal > 0)
										segInfo.EndCoatingLength = (float)wirePart.CoatingLength.NumVal;
								}
							}

							retVal.Add(segInfo);
						}
					}
				}
			}

			return retVal;
		}

		private List<WSegmentInfo> GetWSegmentInfosForUpdate(R2DWire wire)
		{
			int segId = 0;
			// Reuses fan visibility, obesity, stripping and coating from the existing segment with
			// the same segId, recomputing only positions, lengths and end angles.
			List<WSegmentInfo> orSegs = wire.GetSegmentInfos();
			// default value == invalid wire segment 
			List<WSegmentInfo> retVal = new List<WSegmentInfo>();
			for (int i = 0; i < _myPts.Count - 1; ++i)
			{
				if (i < _mySegs.Count && _mySegs[i])
				{
					OccBaseNailboard occPtStart = SelfControler<BaseOccurrence>.FindInstance(_myPts[i]) as OccBaseNailboard;
					OccBaseNailboard occPtEnd = SelfControler<BaseOccurrence>.FindInstance(_myPts[i + 1]) as OccBaseNailboard;
					if (occPtStart != null && occPtEnd != null)
					{
						Point3 ptStart = GetPointPosition(occPtStart);
						Point3 ptEnd = GetPointPosition(occPtEnd);
						// A segment without an existing counterpart or with invalid positions adds
						// a null placeholder, so every flagged segment keeps its slot.
						if (ptStart.IsValid() && ptEnd.IsValid() && orSegs.Count() > segId)
						{
							WSegmentInfo segInfo = new WSegmentInfo(orSegs[segId].VisibleFan, ptStart, ptEnd, _myLngs[i], orSegs[segId].Obesity)
							{
								StartStrippingLength = orSegs[segId].StartStrippingLength,
								EndStrippingLength = orSegs[segId].EndStrippingLength,
								StartCoatingLength = orSegs[segId].StartCoatingLength,
								EndCoatingLength = orSegs[segId].EndCoatingLength
							};

							// Here any control point gets a path-based angle from
							// GetSegmentStartAngle, not only fan points.
							OccNControlPoint occStartFanPt = occPtStart as OccNControlPoint;
							if (occStartFanPt != null)
							{
								segInfo.StartPointAngle = GetSegmentStartAngle(occStartFanPt);
								segInfo.StartPointObesity = GetSegmentParentObesity(occStartFanPt);
							}
							else // if there is no parent point for this wire node doesn't calculate the angle
								segInfo.StartPointAngle = new Vector3(Point3.Invalid, Point3.Invalid);

							OccNControlPoint occEndFanPt = occPtEnd as OccNControlPoint;
							if (occEndFanPt != null)
							{
								segInfo.EndPointAngle = GetSegmentStartAngle(occEndFanPt);
								segInfo.EndPointObesity = GetSegmentParentObesity(occEndFanPt);
							}
							else // if there is no parent point for this wire node doesn't calculate the angle
								segInfo.EndPointAngle = new Vector3(Point3.Invalid, Point3.Invalid);


							retVal.Add(segInfo);
						}
						else
							retVal.Add(null);
					}
					else
						retVal.Add(null);

					++segId;
				}
			}
			
			return retVal;
		}

		private float GetSegmentParentObesity(OccNControlPoint fanPoint)
		{
			// The width around the fan point is used as the obesity of the segment end.
			return fanPoint.GetSurroundingWidth();
		}

		private Vector3 GetSegmentStartAngle(OccNControlPoint fanPoint)
		{
			// Uses the first control-path master that places the point at one of its ends; with
			// none, the result is Vector3.Invalid.
			OccNControlPath occPath = null;
			foreach (OccNControlPath occFanMaster in this.Nailboard.GetMasterOccsIs<OccNControlPath>(fanPoint))
			{
				if (occFanMaster.GetItemPosition(fanPoint.ID) != HookUpOption.None)
				{
					occPath = occFanMaster;
					break;
				}
			}

			HookUpOption hookPosition = HookUpOption.None;
			if (occPath != null)
				hookPosition = occPath.GetItemPosition(fanPoint.ID);

			Vector3 ret = Vector3.Invalid;
			switch (hookPosition)
			{
				// At a path start the code steps forward past points lying within 1e-5 of the fan
				// point, then returns a unit vector from the next distinct point toward the fan
				// point.
				case HookUpOption.Start:
					string nextPointId = occPath.GetNextPoint(fanPoint.ID);
					OccNControlPoint nextPoint = SelfControler<BaseOccurrence>.FindInstance(nextPointId) as OccNControlPoint;
					if (nextPointId != null && nextPoint != null)
					{
						while (Math3D.Distance(fanPoint.Center, nextPoint.Center) < 1e-05F)
						{
							nextPointId = occPath.GetNextPoint(nextPointId);
							if (string.IsNullOrEmpty(nextPointId))
								break;
							nextPoint = SelfControler<BaseOccurrence>.FindInstance(nextPointId) as OccNControlPoint;
						}
						ret = Math2D.GetVectorFromTwoPointsAndSize(nextPoint.Center, fanPoint.Center, 1.0F);
					}
					break;
				// At a path end the code steps backward past points whose centers equal the fan
				// point exactly, stopping at a missing or non-base point, then returns a unit
				// vector from that point toward the fan point.
				case HookUpOption.End:
					string prevPointId = occPath.GetPrevPoint(fanPoint.ID);
					OccNBasePoint prevOccNControlPoint = SelfControler<BaseOccurrence>.FindInstance(prevPointId) as OccNBasePoint;
					if (prevOccNControlPoint != null && prevOccNControlPoint != null)
					{
						while (fanPoint.Center.Equals(prevOccNControlPoint.Center))
						{
							prevPointId = occPath.GetPrevPoint(prevPointId);
							if (string.IsNullOrEmpty(prevPointId) || !(SelfControler<BaseOccurrence>.FindInstance(prevPointId) is OccNBasePoint))
								break;
							prevOccNControlPoint = SelfControler<BaseOccurrence>.FindInstance(prevPointId) as OccNBasePoint;
						}
						ret = Math2D.GetVectorFromTwoPointsAndSize(prevOccNControlPoint.Center, fanPoint.Center, 1.0F);
					}
					break;
				case HookUpOption.None:
					ret = Vector3.Invalid;
					break;
			}
			return ret;
		}

		private Point3 GetPointPosition(OccBaseNailboard occPt)
		{
			// OccNFanControlPoint is tested before its more general type; a pin gives the center
			// of its item for this wire, and anything else is invalid.
			if (occPt is OccNFanControlPoint)
				return ((OccNFanControlPoint)occPt).Center;
			else if (occPt is OccNControlPoint) // mand. condition
				return ((OccNControlPoint)occPt).Center;
			else if (occPt is OccNPin) // opt. condition
				return ((OccNPin)occPt).GetPinItemCenter(this);
			else
				return Point3.Invalid;
		}

		private CableEntity GetCableSubEntity()
		{
			// A master cable is preferred over a master fork, and the sub-entity is looked up by
			// this wire's library ID; without either master the wire is free.
			OccNCable occCable = this.Nailboard.GetMasterOccsFirstIs<OccNCable>(this) as OccNCable;

			if (occCable != null)
			{
				return occCable.GetLibEntitySubEntity(_libID);
			}
			else
			{
				OccNCableFork occFork = this.Nailboard.GetMasterOccsFirstIs<OccNCableFork>(this) as OccNCableFork;
				if (occFork != null)
				{
					return occFork.GetLibEntitySubEntity(_libID);
				}
			}
			return null;
		}

		public void InsertFanPoint(string superpinId, OccNFanControlPoint occFanPt, float parentStripLen)
		{
			// The fan point goes right after the first point or right before the last, and the new
			// length is strip + add-on + connection. For points P,A,B,Q and lengths l0,l1,l2,
			// inserting F at P gives P,F,A,B,Q with lengths s+a+c,l0,l1,l2.
			bool isPin0 = _myPts[0] == superpinId;
			// when wire segment distance is updated, we need to know addOn lengths and connector lengths
			float addOnLen = _initAddOnLens[isPin0 ? 0 : 1];
			float connLen = _initConnLens[isPin0 ? 0 : 1];

			_myPts.Insert(isPin0 ? 1 : _myPts.Count - 1, occFanPt.ID);
			_myLngs.Insert(isPin0 ? 0 : _myLngs.Count, parentStripLen + addOnLen + connLen);
			Nailboard.AddOccOccRelation(this, occFanPt, RelationType.WireOccRelation, 0, new List<RelationAction>(), false);
		}

		public void ReplaceMultiPoint(string multiPtID, OccNControlPoint occParentPt, float parentStripLen)
		{
			// Only the first match is replaced and the last point is never checked. The strip
			// length is taken from the point's own segment when that length is non-zero, else from
			// the previous one; at index 0 with a zero length the clamp keeps the address at 0.
			for (int i = 0; i < _myPts.Count - 1; ++i)
			{
				if (_myPts[i] == multiPtID)
				{
					int address = MathUtils.Clamp(_myLngs[i] != 0F ? i : i - 1, 0, int.MaxValue);
					_myPts[i] = occParentPt.ID;
					_myLngs[address] -= parentStripLen;
					Nailboard.AddOccOccRelation(this, occParentPt, RelationType.WireOccRelation, 0, new List<RelationAction>(), false);
					return;
				}
			}
		}

		public void GetEndPositions(out Point3 pt1, out Point3 pt2)
		{
			// Fills up to two points in order: fan-in pin centers first, then centers of slaved
			// wire nodes and special components that are not fanned-in ends; points that are never
			// found keep the default Point3.
			WireEndPositions retVal = new WireEndPositions();

			var fanInWiresConnCenters = AnalyzeFanedInEnds();
			if (fanInWiresConnCenters.Item1.IsValid())
				retVal.AddPoint(fanInWiresConnCenters.Item1);
			if (fanInWiresConnCenters.Item2.IsValid())
				retVal.AddPoint(fanInWiresConnCenters.Item2);

			if (retVal.BothPointsSet)
			{
				pt1 = retVal.Point1;
				pt2 = retVal.Point2;
				return;
			}

			foreach (OccBaseNailWork slave in Nailboard.GetSlavedOccsIs<OccBaseNailWork, OccBaseNailWork>(this))
			{
				if (fanInWiresConnCenters.Item3.Contains(slave.ID))
					continue;
				
				OccNWireNode wireNode = slave as OccNWireNode;
				if (wireNode != null)
					retVal.AddPoint(wireNode.Center);
				
				if (retVal.BothPointsSet)
				{
					pt1 = retVal.Point1;
					pt2 = retVal.Point2;
					return;
				}

				OccNSpecialComponentBase speComp = slave as OccNSpecialComponentBase;
				if (speComp != null)
					retVal.AddPoint(speComp.Center);

				if (retVal.BothPointsSet)
				{
					pt1 = retVal.Point1;
					pt2 = retVal.Point2;
					return;
				}
			}

			pt1 = retVal.Point1;
			pt2 = retVal.Point2;
		}

		private Tuple<Point3, Point3, HashSet<string>> AnalyzeFanedInEnds()
		{
			// For every fan point in fan-in mode, a fan-in pin counts when its fanned-in wires
			// include this wire. The IDs of this wire's nodes on that pin's connectors are
			// collected so GetEndPositions skips them. The first matching center becomes pt1, and
			// later ones overwrite pt2.
			HashSet<string> fanedInWires = new HashSet<string>();
			Point3 pt1 = Point3.Invalid;
			Point3 pt2 = Point3.Invalid;

			foreach (IFanPoint ifptOccFPt in Nailboard.GetSlavedOccsIs<IFanPoint, IFanPoint>(this))
			{
				if (ifptOccFPt.FanSupp.FanInMode)
				{
					foreach (OccNFanInPin occFanInPin in ifptOccFPt.FanSupp.GetFPinItems())
					{
						// only fan-in pins whose fanned in wires include this wire
						if (!occFanInPin.FanInWires.SelectMany(fanInWire => fanInWire.FanedInWires)
																	  .All(wire => wire.ID != ID))
						{
							foreach (OccNConnector connector in occFanInPin.Connectors)
							{
								var connPin = Pins.FirstOrDefault(pin => pin.GetOccConnector()?.ID == connector.ID);
								if (connPin != null)
								{
									foreach (OccNWireNode wirePart in _organizer.GetSlavedOccs<OccNWireNode, OccNWireNode>(connPin))
										fanedInWires.Add(wirePart.ID);
								}
							}

							// this fanin connects wire
							if (!pt1.IsValid())
								pt1 = occFanInPin.Center;
							else
								pt2 = occFanInPin.Center;
						}
					}
				}
			}

			return new Tuple<Point3, Point3, HashSet<string>>(pt1, pt2, fanedInWires);
		}

		/// <summary>
		/// Arranges 'wire' between pins. Wire parts are in the middle.
		/// </summary>
		public void ArrangeConnectorPins(Point3 tempPos, bool showPinNotes, FlexFont defFont)
		{
			// Lays a free two-pin wire along +X from tempPos, with the end one first length away,
			// turns both ends' fan properties toward each other and marks the wire Positioned, so
			// IsArranged then reports true.
			OccNWireNode wireStart;
			OccNWireNode wireEnd;

			if (GetFreeWirePinItems(out wireStart, out wireEnd))
			{
				wireStart.Center = tempPos;
				wireEnd.Center = tempPos + new Point3(_myLngs[0], 0, 0);
				wireStart.PropagateFanProps(tempPos + new Point3(_myLngs[0], 0, 0), true, false, FlexFont.Default, false);
				wireEnd.PropagateFanProps(tempPos, true, false, FlexFont.Default, false);

				_initDState = DerivationState.Positioned;
			}
		}

		public bool GetFreeWirePinItems(out OccNWireNode occPin1C, out OccNWireNode occPin2C)
		{
			// Succeeds only for exactly two points that are both pins, each having a node for this
			// wire; otherwise both outputs stay null.
			occPin1C = occPin2C = null;
			if (_myPts.Count == 2)
			{
				OccNPin occPinStart = SelfControler<BaseOccurrence>.FindInstance(_myPts[0]) as OccNPin;
				OccNPin occPinEnd = SelfControler<BaseOccurrence>.FindInstance(_myPts[1]) as OccNPin;
				if (occPinStart != null && occPinEnd != null)
				{
					occPin1C = occPinStart.GetPinItem(this);
					occPin2C = occPinEnd.GetPinItem(this);
				}
			}

			return occPin1C != null && occPin2C != null;
		}

		// Visible when a usable fan point is found and it is not in fan-in mode, or when the wire
		// is standalone.
		public bool GetHookUpVisibility()
		{
			HookUpOption option;
			IFanPoint ifp = GetHookUpFanPoint(out option);
			if (ifp != null)
				return !ifp.FanSupp.FanInMode;
			else if (IsStanaloneWire())
				return true;

			return false;
		}

		public IFanPoint GetHookUpFanPoint(out HookUpOption option)
		{
			// Checks the neighbours of the two ends; with exactly two points, index 1 is the end
			// and index Count-2 is the start. When a BOM annotation exists and both neighbours are
			// usable, the one whose first fan pin lies closer to the annotation wins, with ties
			// going to End. Otherwise the first usable one is returned, or null.
			option = HookUpOption.None;
			if (_myPts.Count > 1)
			{
				IFanPoint ifp1 = SelfControler<BaseOccurrence>.FindInstance(_myPts[1]) as IFanPoint;
				IFanPoint ifp2 = SelfControler<BaseOccurrence>.FindInstance(_myPts[_myPts.Count - 2]) as IFanPoint;
				OccNBOMAnnotation occAnn = _organizer.GetSlavedOccsFirst<OccNBOMAnnotation>(this) as OccNBOMAnnotation;
				if (occAnn != null && ifp1 != null && !ifp1.FanSupp.FanInMode && ifp2 != null && !ifp2.FanSupp.FanInMode)
				{
					Point3 annPosition = (Point3)occAnn.GetRenderable().Transform.Translation;
					float dist1 = Math3D.DistanceSquared(ifp1.FanSupp.GetFPinPositions().First(), annPosition);
					float dist2 = Math3D.DistanceSquared(ifp2.FanSupp.GetFPinPositions().First(), annPosition);
					if (dist1 < dist2)
					{
						option = HookUpOption.Start;
						return ifp1;
					}
					else
					{
						option = HookUpOption.End;
						return ifp2;
					}
				}
				else if (ifp1 != null && !ifp1.FanSupp.FanInMode)
				{
					option = HookUpOption.Start;
					return ifp1;
				}
				else if (ifp2 != null && !ifp2.FanSupp.FanInMode)
				{
					option = HookUpOption.End;
					return ifp2;
				}
			}
			return null;
		}

		#region Protected methods
		protected R2DWireStrip GetWireStripRenderable()
		{
			// Returns the first stripe child found, or null.
			R2DWire s2d = GetRenderable() as R2DWire;
			R2DWireStrip stripe = null;
			if (s2d != null)
			{
				foreach (IRenderable childRndr in s2d.Children)
				{
					stripe = childRndr as R2DWireStrip;
					if (stripe != null)
						break;
				}
			}

			return stripe;
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Allows to distinque free wires (for example 'shiled' cable does not have library element).
		/// </summary>
		public bool IsFreeWire { get { return GetCableSubEntity() == null; } }

		/// <summary>
		/// Compound library key.
		/// </summary>
		public string GetLibKey()
		{
			// Joins library ID, version text and supplier ID with "#", for example "L1#3#S".
			return string.Concat(_libID, "#", _libVersion.ToString(), "#", _supplierID);
		}

		public IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs()
		{
			// The wire is its own only BOM annotation parent.
			return new List<IDrawingGraphicalOccurrence>() { this };
		}
		#endregion

		// Holds up to two points in the order they are added and ignores any further point;
		// GetEndPositions mutates it through a local variable.
		private struct WireEndPositions
		{
			private Point3 _point1;
			private Point3 _point2;
			private bool _point1Set;
			private bool _point2Set;

			public void AddPoint(Point3 point)
			{
				if (!_point1Set)
				{
					this._point1 = point;
					_point1Set = true;
				}
				else if (!_point2Set)
				{
					_point2 = point;
					_point2Set = true;
				}
			}

			public Point3 Point1 { get { return _point1; } }
			public Point3 Point2 { get { return _point2; } }
			public bool BothPointsSet { get { return _point1Set && _point2Set; } }
		}
	}
}
