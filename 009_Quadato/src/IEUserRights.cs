/*
 * Internal 8-byte native-marked value, exactly filled by one private long field.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IEUserRights
{
    private long storage;
}
