/*
 * Reserves 24 bytes; only the first eight have a managed field.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct WINHTTP_PROXY_INFO
{
    private long storage;
}
