using QUADATO.Harness.API.ApiProperties;
using Props = QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
	/// <summary>
	/// This class exposes properties from the <see cref="Resistor"/> library entity.
	/// </summary>
	public class LibResistor : BaseLibSpecialComponent
	{
		/// <summary>
		/// Gets the resistance.
		/// </summary>
		public ResistanceProperty Resistance { get; private set; }

		/// <summary>
		/// Gets the power dissipation.
		/// </summary>
		public PowerProperty PowerDissipation { get; private set; }

		/// <summary>
		/// Both values come from the resistor-specific property keys.
		/// </summary>
		internal LibResistor(GenericPart part) : base(part)
		{
			Resistance = new ResistanceProperty(part.Properties[Props.FLEX_PROPERTY.RESISTANCE]);
			PowerDissipation = new PowerProperty(part.Properties[Props.FLEX_PROPERTY.MAX_POWER_DISSIPATION]);
		}

		/// <summary>
		/// The entity constructor reads the same two values straight from the resistor entity.
		/// </summary>
		internal LibResistor(Resistor resistor) : base(resistor)
		{
			Resistance = new ResistanceProperty(resistor.Resistance);
			PowerDissipation = new PowerProperty(resistor.PowerDissipation);
		}
	}
}
