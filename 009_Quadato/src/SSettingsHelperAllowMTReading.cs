/*
 * Public, non-CLS-compliant 8-byte native-marked value whose single private long fills the entire
 * block.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct SSettingsHelperAllowMTReading
{
    private long storage;
}
