/*
 * Reserves 16 bytes marked UnsafeValueType; its int covers only the first four.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
internal struct tagRECT
{
    private int storage;
}
