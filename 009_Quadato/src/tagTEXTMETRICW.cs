/*
 * Reserves 60 bytes; its private int covers only the first four.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 60)]
[NativeCppClass]
internal struct tagTEXTMETRICW
{
    private int storage;
}
