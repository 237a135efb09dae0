/*
 * Reserves 16 bytes; its private short reaches only the first two.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _SYSTEMTIME
{
    private short storage;
}
