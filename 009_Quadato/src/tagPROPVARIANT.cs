/*
 * Reserves a 24-byte sequential block and nests two parallel union trees. Each tree is a 24-byte
 * explicit union holding a 24-byte sequential block, which in turn holds a 16-byte union; every
 * level exposes only a long at its start. The trees differ only in their names.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct tagPROPVARIANT
{
    /// <summary>
    /// Covers bytes 0 to 7; the remaining sixteen bytes have no field at this level.
    /// </summary>
    private long storage;

    /// <summary>
    /// Marked UnsafeValueType; its long at offset 0 spans eight of the union's 24 bytes.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [UnsafeValueType]
    internal struct VariantValueUnion
    {
        [FieldOffset(0)]
        private long storage;

        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantPayloadBlock
        {
            private long storage;

            /// <summary>
            /// Sixteen-byte union whose long at offset 0 covers its first half.
            /// </summary>
            [NativeCppClass]
            [StructLayout(LayoutKind.Explicit, Size = 16)]
            internal struct VariantPayloadUnion
            {
                [FieldOffset(0)]
                private long storage;
            }
        }
    }

    /// <summary>
    /// Mirrors the value union's layout exactly: 24 bytes, UnsafeValueType, with a long at offset
    /// 0.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [UnsafeValueType]
    [NativeCppClass]
    internal struct VariantRefUnion
    {
        [FieldOffset(0)]
        private long storage;

        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantRefBlock
        {
            private long storage;

            [NativeCppClass]
            [StructLayout(LayoutKind.Explicit, Size = 16)]
            internal struct VariantRefPayloadUnion
            {
                [FieldOffset(0)]
                private long storage;
            }
        }
    }
}
