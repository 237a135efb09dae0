/*
 * Fixed 8-byte native-marked value; its private long spans all of it.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ISSettingsTree
{
    private long storage;
}
