using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Represents a <see cref="ConnectableObject"/>.
    /// <br/>This class does not define additional library part properties. 
    /// Please refer to <see cref="BaseLibConnectableObject" /> for more information.
    /// </summary>
    /// <seealso cref="BaseLibConnectableObject" />
    public class LibConnectableObject : BaseLibConnectableObject
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibConnectableObject"/> class.
        /// </summary>
        /// <param name="connectableObject">The connectable object.</param>
        internal LibConnectableObject(ConnectableObject connectableObject) : base(connectableObject)
        {

        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibConnectableObject"/> class.
        /// </summary>
        /// <param name="part">The part.</param>
        internal LibConnectableObject(GenericPart part) : base(part)
        {

        }
    }
}
