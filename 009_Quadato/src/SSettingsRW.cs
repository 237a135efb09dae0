/*
 * Public, non-CLS-compliant 80-byte block whose only field covers its first eight bytes.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 80)]
public struct SSettingsRW
{
    private long storage;
}
