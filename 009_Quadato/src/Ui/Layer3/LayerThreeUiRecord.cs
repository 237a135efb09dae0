/*
 * Reserves a 16-byte sequential block; its private long covers only the first half.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ui.Layer3
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct LayerThreeUiRecord
    {
        private long storage;
    }
}
