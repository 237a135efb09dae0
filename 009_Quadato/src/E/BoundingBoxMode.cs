/*
 * Reserves exactly four bytes, and its one private int fills all of them.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace E
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    internal struct BoundingBoxMode
    {
        private int storage;
    }
}
