using QUADATO.Harness.API.LibraryParts.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// This class contains properties of a leading library part.
    /// </summary>
    public abstract class BaseLibLeadingPart : CountableLibraryPart, ILibGraphicalPart
    {
        /// <summary>
        /// Passes the part straight to the base class and adds no state of its own.
        /// </summary>
        internal BaseLibLeadingPart(LeadingPart leadingPart)
            : base(leadingPart)
        { }

        /// <summary>
        /// Passes the part straight to the base class and adds no state of its own.
        /// </summary>
        internal BaseLibLeadingPart(GenericPart part)
            : base(part)
        { }
    }
}
