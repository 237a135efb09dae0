/*
 * Reserves 48 bytes through a long over the first eight, and nests a 4-byte union whose int sits
 * at offset 0.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct _SYSTEM_INFO
{
    private long storage;

    /// <summary>
    /// The int fills the union's four bytes; its nested block declares a short covering only two of
    /// them.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    internal struct ProcessorUnion
    {
        [FieldOffset(0)]
        private int storage;

        [StructLayout(LayoutKind.Sequential, Size = 4)]
        [NativeCppClass]
        internal struct ProcessorShortBlock
        {
            private short storage;
        }
    }
}
