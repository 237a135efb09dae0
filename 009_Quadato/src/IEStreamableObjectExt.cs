/*
 * Fixed 8-byte native-marked value whose one long leaves no reserved padding.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IEStreamableObjectExt
{
    private long storage;
}
