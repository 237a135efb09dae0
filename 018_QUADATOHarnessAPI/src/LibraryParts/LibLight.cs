using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
	/// <summary>
	/// This class exposes properties from the <see cref="Light"/> library entity.
	/// </summary>
	public class LibLight : BaseLibSpecialComponent
	{
		/// <summary>
		/// Builds the lamp view from a loaded light entity; the generic-part constructor below
		/// reads the same two values from the property table instead.
		/// </summary>
		internal LibLight(Light light) : base(light)
		{
			PowerConsumption = new PowerProperty(light.Consumption);
			RatedCurrent = new CurrentProperty(light.RatedCurrent);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LibLight"/> class.
		/// </summary>
		/// <param name="part">The library part from which the values are read.</param>
		internal LibLight(GenericPart part) : base(part)
		{
			// Rated current is read from the shared part-level current key, not a lamp-specific
			// one.
			PowerConsumption = new PowerProperty(part.Properties[Core.Props.FLEX_PROPERTY.CONSUMPTION]);
			RatedCurrent = new CurrentProperty(part.Properties[Core.Props.FLEX_PROPERTY.MAX_CURRENT]);
		}

		/// <summary>
		/// Gets the power consumption of the lamp.
		/// </summary>
		public PowerProperty PowerConsumption { get; private set; }

		/// <summary>
		/// Gets the rated current for the lamp.
		/// </summary>
		public CurrentProperty RatedCurrent { get; private set; }
	}
}
