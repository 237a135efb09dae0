/*
 * Internal native-marked value of eight bytes, all held by one private long.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IEXmlInputStream
{
    private long storage;
}
