/*
 * Fixed 8-byte value; its one long covers everything, leaving no padding.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ISSettingsAccess
{
    private long storage;
}
