/*
 * Public, non-CLS-compliant 80-byte block; its one long covers only the leading eight bytes.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 80)]
public struct SSettingsDefault
{
    private long storage;
}
