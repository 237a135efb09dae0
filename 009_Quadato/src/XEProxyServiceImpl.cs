/*
 * Reserves 24 bytes; its single long covers only the first eight.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct XEProxyServiceImpl
{
    private long storage;
}
