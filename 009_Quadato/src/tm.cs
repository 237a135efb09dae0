/*
 * Reserves 36 bytes; its private int covers only the first four.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct tm
{
    private int storage;
}
