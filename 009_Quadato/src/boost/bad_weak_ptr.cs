/*
 * Reserves 24 bytes; its private long covers only the leading eight.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace boost
{
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct bad_weak_ptr
    {
        private long storage;
    }
}
