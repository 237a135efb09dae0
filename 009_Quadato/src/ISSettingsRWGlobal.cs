/*
 * Public 8-byte native-marked value, excluded from CLS compliance, wholly covered by one long.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
[CLSCompliant(false)]
public struct ISSettingsRWGlobal
{
    private long storage;
}
