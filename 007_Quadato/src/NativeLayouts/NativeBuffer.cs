/*
 * Describes a 32-byte native buffer layout in the NativeLayouts namespace; its copy and release
 * take raw pointers and forward them to Module1 helpers that perform the work.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeLayouts
{
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct NativeBuffer
    {
        private long nativeData;
        [SpecialName]
        public static unsafe void CopyFrom(NativeBuffer* destination, NativeBuffer* source)
        {
            Module1.ity(destination, source);
        }
        [SpecialName]
        public static unsafe void Release(NativeBuffer* value)
        {
            Module1.iru(value);
        }
    }
}
