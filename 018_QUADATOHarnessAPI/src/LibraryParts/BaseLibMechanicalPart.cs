/*
 * Base API wrapper for graphical mechanical library parts; it adds no members and only passes a
 * core Part or a GenericPart on to CountableLibraryPart.
 */
using QUADATO.Harness.API.LibraryParts.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
    public abstract class BaseLibMechanicalPart : CountableLibraryPart, ILibGraphicalPart
    {
        internal BaseLibMechanicalPart(Part part)
            : base(part)
        {
        }

        internal BaseLibMechanicalPart(GenericPart part)
            : base(part)
        {
        }
    }
}
