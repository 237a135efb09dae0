using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using System;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
	/// <summary>
	/// This class exposes properties from the <see cref="Wire"/> library entity.
	/// </summary>
	public class LibWire : UncountableLibraryPart
	{
		/// <summary>
		/// Gets the cross section.
		/// </summary>
		public AreaProperty CrossSection { get; private set; }

		/// <summary>
		/// Gets with insulation.
		/// </summary>
		public BooleanProperty WithInsulation { get; private set; }

		/// <summary>
		/// Gets the outside diameter.
		/// </summary>
		public LengthProperty OutsideDiameter { get; private set; }

		/// <summary>
		/// Gets the minimal bending radius factor.
		/// </summary>
		public DecimalProperty MinBendingRadiusFactor { get; private set; }

		/// <summary>
		/// Gets the color.
		/// </summary>
		public ColorProperty Color { get; private set; }

		/// <summary>
		/// Gets the stripe color.
		/// </summary>
		public ColorProperty StripeColor { get; private set; }

		/// <summary>
		/// Gets the imprint.
		/// </summary>
		public TextProperty Imprint { get; private set; }

		/// <summary>
		/// Gets the maximum resistance.
		/// </summary>
		public ResistivityProperty MaxResistance { get; private set; }

		/// <summary>
		/// Gets the maximum voltage.
		/// </summary>
		public VoltageProperty MaxVoltage { get; private set; }

		/// <summary>
		/// Gets the maximal current.
		/// </summary>
		public CurrentProperty MaxCurrent { get; private set; }

		/// <summary>
		/// Gets the electrical class.
		/// </summary>
		public TextProperty ElectricalClass { get; private set; }

		/// <summary>
		/// Gets the material code.
		/// </summary>
		public TextProperty MaterialCode { get; private set; }

		/// <summary>
		/// Gets the strands.
		/// </summary>
		public TextProperty Strands { get; private set; }

		/// <summary>
		/// Builds the wire view from the generic property table; several values are unwrapped to
		/// raw booleans, colours or strings through their value holders.
		/// </summary>
		internal LibWire(GenericPart part) : base(part)
		{
			CrossSection = new AreaProperty(part.Properties[Core.Props.FLEX_PROPERTY.CORE_DIAMETER]);
			WithInsulation = new BooleanProperty(part.Properties[Core.Props.FLEX_PROPERTY.WIRE_INSULATION].ValueHolder.Boolean);
			// The outside diameter uses the tube diameter key, the same one looms use for their
			// maximal diameter.
			OutsideDiameter = new LengthProperty(part.Properties[Core.Props.FLEX_PROPERTY.OUTSIDE_DIAMETER]);
			// The bending radius factor is read from the flexion ratio key; the entity constructor
			// takes it from the entity's bend radius field.
			MinBendingRadiusFactor = new DecimalProperty(part.Properties[Core.Props.FLEX_PROPERTY.BEND_RADIUS].ValueHolder);
			// The colour is stored under the cable-level colour key, not a wire-specific one.
			Color = new ColorProperty(part.Properties[Core.Props.FLEX_PROPERTY.COLOR].ValueHolder.Color);
			StripeColor = new ColorProperty(part.Properties[Core.Props.FLEX_PROPERTY.STRIP_COLOR].ValueHolder.Color);
			Imprint = new TextProperty(part.Properties[Core.Props.FLEX_PROPERTY.IMPRINT].ValueHolder.StrVal);
			MaxResistance = new ResistivityProperty(part.Properties[Core.Props.FLEX_PROPERTY.MAX_RESISTANCE]);
			MaxVoltage = new VoltageProperty(part.Properties[Core.Props.FLEX_PROPERTY.MAX_VOLTAGE]);
			MaxCurrent = new CurrentProperty(part.Properties[Core.Props.FLEX_PROPERTY.MAX_CURRENT]);
			ElectricalClass = new TextProperty(part.Properties[Core.Props.FLEX_PROPERTY.EL_CLASS].ValueHolder.StrVal);
			MaterialCode = new TextProperty(part.Properties[Core.Props.FLEX_PROPERTY.MATERIAL_CODE].ValueHolder.StrVal);
			Strands = new TextProperty(part.Properties[Core.Props.FLEX_PROPERTY.WIRE_STRANDS].ValueHolder.StrVal);
		}

		/// <summary>
		/// Entity constructor; it must expose the same values as the generic-part constructor so
		/// add-ins see no difference between the two sources.
		/// </summary>
		internal LibWire(Wire wire) : base(wire)
		{
			CrossSection = new AreaProperty(wire.CoreSize);
			WithInsulation = new BooleanProperty(wire.Insulation.ValueHolder.Boolean);
			OutsideDiameter = new LengthProperty(wire.OutsideDiameter);
			MinBendingRadiusFactor = new DecimalProperty(wire.MaxBendRadius.ValueHolder);
			Color = new ColorProperty(wire.Color.ValueHolder.Color);
			StripeColor = new ColorProperty(wire.StripColor.ValueHolder.Color);
			Imprint = new TextProperty(wire.Imprint.ValueHolder.StrVal);
			MaxResistance = new ResistivityProperty(wire.Resistivity);
			MaxVoltage = new VoltageProperty(wire.Voltage);
			MaxCurrent = new CurrentProperty(wire.Current);
			ElectricalClass = new TextProperty(wire.ElClass.ValueHolder.StrVal);
			MaterialCode = new TextProperty(wire.MaterialCode.ValueHolder.StrVal);
			Strands = new TextProperty(wire.Strands.ValueHolder.StrVal);
		}
	}
}
