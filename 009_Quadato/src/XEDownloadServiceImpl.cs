/*
 * Reserves 144 bytes, of which its private long covers eight.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 144)]
[NativeCppClass]
internal struct XEDownloadServiceImpl
{
    private long storage;
}
