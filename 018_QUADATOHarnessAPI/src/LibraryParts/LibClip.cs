using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Represents a <see cref="Clip"/> library object.
    /// <br/>This class does not define additional library part properties. 
    /// Please refer to <see cref="BaseLibLeadingPart" /> for more information.
    /// </summary>
    /// <seealso cref="BaseLibLeadingPart" />
    public class LibClip : BaseLibLeadingPart
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibClip"/> class.
        /// </summary>
        /// <param name="clip">The clip.</param>
        internal LibClip(Clip clip) : base(clip)
        {
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibClip"/> class.
        /// </summary>
        /// <param name="part">The part.</param>
        internal LibClip(GenericPart part) : base(part)
        {
        }
    }
}
