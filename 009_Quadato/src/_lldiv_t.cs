/*
 * Reserves 16 bytes marked UnsafeValueType; its long covers only the first half.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
internal struct _lldiv_t
{
    private long storage;
}
