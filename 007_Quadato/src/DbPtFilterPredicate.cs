/*
 * Declares a 24-byte sequential native value type; its copy and release take raw pointers and pass
 * them straight to Module1 helpers, which do the actual work.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 24)]
[CLSCompliant(false)]
[NativeCppClass]
public struct DbPtFilterPredicate
{
    private long nativeData;
    //native cpp class
    [SpecialName]
    public static unsafe void CopyFrom(DbPtFilterPredicate* destination, DbPtFilterPredicate* source)
    {
        Module1.ivq(destination, source);
    }
    [SpecialName]
    public static unsafe void Release(DbPtFilterPredicate* value)
    {
        Module1.ivr(value);
    }
}
