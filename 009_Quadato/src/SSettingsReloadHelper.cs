/*
 * Public 48-byte native-marked block; its one long reaches only the leading eight bytes.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
[CLSCompliant(false)]
public struct SSettingsReloadHelper
{
    private long storage;
}
