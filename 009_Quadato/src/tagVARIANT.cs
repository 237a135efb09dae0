/*
 * Reserves a 24-byte sequential block and nests two parallel union trees, each four levels deep.
 * Each tree runs from a 24-byte explicit union to a 24-byte block, then a 16-byte union, then a
 * 16-byte block, and every level exposes only a long at its start. The two trees share this layout
 * and differ only in their names.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct tagVARIANT
{
    /// <summary>
    /// Covers bytes 0 to 7 of the outer block; bytes 8 to 23 have no field at this level.
    /// </summary>
    private long storage;

    /// <summary>
    /// Marked UnsafeValueType; its long at offset 0 overlays only the first eight of its 24 bytes.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [UnsafeValueType]
    internal struct VariantAltValueUnion
    {
        [FieldOffset(0)]
        private long storage;

        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantAltPayloadBlock
        {
            private long storage;

            /// <summary>
            /// Sixteen-byte union whose long at offset 0 covers its first eight bytes.
            /// </summary>
            [NativeCppClass]
            [StructLayout(LayoutKind.Explicit, Size = 16)]
            internal struct VariantAltPayloadUnion
            {
                [FieldOffset(0)]
                private long storage;

                /// <summary>
                /// Sequential 16-byte block, the deepest level, whose long reaches only its first
                /// half.
                /// </summary>
                [StructLayout(LayoutKind.Sequential, Size = 16)]
                [NativeCppClass]
                internal struct VariantAltDeepBlock
                {
                    private long storage;
                }
            }
        }
    }

    /// <summary>
    /// Repeats the value union's shape: 24 bytes, UnsafeValueType, with a long at offset 0.
    /// </summary>
    [UnsafeValueType]
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    [NativeCppClass]
    internal struct VariantAltRefUnion
    {
        [FieldOffset(0)]
        private long storage;

        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct VariantAltRefBlock
        {
            private long storage;

            [StructLayout(LayoutKind.Explicit, Size = 16)]
            [NativeCppClass]
            internal struct VariantAltRefPayloadUnion
            {
                [FieldOffset(0)]
                private long storage;

                [NativeCppClass]
                [StructLayout(LayoutKind.Sequential, Size = 16)]
                internal struct VariantAltRefDeepBlock
                {
                    private long storage;
                }
            }
        }
    }
}
