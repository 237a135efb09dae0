/*
 * Public 64-byte native-marked block whose private long reaches eight of its bytes.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
[CLSCompliant(false)]
public struct SSettingsDBHandler
{
    private long storage;
}
