/*
 * Public, non-CLS-compliant 8-byte value wholly filled by its one private long.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct SSettingsConverterFactory
{
    private long storage;
}
