/*
 * Countable library part for seals that adds no members; its constructors accept a GenericPart or
 * any LibEntity, so no seal-specific entity type is enforced here.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.LibraryParts.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
    public class BaseLibSeal : CountableLibraryPart
    {
        internal BaseLibSeal(GenericPart genericPart)
            : base(genericPart)
        {
        }

        internal BaseLibSeal(LibEntity libEntity) : base(libEntity)
        {
        }
    }
}
