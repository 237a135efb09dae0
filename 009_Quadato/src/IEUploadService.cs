/*
 * Public, non-CLS-compliant 8-byte value whose single private long spans every byte of it.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[CLSCompliant(false)]
[NativeCppClass]
public struct IEUploadService
{
    private long storage;
}
