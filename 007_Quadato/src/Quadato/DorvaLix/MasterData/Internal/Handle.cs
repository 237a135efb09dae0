/*
 * Reads and writes the native BaseHandle pointer of an MDPartsDatabaseItem through its getHandle
 * and setHandle methods. The static forms take the item as an argument, while the instance forms
 * act on the private @object field instead; both pass the pointer through unchanged.
 */
using System;
using System.ComponentModel;
using Quadato.DorvaLix.MasterData.Internal;
using ___gcnew = System.Activator;
using System.Security;
using System.Runtime.ExceptionServices;

namespace Quadato.DorvaLix.MasterData.Internal
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct Handle
    {
        private MDPartsDatabaseItem @object;
        public unsafe static BaseHandle* Fetch(MDPartsDatabaseItem @object)
        {
            return @object.getHandle();
        }
        public unsafe BaseHandle* Fetch()
        {
            return @object.getHandle();
        }
        public unsafe static void Set(MDPartsDatabaseItem @object, BaseHandle* handle)
        {
            @object.setHandle(handle);
        }
        public unsafe void Set(BaseHandle* handle)
        {
            @object.setHandle(handle);
        }
    }
}
