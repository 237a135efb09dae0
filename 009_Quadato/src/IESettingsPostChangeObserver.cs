/*
 * Fixed 8-byte native-marked value; its private long spans every byte, so nothing is padded.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IESettingsPostChangeObserver
{
    private long storage;
}
