/*
 * Public 136-byte native-marked block; its private long covers just the leading eight bytes.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 136)]
public struct SSettingNode
{
    private long storage;
}
