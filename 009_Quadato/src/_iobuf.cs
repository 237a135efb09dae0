/*
 * Fixed 8-byte native-marked value wholly filled by its one long.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct _iobuf
{
    private long storage;
}
