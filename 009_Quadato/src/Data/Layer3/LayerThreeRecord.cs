/*
 * Reserves a 48-byte sequential block; its one private long covers only the leading eight bytes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Data.Layer3
{
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct LayerThreeRecord
    {
        private long storage;
    }
}
