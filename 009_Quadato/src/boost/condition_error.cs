/*
 * Reserves 72 bytes, of which its private long reaches eight.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace boost
{
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    [NativeCppClass]
    internal struct condition_error
    {
        private long storage;
    }
}
