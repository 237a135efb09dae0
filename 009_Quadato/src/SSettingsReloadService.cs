/*
 * Public, non-CLS-compliant 24-byte block whose long covers its first eight bytes.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct SSettingsReloadService
{
    private long storage;
}
