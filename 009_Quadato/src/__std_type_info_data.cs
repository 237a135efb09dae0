/*
 * Reserves 16 bytes; only the first eight have a managed field.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct __std_type_info_data
{
    private long storage;
}
