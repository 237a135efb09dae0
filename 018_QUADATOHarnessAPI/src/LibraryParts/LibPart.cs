using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
	/// <summary>
	/// This class exposes properties from the <see cref="Part"/> library entity.
	/// </summary>
	public class LibPart : BaseLibMechanicalPart
	{
		/// <summary>
		/// Adds no values of its own; all properties come from the mechanical part base.
		/// </summary>
		internal LibPart(Part part) : base(part)
		{
		}

		internal LibPart(GenericPart part) : base(part)
		{

		}
	}
}
