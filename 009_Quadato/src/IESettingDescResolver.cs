/*
 * Fixed 8-byte native-marked value whose single private long fills the entire block.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct IESettingDescResolver
{
    private long storage;
}
