/*
 * Reserves 56 bytes; its single long covers only the first eight.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal struct SSettingObjectGuts
{
    private long storage;
}
