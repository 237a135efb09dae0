// Stand-in for the platform's native core: native layouts the master data holds by pointer and no file declares.
using System.Runtime.InteropServices;

namespace NativeLayouts
{
    /// <summary>A native set (of property ids) that a property list adds its attached properties to: 16 bytes.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    public struct Record36Size16
    {
        private long storage;
    }
}
