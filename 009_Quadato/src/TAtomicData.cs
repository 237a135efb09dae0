/*
 * Internal 8-byte native-marked value whose single long fills all of it.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct TAtomicData
{
    private long storage;
}
