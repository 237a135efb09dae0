/*
 * Public 96-byte native-marked block; only its first eight bytes have a managed field.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 96)]
[CLSCompliant(false)]
[NativeCppClass]
public struct SSettingsGenerator
{
    private long storage;
}
