/*
 * Public 80-byte native-marked block; its single long spans only the first eight bytes.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 80)]
[CLSCompliant(false)]
public struct SSettings
{
    private long storage;
}
