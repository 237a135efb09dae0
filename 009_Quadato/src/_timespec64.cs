/*
 * Reserves 16 bytes; its one long reaches only the first half.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _timespec64
{
    private long storage;
}
