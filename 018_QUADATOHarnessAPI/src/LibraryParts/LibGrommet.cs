using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Represents a <see cref="Grommet_LD"/> library object (used to cover holes in a bundle).
    /// <br/>This class does not define derived properties. Please refer to <see cref="BaseLibLeadingPart" />
    /// and <see cref="BaseLibraryPart"/> for more information.
    /// </summary>
    /// <seealso cref="BaseLibLeadingPart" />
    public class LibGrommet : BaseLibLeadingPart
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibGrommet" /> class.
        /// </summary>
        /// <param name="grommet">The grommet.</param>
        internal LibGrommet(Grommet_LD grommet) : base(grommet)
        {
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibGrommet" /> class.
        /// </summary>
        /// <param name="part">The part.</param>
        internal LibGrommet(GenericPart part) : base(part)
        {
        }
    }
}
