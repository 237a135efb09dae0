/*
 * Public, non-CLS-compliant 16-byte block whose long reaches only the first half.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public struct SSettingsREFReader
{
    private long storage;
}
