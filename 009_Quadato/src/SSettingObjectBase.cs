/*
 * Reserves 72 bytes, of which its private long reaches eight.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct SSettingObjectBase
{
    private long storage;
}
