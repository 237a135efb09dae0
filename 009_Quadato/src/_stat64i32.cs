/*
 * Reserves 48 bytes; its private long covers only the first eight.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct _stat64i32
{
    private long storage;
}
