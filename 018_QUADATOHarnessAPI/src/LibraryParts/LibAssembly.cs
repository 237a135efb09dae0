using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Represents an <see cref="Assembly"/> library object.
    /// <br/>This class does not define derived librry part properties.
    /// Please refer to <see cref="BaseLibAssembly" /> and <see cref="BaseLibraryPart"/> for more information.
    /// </summary>
    /// <seealso cref="BaseLibAssembly" />
    public class LibAssembly : BaseLibAssembly
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibAssembly" /> class.
        /// </summary>
        /// <param name="libEntity">The lib entity.</param>
        internal LibAssembly(Assembly libEntity) : base(libEntity)
        {
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibAssembly" /> class.
        /// </summary>
        /// <param name="part">The part.</param>
        internal LibAssembly(GenericPart part) : base(part)
        {
        }
    }
}
