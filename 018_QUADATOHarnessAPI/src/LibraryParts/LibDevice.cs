using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Represents a <see cref="Device"/> library object.
    /// <br/>This class does not define derived properties. Please refer to <see cref="BaseLibAssembly" /> for more information.
    /// </summary>
    /// <seealso cref="BaseLibAssembly" />
    public class LibDevice : BaseLibAssembly
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibDevice"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        internal LibDevice(Device device) : base(device)
        {
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibDevice"/> class.
        /// </summary>
        /// <param name="part">The part.</param>
        internal LibDevice(GenericPart part) : base(part)
        {
        }
    }
}
