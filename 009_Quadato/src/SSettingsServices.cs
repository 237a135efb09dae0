/*
 * Public 24-byte native-marked block; only the first eight bytes have a field.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct SSettingsServices
{
    private long storage;
}
