/*
 * Eight-byte explicit-layout union whose long sits at offset 0 and so spans the whole value.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 8)]
[NativeCppClass]
internal struct _LARGE_INTEGER
{
    [FieldOffset(0)]
    private long storage;

    /// <summary>
    /// Sequential 8-byte block whose int covers only its first four bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct LargeIntegerHighPart
    {
        private int storage;
    }
}
