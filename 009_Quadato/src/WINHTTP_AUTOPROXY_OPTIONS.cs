/*
 * Reserves 32 bytes; its one long reaches only the leading eight.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct WINHTTP_AUTOPROXY_OPTIONS
{
    private long storage;
}
