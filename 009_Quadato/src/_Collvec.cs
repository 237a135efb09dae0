/*
 * Reserves 16 bytes; its one long covers only the first half.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _Collvec
{
    private long storage;
}
