/*
 * Eight-byte native-marked value with one long covering its whole size.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ISettingsConverter
{
    private long storage;
}
