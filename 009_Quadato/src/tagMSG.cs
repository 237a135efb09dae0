/*
 * Reserves 48 bytes; its single long covers only the first eight.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct tagMSG
{
    private long storage;
}
