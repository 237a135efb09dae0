/*
 * Internal 8-byte native-marked value; the single private long accounts for all eight bytes.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ISSettingFallbackAccessHandler
{
    private long storage;
}
