/*
 * Internal native-marked value of eight bytes filled by its only long field.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ISSettingsDBOpen
{
    private long storage;
}
