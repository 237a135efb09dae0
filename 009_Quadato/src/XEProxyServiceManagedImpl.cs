/*
 * Reserves 24 bytes, with a private long over the leading eight.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct XEProxyServiceManagedImpl
{
    private long storage;
}
