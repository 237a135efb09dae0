/*
 * Public 8-byte native-marked value, excluded from CLS compliance, filled by one long.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct SSettingsRWGlobalHelper
{
    private long storage;
}
