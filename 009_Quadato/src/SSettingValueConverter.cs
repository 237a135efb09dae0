/*
 * Public 8-byte native-marked value, excluded from CLS compliance, fully covered by one long.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct SSettingValueConverter
{
    private long storage;
}
