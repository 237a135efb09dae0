/*
 * Mirrors a native object as a 32-byte sequential struct whose CopyFrom and Release hand raw
 * pointers to native copy and destroy entry points in NativeMethods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeLayouts
{
using schnittstelle_cpp_impl;

#pragma warning disable IDE1006 // functions should start with underscore
#pragma warning disable CA1401 // no public DllImport
#pragma warning disable CA1707 // function names with underscore
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    [CLSCompliant(false)]
    internal unsafe struct NativeFrame
    {
        /// <summary>
        /// Size = 32 pads the struct past this single 8-byte field, so managed copies reserve the
        /// native object's full size.
        /// </summary>
        private Int64 __pInternal;
        #region hiding compiler generated members
        #pragma warning disable CA1801 // Unused parameters
        #pragma warning disable IDE0060 // Unused parameters

        [SpecialName]
        static public void CopyFrom(NativeFrame* lhs, NativeFrame* rhs) 
        { 
            // Forwards both pointers unchanged; neither is checked for null here.
            NativeMethods.external_r_schnittstelle_cpp_std___cctor_std___0(lhs, rhs); 
        }
  
        [SpecialName]
        static public void Release(NativeFrame* ptr) { NativeMethods.external_r_schnittstelle_cpp_std___dtor(ptr); }
  
        #pragma warning restore CA1801 // Unused parameters
        #pragma warning restore IDE0060 // Unused parameters

    #endregion
    };
#pragma warning restore CA1707 // function names with underscore
#pragma warning restore CA1401 // no public DllImport
#pragma warning restore IDE1006 // functions should start with underscore
}
