using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
	/// <summary>
	/// This class exposes properties from the <see cref="MultiplePinCavitySeal"/> library entity.
	/// </summary>
	public class LibMultipleSeal : BaseLibSeal
	{
		/// <summary>
		/// Adds no values of its own; every exposed property comes from the seal base class.
		/// </summary>
		internal LibMultipleSeal(MultiplePinCavitySeal multipleSeal) : base(multipleSeal)
		{
		}

		/// <summary>
		/// Generic-part counterpart of the entity constructor; also adds nothing beyond the base.
		/// </summary>
		internal LibMultipleSeal(GenericPart part) : base(part)
		{
		}
	}
}
