/*
 * Defines a 40-byte native string value whose copy and release take raw pointers and forward them
 * to Module1 helpers, so instances are handled by address.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 40)]
[UnsafeValueType]
[NativeCppClass]
[CLSCompliant(false)]
public struct EString
{
    private long nativeData;
    [SpecialName]
    public static unsafe void CopyFrom(EString* destination, EString* source)
    {
        Module1.irr(destination, source);
    }
    [SpecialName]
    public static unsafe void Release(EString* value)
    {
        Module1.irt(value);
    }
}
