using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Library;
using Props = QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.API.LibraryParts
{
	/// <summary>
	/// This class exposes properties from the <see cref="Loom"/> library entity.
	/// </summary>
	public class LibLoom : LibSurfaceProtection
	{
		/// <summary>
		/// Builds the loom view from a loaded entity; the generic-part constructor reads the same
		/// values from the property table.
		/// </summary>
		internal LibLoom(Loom loom) : base(loom)
		{
			WallThickness = new LengthProperty(loom.Thickness);
			MaximalDiameter = new LengthProperty(loom.MaxDiameter);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LibLoom"/> class.
		/// </summary>
		/// <param name="part">The library part from which the values are read.</param>
		internal LibLoom(GenericPart part) : base(part)
		{
			WallThickness = new LengthProperty(part.Properties[Props.FLEX_PROPERTY.THICKNESS]);
			// The maximal diameter comes from the tube diameter key, so it matches what tube-type
			// parts store as diameter.
			MaximalDiameter = new LengthProperty(part.Properties[Props.FLEX_PROPERTY.OUTSIDE_DIAMETER]);
		}

		/// <summary>
		/// Gets the wall thickness.
		/// </summary>
		public LengthProperty WallThickness { get; private set; }

		/// <summary>
		/// Gets the maximal diameter.
		/// </summary>
		public LengthProperty MaximalDiameter { get; private set; }
	}
}
