/*
 * Public, non-CLS-compliant 32-byte block whose long covers only its first eight bytes.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct SSettingReadTracker
{
    private long storage;
}
