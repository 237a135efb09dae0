/*
 * Reserves 32 bytes; only the first eight are reachable through a field.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct XEUploadServiceImpl
{
    private long storage;
}
