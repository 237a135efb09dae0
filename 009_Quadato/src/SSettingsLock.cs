/*
 * Public 72-byte native-marked block; its private long covers eight of its bytes.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 72)]
public struct SSettingsLock
{
    private long storage;
}
