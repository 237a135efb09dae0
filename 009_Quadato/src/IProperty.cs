/*
 * Eight-byte native-marked value whose private long occupies the full declared size.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct IProperty
{
    private long storage;
}
