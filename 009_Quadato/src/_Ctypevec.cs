/*
 * Reserves 32 bytes; its private long reaches only the leading eight.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct _Ctypevec
{
    private long storage;
}
