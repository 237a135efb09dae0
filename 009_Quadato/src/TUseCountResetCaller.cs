/*
 * Fixed 8-byte native-marked value; its private long spans every byte.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct TUseCountResetCaller
{
    private long storage;
}
