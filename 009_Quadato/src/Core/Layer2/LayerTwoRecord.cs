/*
 * Reserves a 16-byte sequential block, but managed code reaches only its first eight bytes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Core.Layer2
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct LayerTwoRecord
    {
        private long storage;
    }
}
