/*
 * Public 16-byte native-marked block; its private long covers only the first eight bytes.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
[CLSCompliant(false)]
public struct SSettingsRO
{
    private long storage;
}
