/*
 * Defines the node kinds that a cable's library definition is built from. Wires, shields and
 * insulators share CableEntWireBase, which holds strip length, core size, color code, imprint and
 * material, and gets its color from CableEntityColor one level up. Relief, twist and root nodes
 * derive directly from CableEntity. Several node kinds override the CanHold* checks to limit which
 * child kinds they accept. Each FillClone override calls its base first and then copies its own
 * fields. The ShowProperty overrides decide which property-grid entries appear, and each falls
 * through to its base so the per-kind rules sit on top of the library provider's master-data
 * check.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Core.LibEntities
{
	/// <summary>
	/// Shared base for wire-like layers; the Serialized attribute names are the stored keys, so
	/// renaming them changes the persisted format.
	/// </summary>
	[SerializedClass("cbl_wirebase")]
	public abstract class CableEntWireBase : CableEntityColor, ILibWireBase
	{
		/// <summary>
		/// Edited through ColorCode or shown through ColorCodeReadOnly; ShowProperty shows only one
		/// of the two.
		/// </summary>
		[Serialized("colorcode")]
		protected string _colorCode = "";

		[Serialized("imprint")]
		protected string _imprint = "";

		[Serialized("strip")]
		protected Property _StripLen;

		/// <summary>
		/// Despite the stored key, CoreDiameter and ComputeOutsideDiameter treat this value as a
		/// cross-section area.
		/// </summary>
		[Serialized("corediam")]
		protected Property _coreSize;

		[Serialized("material")]
		protected string _materialCode;

		/// <summary>
		/// Runtime-only value; it is excluded from serialization and is not copied by FillClone.
		/// </summary>
		[NonSerialized]
		public string Tag;

		/// <summary>
		/// Reads and writes go through the current _coreSize instance, so replacing it through
		/// CoreSize redirects this property. CableEntWire overrides it to also recompute the
		/// outside diameter.
		/// </summary>
		[Editable(Name = "pgnCSA", Description = "pgdCoreSize", Category = "pgcProperties", UnitClass = UNIT_CLASS.RATIO)]
		public virtual ValueHolder CoreSize_VH
		{
			get
			{
				return _coreSize.ValueHolder;
			}
			set
			{
				_coreSize.ValueHolder = value;
			}
		}

		/// <summary>
		/// Converts the stored area to a diameter with d = 2·sqrt(A/π); for example, an area of π
		/// gives 2·sqrt(1) = 2, and an area of 1 gives about 1.128.
		/// </summary>
		public float CoreDiameter
		{
			get
			{
				float coreArea = (float)CoreSize_VH.NumVal;
				return 2f * MathUtils.Sqrt(coreArea / (float)Math.PI);
			}
		}

		public FlexColor Color_FC
		{
			get
			{
				return Color;
			}
			set
			{
				Color = value;
			}
		}

		/// <summary>
		/// Shares its display name with ColorCodeReadOnly; the master-data feature flag picks which
		/// of the two the grid shows.
		/// </summary>
		[Editable(Name = "pgnProductCode", Description = "pgdProductCode", Category = "pgcProperties")]
		public string ColorCode
		{
			get
			{
				return _colorCode;
			}
			set
			{
				_colorCode = value;
			}
		}

		[Editable(Name = "pgnProductCode", Description = "pgdProductCode", Category = "pgcProperties", ReadOnly = true)]
		public string ColorCodeReadOnly => _colorCode;

		[Editable(Name = "pgnImprint", Description = "pgdImprint", Category = "pgcProperties")]
		public string Imprint
		{
			get
			{
				return _imprint;
			}
			set
			{
				_imprint = value;
			}
		}

		public string Imprint_str
		{
			get
			{
				return Imprint;
			}
			set
			{
				Imprint = value;
			}
		}

		[Editable(Name = "pgnMaterial", Description = "pgdMaterialCode", Category = "pgcProperties")]
		public string MaterialCode
		{
			get
			{
				return _materialCode;
			}
			set
			{
				_materialCode = value;
			}
		}

		public string MaterialCode_str
		{
			get
			{
				return MaterialCode;
			}
			set
			{
				MaterialCode = value;
			}
		}

		/// <summary>
		/// Exposes the Property object itself; assigning a new one replaces what later reads and
		/// clones see.
		/// </summary>
		public Property StripLen
		{
			get
			{
				return _StripLen;
			}
			set
			{
				_StripLen = value;
			}
		}

		public Property CoreSize
		{
			get
			{
				return _coreSize;
			}
			set
			{
				_coreSize = value;
			}
		}

		/// <summary>
		/// Chains through the named constructor with an empty name, so the strip-length and core
		/// properties still get created.
		/// </summary>
		protected CableEntWireBase()
			: this("")
		{
		}

		/// <summary>
		/// _ID is set only after the name constructor has run, so the property setup always happens
		/// first.
		/// </summary>
		protected CableEntWireBase(string name, string id)
			: this(name)
		{
			_ID = id;
		}

		/// <summary>
		/// Both properties are built from the shared PropDefArray definitions. _materialCode has no
		/// field initializer, so without this assignment it would start as null.
		/// </summary>
		protected CableEntWireBase(string name)
			: base(name)
		{
			_StripLen = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.STRIP_LENGTH), true);
			_materialCode = "";
			_coreSize = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.CORE_DIAMETER), true);
		}

		/// <summary>
		/// Expects ceClone to be a CableEntWireBase, because each as-cast result is dereferenced
		/// directly. Property fields go through Clone(); strings are assigned as they are.
		/// </summary>
		protected override void FillClone(CableEntity ceClone, bool preserveIDs)
		{
			base.FillClone(ceClone, preserveIDs);
			(ceClone as CableEntWireBase)._StripLen = _StripLen.Clone();
			(ceClone as CableEntWireBase)._colorCode = _colorCode;
			(ceClone as CableEntWireBase)._imprint = _imprint;
			(ceClone as CableEntWireBase)._coreSize = _coreSize.Clone();
			(ceClone as CableEntWireBase)._materialCode = _materialCode;
		}

		/// <summary>
		/// Adds this layer's value, as an area, to the area of the inner circle and turns the sum
		/// back into a diameter. For example, an inner diameter of 2 gives area π; adding π gives
		/// 2π, and sqrt(4·2π/π) = sqrt(8) ≈ 2.83.
		/// </summary>
		public float ComputeOutsideDiameter(float? childOutsideDiam)
		{
			// Only a missing value falls back to the parameterless overload. A value of 0 is used
			// as given, so the result is then just the diameter of the layer's own area.
			float innerDiameter = ((!childOutsideDiam.HasValue) ? ComputeOutsideDiameter() : childOutsideDiam.GetValueOrDefault());
			double area = Math.PI * (double)innerDiameter * (double)innerDiameter / 4.0;
			area += CoreSize_VH.NumVal;
			return MathUtils.Sqrt((float)(4.0 * area / Math.PI));
		}

		/// <summary>
		/// The grid asks this by property name. The editable and read-only color-code entries are
		/// mutually exclusive, keyed on whether the provider supports master data. Every other name
		/// is shown.
		/// </summary>
		public virtual bool ShowProperty(string name)
		{
			switch (name)
			{
			case "ColorCode":
				return !LibrarySystem.Provider.SupportedFeatures.HasFlag(SupportedFeatures.MasterDataFeatures);
			case "ColorCodeReadOnly":
				return LibrarySystem.Provider.SupportedFeatures.HasFlag(SupportedFeatures.MasterDataFeatures);
			default:
				return true;
			}
		}
	}
	/// <summary>
	/// Adds a color to cable nodes and copies it into clones.
	/// </summary>
	public abstract class CableEntityColor : CableEntity
	{
		[Serialized("color")]
		protected FlexColor _color;

		[Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcProperties", Editor = "QUADATO.Harness.AppCore.PropGrid.PIColorPickerNonAlpha")]
		public FlexColor Color
		{
			get
			{
				return _color;
			}
			set
			{
				_color = value;
			}
		}

		protected CableEntityColor()
		{
		}

		protected CableEntityColor(string name)
			: base(name)
		{
		}

		/// <summary>
		/// The pattern match skips the color when the clone is not a CableEntityColor, instead of
		/// throwing.
		/// </summary>
		protected override void FillClone(CableEntity ceClone, bool preserveIDs)
		{
			base.FillClone(ceClone, preserveIDs);
			if (ceClone is CableEntityColor cableEntityColor)
			{
				cableEntityColor._color = _color;
			}
		}
	}
	/// <summary>
	/// Leaf conductor node. Its outside diameter follows the core size while the insulation flag is
	/// off.
	/// </summary>
	[SerializedClass("cbl_wire")]
	public class CableEntWire : CableEntWireBase, IPropertyGridQuery, ILibWire, ILibWireBase
	{
		[Serialized("strands")]
		private string _strands;

		[Serialized("out")]
		protected Property _outDiameter;

		[Serialized("rad")]
		protected Property _maxBendRadius;

		[Serialized("res")]
		protected Property _resistivity;

		[Serialized("volt")]
		protected Property _voltage;

		[Serialized("cur")]
		protected Property _current;

		[Serialized("ins")]
		protected Property _insulation;

		[Serialized("scolor")]
		protected FlexColor _stripeColor;

		[Serialized("mcolor")]
		protected bool _multicolor;

		/// <summary>
		/// ForceRefresh is on this override because setting the value can also change the outside
		/// diameter through UpdateOutsideDiameter.
		/// </summary>
		[Editable(Name = "pgnCSA", Description = "pgdCoreSize", Category = "pgcProperties", UnitClass = UNIT_CLASS.RATIO)]
		[ForceRefresh]
		public override ValueHolder CoreSize_VH
		{
			get
			{
				return _coreSize.ValueHolder;
			}
			set
			{
				_coreSize.ValueHolder = value;
				UpdateOutsideDiameter();
			}
		}

		/// <summary>
		/// Editable form, shown only while insulation is on; when insulation is off the diameter is
		/// derived, and the read-only form below is shown instead.
		/// </summary>
		[Editable(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcProperties", UnitClass = UNIT_CLASS.LENGTH)]
		public ValueHolder OutDiameter_VH
		{
			get
			{
				return _outDiameter.ValueHolder;
			}
			set
			{
				_outDiameter.ValueHolder = value;
			}
		}

		[Editable(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcProperties", UnitClass = UNIT_CLASS.LENGTH)]
		public ValueHolder OutDiameter_VH_ReadOnly => _outDiameter.ValueHolder;

		[Editable(Name = "pgnStrandsWire", Description = "pgdStrands", Category = "pgcProperties")]
		public string Strands
		{
			get
			{
				return _strands;
			}
			set
			{
				_strands = value;
			}
		}

		public string Strands_str
		{
			get
			{
				return Strands;
			}
			set
			{
				Strands = value;
			}
		}

		[Editable(Name = "pgnMaxBendRadius", Description = "pgdMaxBendRadius", Category = "pgcProperties", UnitClass = UNIT_CLASS.LENGTH)]
		public ValueHolder MaxBendRadius_VH
		{
			get
			{
				return _maxBendRadius.ValueHolder;
			}
			set
			{
				_maxBendRadius.ValueHolder = value;
			}
		}

		[Editable(Name = "pgnResistivity", Description = "pgdResistivity", Category = "pgcProperties", UnitClass = UNIT_CLASS.RESISTIVITY)]
		public ValueHolder Resistivity_VH
		{
			get
			{
				return _resistivity.ValueHolder;
			}
			set
			{
				_resistivity.ValueHolder = value;
			}
		}

		[Editable(Name = "pgnMaxVoltage", Description = "pgdMaxVoltage", Category = "pgcProperties", UnitClass = UNIT_CLASS.VOLTAGE)]
		public ValueHolder Voltage_VH
		{
			get
			{
				return _voltage.ValueHolder;
			}
			set
			{
				_voltage.ValueHolder = value;
			}
		}

		[Editable(Name = "pgnMaxCurrent", Description = "pgdMaxCurrent", Category = "pgcProperties", UnitClass = UNIT_CLASS.CURRENT)]
		public ValueHolder Current_VH
		{
			get
			{
				return _current.ValueHolder;
			}
			set
			{
				_current.ValueHolder = value;
			}
		}

		/// <summary>
		/// The flag is stored as a number in _insulation, and any non-zero value reads as true.
		/// Setting it false recomputes the diameter from core size. Setting it true keeps the
		/// current diameter, which then becomes editable.
		/// </summary>
		[Editable(Name = "pgnInsulation", Description = "pgdInsulation", Category = "pgcProperties")]
		[ForceLoad]
		public bool Insulation_PG
		{
			get
			{
				return Convert.ToBoolean(_insulation.ValueHolder.NumVal);
			}
			set
			{
				_insulation.ValueHolder.NumVal = Convert.ToDouble(value);
				UpdateOutsideDiameter();
			}
		}

		/// <summary>
		/// Turning multicolor off clears the stripe color to default, which StripeColor_FC then
		/// reports as Invalid.
		/// </summary>
		[Editable(Name = "pgnMulticolor", Description = "pgdMulticolor", Category = "pgcProperties", UnitClass = UNIT_CLASS.BOOL)]
		[ForceLoad]
		public bool Multicolor
		{
			get
			{
				return _multicolor;
			}
			set
			{
				_multicolor = value;
				if (!value)
				{
					_stripeColor = default(FlexColor);
				}
			}
		}

		[Editable(Name = "pgnStripeColor", Description = "pgdStripeColor", Category = "pgcProperties", Editor = "QUADATO.Harness.AppCore.PropGrid.PIColorPickerNonAlpha")]
		public FlexColor StripeColor
		{
			get
			{
				return _stripeColor;
			}
			set
			{
				_stripeColor = value;
			}
		}

		/// <summary>
		/// Maps the default (unset) stripe color to FlexColor.Invalid; any other value is returned
		/// as is.
		/// </summary>
		public FlexColor StripeColor_FC
		{
			get
			{
				if (!(StripeColor != default(FlexColor)))
				{
					return FlexColor.Invalid;
				}
				return StripeColor;
			}
			set
			{
				StripeColor = value;
			}
		}

		public Property OutsideDiameter
		{
			get
			{
				return _outDiameter;
			}
			set
			{
				_outDiameter = value;
			}
		}

		public Property Current
		{
			get
			{
				return _current;
			}
			set
			{
				_current = value;
			}
		}

		public Property Voltage
		{
			get
			{
				return _voltage;
			}
			set
			{
				_voltage = value;
			}
		}

		public Property Resistivity
		{
			get
			{
				return _resistivity;
			}
			set
			{
				_resistivity = value;
			}
		}

		public Property MaxBendRadius
		{
			get
			{
				return _maxBendRadius;
			}
			set
			{
				_maxBendRadius = value;
			}
		}

		public Property Insulation
		{
			get
			{
				return _insulation;
			}
			set
			{
				_insulation = value;
			}
		}

		/// <summary>
		/// The default name comes from the LRS string lookup.
		/// </summary>
		public CableEntWire()
			: this(Singleton<LRS>.Instance["wire", "Wire"])
		{
		}

		public CableEntWire(string name)
			: base(name)
		{
			InitCable();
		}

		public CableEntWire(string name, string id)
			: base(name, id)
		{
			InitCable();
		}

		/// <summary>
		/// Runs after the wire-base constructor, so _coreSize already exists. Max bend radius and
		/// insulation are built from a unit class and an explicit value (1.0 and true), not from a
		/// property definition. Starting with insulation true means the outside diameter starts out
		/// editable. The color set here replaces anything set earlier.
		/// </summary>
		private void InitCable()
		{
			_strands = "";
			_outDiameter = new Property(FLEX_PROPERTY.OUTSIDE_DIAMETER, true);
			_maxBendRadius = new Property(UNIT_CLASS.LENGTH, new ValueHolder(1.0));
			_resistivity = new Property(FLEX_PROPERTY.MAX_RESISTANCE, true);
			_voltage = new Property(FLEX_PROPERTY.MAX_VOLTAGE, true);
			_current = new Property(FLEX_PROPERTY.MAX_CURRENT, true);
			_insulation = new Property(UNIT_CLASS.BOOL, new ValueHolder(b: true));
			_color = Harness.Core.Settings.LibrarySettings.Instance.DefaultWireColor;
		}

		/// <summary>
		/// A wire is a leaf; together with the overrides below, it refuses every child kind.
		/// </summary>
		public override bool CanHoldInsulator()
		{
			return false;
		}

		public override bool CanHoldWire()
		{
			return false;
		}

		public override bool CanHoldShield()
		{
			return false;
		}

		public override bool CanHoldTwist()
		{
			return false;
		}

		public override bool CanHoldRelief()
		{
			return false;
		}

		/// <summary>
		/// Outside diameter and the electrical and mechanical properties are cloned so the copy does
		/// not share them with the source.
		/// </summary>
		protected override void FillClone(CableEntity ceClone, bool preserveIDs)
		{
			base.FillClone(ceClone, preserveIDs);
			(ceClone as CableEntWire)._strands = _strands;
			(ceClone as CableEntWire)._outDiameter = _outDiameter.Clone();
			(ceClone as CableEntWire)._maxBendRadius = _maxBendRadius.Clone();
			(ceClone as CableEntWire)._resistivity = _resistivity.Clone();
			(ceClone as CableEntWire)._voltage = _voltage.Clone();
			(ceClone as CableEntWire)._current = _current.Clone();
			(ceClone as CableEntWire)._insulation = _insulation.Clone();
			(ceClone as CableEntWire)._stripeColor = _stripeColor;
			(ceClone as CableEntWire)._multicolor = _multicolor;
		}

		/// <summary>
		/// Names handled here return at once and never reach the master-data rule in the base. The
		/// two diameter entries are keyed on the insulation flag so that only one of them shows.
		/// </summary>
		public override bool ShowProperty(string name)
		{
			if (name == "OutDiameter_VH")
			{
				return Convert.ToBoolean(_insulation.ValueHolder.NumVal);
			}
			if (name == "OutDiameter_VH_ReadOnly")
			{
				return !Convert.ToBoolean(_insulation.ValueHolder.NumVal);
			}
			if (name == "StripeColor")
			{
				return _multicolor;
			}
			return base.ShowProperty(name);
		}

		/// <summary>
		/// Property-grid query members: every category is shown and attributes are returned
		/// unchanged.
		/// </summary>
		public virtual bool ShowPropertiesCategory(string name)
		{
			return true;
		}

		public EditableAttribute AlterAttribute(EditableAttribute originalValue, string name)
		{
			return originalValue;
		}

		/// <summary>
		/// Does nothing while insulated. Otherwise it writes NumVal directly and then calls
		/// SetUpStrVal on the same property.
		/// </summary>
		private void UpdateOutsideDiameter()
		{
			if (!Convert.ToBoolean(_insulation.ValueHolder.NumVal))
			{
				_outDiameter.ValueHolder.NumVal = Wire.ConvertCoreSizeToDiameter(_coreSize.ValueHolder.NumVal);
				_outDiameter.SetUpStrVal();
			}
		}
	}
	/// <summary>
	/// Shield layer. When it does not act as a wire, its core size is hidden.
	/// </summary>
	[SerializedClass("cbl_shield")]
	public class CableEntShield : CableEntWireBase, IPropertyGridQuery
	{
		[Serialized("genwire")]
		private bool _actAsWire;

		[Editable(Name = "pgnActasWire", Description = "pgdActasWire", Category = "pgcProperties")]
		[ForceLoad]
		public bool ActAsWire
		{
			get
			{
				return _actAsWire;
			}
			set
			{
				_actAsWire = value;
			}
		}

		public CableEntShield()
			: this(Singleton<LRS>.Instance["Studio", "OCC_TYPE.nCABLEFORK_SHIELD", "Shield"])
		{
		}

		public CableEntShield(string name)
			: base(name)
		{
			Initilize();
		}

		public CableEntShield(string name, string id)
			: base(name, id)
		{
			Initilize();
		}

		/// <summary>
		/// Acting as a wire is the default, so core size is visible on a new shield.
		/// </summary>
		private void Initilize()
		{
			_actAsWire = true;
			_color = Harness.Core.Settings.LibrarySettings.Instance.DefaultShieldColor;
		}

		/// <summary>
		/// Strip length is never shown for shields. Core size depends on _actAsWire, which carries
		/// ForceLoad so the grid reevaluates it. Other names defer to the wire-base rules.
		/// </summary>
		public override bool ShowProperty(string name)
		{
			if (name == "StripLen_VH")
			{
				return false;
			}
			if (!_actAsWire && name == "CoreSize_VH")
			{
				return false;
			}
			return base.ShowProperty(name);
		}

		public virtual bool ShowPropertiesCategory(string name)
		{
			return true;
		}

		public EditableAttribute AlterAttribute(EditableAttribute originalValue, string name)
		{
			return originalValue;
		}

		protected override void FillClone(CableEntity ceClone, bool preserveIDs)
		{
			base.FillClone(ceClone, preserveIDs);
			(ceClone as CableEntShield)._actAsWire = _actAsWire;
		}
	}
	/// <summary>
	/// Insulation layer with a thickness. It hides core size and strip length and always keeps its
	/// color code editable.
	/// </summary>
	[SerializedClass("cbl_insulator")]
	public class CableEntInsulator : CableEntWireBase, IPropertyGridQuery
	{
		[Serialized("thickness")]
		private Property _Thickness;

		[Editable(Name = "pgnThickness", Description = "pgdThickness", Category = "pgcProperties", UnitClass = UNIT_CLASS.LENGTH)]
		public ValueHolder Thickness_VH
		{
			get
			{
				return _Thickness.ValueHolder;
			}
			set
			{
				_Thickness.ValueHolder = value;
			}
		}

		public Property Thickness
		{
			get
			{
				return _Thickness;
			}
			set
			{
				_Thickness = value;
			}
		}

		public CableEntInsulator()
			: this(Singleton<LRS>.Instance["Insulation", "Insulation"])
		{
		}

		/// <summary>
		/// The parameterless constructor chains here, so every instance gets a thickness property
		/// and the default insulation color.
		/// </summary>
		public CableEntInsulator(string name)
			: base(name)
		{
			_Thickness = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.THICKNESS), true);
			_color = Harness.Core.Settings.LibrarySettings.Instance.DefaultInsulationColor;
		}

		/// <summary>
		/// Forcing ColorCode on and ColorCodeReadOnly off bypasses the master-data rule in the base
		/// for insulators.
		/// </summary>
		public override bool ShowProperty(string name)
		{
			if (name == "CoreSize_VH" || name == "StripLen_VH")
			{
				return false;
			}
			if (name == "ColorCode")
			{
				return true;
			}
			if (name == "ColorCodeReadOnly")
			{
				return false;
			}
			return base.ShowProperty(name);
		}

		public bool ShowPropertiesCategory(string name)
		{
			return true;
		}

		public EditableAttribute AlterAttribute(EditableAttribute originalValue, string name)
		{
			return originalValue;
		}

		/// <summary>
		/// Thickness goes through Clone() after the wire-base fields are copied.
		/// </summary>
		protected override void FillClone(CableEntity ceClone, bool preserveIDs)
		{
			base.FillClone(ceClone, preserveIDs);
			(ceClone as CableEntInsulator)._Thickness = _Thickness.Clone();
		}
	}
	/// <summary>
	/// Strain-relief node that refuses every child kind.
	/// </summary>
	[SerializedClass("cbl_relief")]
	public class CableEntRelief : CableEntity
	{
		public CableEntRelief()
			: this(Singleton<LRS>.Instance["strainrelief", "Strain"])
		{
		}

		public CableEntRelief(string name)
			: base(name)
		{
		}

		public override bool CanHoldInsulator()
		{
			return false;
		}

		public override bool CanHoldWire()
		{
			return false;
		}

		public override bool CanHoldShield()
		{
			return false;
		}

		public override bool CanHoldTwist()
		{
			return false;
		}

		public override bool CanHoldRelief()
		{
			return false;
		}
	}
	/// <summary>
	/// Twisted group. It refuses insulator, shield and relief children; the wire and twist checks
	/// are left to CableEntity.
	/// </summary>
	[SerializedClass("cbl_twist")]
	public class CableEntTwist : CableEntity, IWithRemovedFields
	{
		[Serialized("twisfact")]
		protected Property _TwisFact;

		[Serialized("untwist1")]
		protected Property _Untwist1;

		[Serialized("untwist2")]
		protected Property _Untwist2;

		[Editable(Name = "pgnTwistFactor", Description = "pgdTwistFactor", Category = "pgcProperties", UnitClass = UNIT_CLASS.LENGTH)]
		public ValueHolder TwistFactor_VH
		{
			get
			{
				return _TwisFact.ValueHolder;
			}
			set
			{
				_TwisFact.ValueHolder = value;
			}
		}

		public Property TwistFactor
		{
			get
			{
				return _TwisFact;
			}
			set
			{
				_TwisFact = value;
			}
		}

		public IVersionDeserializer RemovedFieldHandler { get; }

		public CableEntTwist()
			: this(Singleton<LRS>.Instance["Studio", "OCC_TYPE.nCABLEFORK_TWIST", "Twisted"])
		{
		}

		/// <summary>
		/// The twist factor starts at 1.0. The stored key "color" is registered as a removed
		/// FlexColor field with RemovedFieldHandler.
		/// </summary>
		public CableEntTwist(string name)
			: base(name)
		{
			_TwisFact = new Property(UNIT_CLASS.LENGTH, "TWIST", PROP_TYPE.DOUBLE);
			_TwisFact.ValueHolder.NumVal = 1.0;
			RemovedFieldHandler = new RemovedFieldHandler();
			this.AddRemovedField("color", typeof(FlexColor), null, null);
		}

		public override bool CanHoldInsulator()
		{
			return false;
		}

		public override bool CanHoldShield()
		{
			return false;
		}

		public override bool CanHoldRelief()
		{
			return false;
		}

		/// <summary>
		/// The twist factor goes through Clone(), while both untwist fields are assigned directly.
		/// </summary>
		protected override void FillClone(CableEntity ceClone, bool preserveIDs)
		{
			base.FillClone(ceClone, preserveIDs);
			(ceClone as CableEntTwist)._TwisFact = _TwisFact.Clone();
			(ceClone as CableEntTwist)._Untwist1 = _Untwist1;
			(ceClone as CableEntTwist)._Untwist2 = _Untwist2;
		}
	}
	/// <summary>
	/// Top node of a cable structure.
	/// </summary>
	[SerializedClass("cbl_root")]
	public class CableEntRoot : CableEntity
	{
		public CableEntRoot()
		{
		}
		public CableEntRoot(string name)
			: base(name)
		{
		}

		public override bool CanHoldWire()
		{
			return false;
		}

		public override bool CanHoldRelief()
		{
			return false;
		}

		public override bool CanHoldShield()
		{
			return false;
		}

		/// <summary>
		/// Only an empty root accepts an insulator or a twist. Once one child exists, ChildCount is
		/// 1 and both checks fail, so a root takes at most one of them.
		/// </summary>
		public override bool CanHoldInsulator()
		{
			return ChildCount == 0;
		}

		public override bool CanHoldTwist()
		{
			return ChildCount == 0;
		}
	}
}
