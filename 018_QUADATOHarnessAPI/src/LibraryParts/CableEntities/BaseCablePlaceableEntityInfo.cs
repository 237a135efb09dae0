/*
 * Abstract middle layer with no members of its own; the constructor passes the entity straight to
 * the base, which reads the Id, name and children.
 */
using core = QUADATO.Harness.Core;
using LibEntities = QUADATO.Harness.Core.LibEntities;
using Internal = QUADATO.Harness.API.Internal;

namespace QUADATO.Harness.API.LibraryParts.CableEntities
{
	public abstract class BaseCablePlaceableEntityInfo : BaseCableEntityInfo
    {
		internal BaseCablePlaceableEntityInfo(LibEntities.CableEntity entity) : base(entity) { }
	}
}
