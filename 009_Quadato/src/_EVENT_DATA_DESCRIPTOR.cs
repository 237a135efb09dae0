/*
 * Reserves a 16-byte sequential block marked UnsafeValueType, which tells the runtime it holds a
 * buffer that may overflow. Inside it, four nested explicit-layout unions share one shape: four
 * bytes, with an int at offset 0.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
[NativeCppClass]
internal struct _EVENT_DATA_DESCRIPTOR
{
    /// <summary>
    /// Covers bytes 0 to 7 only; the other eight bytes have no managed field and are reachable only
    /// through pointers.
    /// </summary>
    private long storage;

    /// <summary>
    /// The int at offset 0 fills all four bytes, so any member added at the same offset overlays
    /// it.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    internal struct PayloadIntUnion
    {
        [FieldOffset(0)]
        private int storage;

        /// <summary>
        /// Declares two bytes of data within a 4-byte size, so bytes 2 and 3 stay reserved; the B,
        /// C and D versions repeat this.
        /// </summary>
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct PayloadShortBlock
        {
            private short storage;
        }
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    internal struct PayloadIntUnionB
    {
        [FieldOffset(0)]
        private int storage;

        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct PayloadShortBlockB
        {
            private short storage;
        }
    }

    [StructLayout(LayoutKind.Explicit, Size = 4)]
    [NativeCppClass]
    internal struct PayloadIntUnionC
    {
        [FieldOffset(0)]
        private int storage;

        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct PayloadShortBlockC
        {
            private short storage;
        }
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    internal struct PayloadIntUnionD
    {
        [FieldOffset(0)]
        private int storage;

        [StructLayout(LayoutKind.Sequential, Size = 4)]
        [NativeCppClass]
        internal struct PayloadShortBlockD
        {
            private short storage;
        }
    }
}
