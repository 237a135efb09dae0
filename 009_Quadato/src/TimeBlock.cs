/*
 * Internal eight-byte value covered entirely by its one private long.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct TimeBlock
{
    private long storage;
}
