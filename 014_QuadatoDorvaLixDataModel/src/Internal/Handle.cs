/*
 * Exposes a storable object's native handle: the static Fetch and Set take the object as an
 * argument, the instance ones use the stored field, and all of them call getHandle or setHandle on
 * that object.
 */
using System.ComponentModel;

namespace Quadato.DorvaLix.DataModel.Internal
{
    /// <summary>
    /// <para>Gives access to the native handle of a storable object.</para>
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct Handle
    {
        /// <summary>
        /// The object that the instance Fetch and Set overloads act on.
        /// </summary>
        private StorableObject @object;

        public static unsafe BaseHandle* Fetch(StorableObject @object)
        {
            return @object.getHandle();
        }

        public unsafe BaseHandle* Fetch()
        {
            return @object.getHandle();
        }

        public static unsafe void Set(StorableObject @object, BaseHandle* handle)
        {
            @object.setHandle(handle);
        }

        public unsafe void Set(BaseHandle* handle)
        {
            @object.setHandle(handle);
        }
    }
}
