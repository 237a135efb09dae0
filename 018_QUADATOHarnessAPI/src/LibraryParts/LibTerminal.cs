using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
	/// <summary>
	/// This class exposes properties from the <see cref="Terminal"/> library entity.
	/// </summary>
	public class LibTerminal : BaseLibConnectableObject
	{
		/// <summary>
		/// Adds no values; the connectable object base supplies all properties.
		/// </summary>
		internal LibTerminal(GenericPart part) : base(part)
		{
		}

		internal LibTerminal(Terminal terminal) : base(terminal)
		{
		}
	}
}
