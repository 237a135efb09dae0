// Stand-in for the platform's native core: native containers the property lists pass through (a vector of type ids,
// a set of property ids). One pointer-sized slot each, holding the managed state (see NativeHandle).
using System.Runtime.InteropServices;

namespace NativeLayouts
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct OpaqueBlock100
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct ObjectContainer
    {
        private long storage;
    }

    /// <summary>A native list of object handles.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct HandleList
    {
        private long storage;
    }

    /// <summary>A native vector of pointers to the original placeholder infos of a macro.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct AcornBlock
    {
        private long storage;

        /// <summary>The address of the element at the index.</summary>
        public static Quadato.DorvaLix.DataModel.DMPlaMacroPlaceholderInfo** at(AcornBlock* vector, ulong index)
        {
            return (Quadato.DorvaLix.DataModel.DMPlaMacroPlaceholderInfo**)NativeHandle.Get<PointerVector>(vector).Elements.ToPointer() + index;
        }
    }

    /// <summary>A native vector of the value records of a macro's placeholders.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct BrambleBlock
    {
        private long storage;
    }

    /// <summary>State of a native vector of pointers: an unmanaged array of its elements.</summary>
    public sealed class PointerVector
    {
        public System.IntPtr Elements;
        public int Count;
    }
}
