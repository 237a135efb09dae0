/*
 * Public, non-CLS-compliant 176-byte block; only its first eight bytes have a managed field.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 176)]
public struct SPrivateSettings
{
    private long storage;
}
