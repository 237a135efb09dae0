/*
 * Reserves 104 bytes; only the leading eight have a declared field.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 104)]
internal struct SSettingObjectPtGuts
{
    private long storage;
}
