/*
 * Reserves sixteen bytes; its private long reaches only the first eight.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct OSPerfCounterStamp
{
    private long storage;
}
