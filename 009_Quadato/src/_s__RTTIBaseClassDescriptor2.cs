/*
 * Reserves 36 bytes; only the leading four are covered by its int.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct _s__RTTIBaseClassDescriptor2
{
    private int storage;
}
