/*
 * Reserves 16 bytes marked UnsafeValueType; its private long covers only the first eight.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
[UnsafeValueType]
internal struct _EVENT_DESCRIPTOR
{
    private long storage;
}
