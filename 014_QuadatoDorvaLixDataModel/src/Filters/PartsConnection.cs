/*
 * A binary node in a filter tree. It keeps two Part operands and an AND or OR operator, as built
 * by Part's & and | operators. It also owns a native result block that both dispose paths free.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLayouts;

namespace Quadato.DorvaLix.DataModel.Filters;

internal partial class PartsConnection : Part
{
    internal enum Operator
    {
        /// <summary>
        /// The enum values follow declaration order, so OR is 0 and AND is 1.
        /// </summary>
        OR,
        AND
    }

    private unsafe OpaqueBlock14* tmp;

    private Part first;

    private Part second;

    private Operator op;

    private void ReleaseManaged()
    {
        // The disposing path forwards here, so the native block is freed on both paths.
        ReleaseUnmanaged();
    }

    private unsafe void ReleaseUnmanaged()
    {
        OpaqueBlock14* ptr = tmp;
        // A null tmp means no result block was produced, and then nothing is freed.
        if (ptr != null)
        {
            Module.uaa(ptr);
            Module.delete(ptr, 24uL);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal override bool HasCollection()
    {
        // The node has a collection if either operand has one, regardless of op, and second is not
        // queried when first returns true. Example: FunctionName with exact matching (false) AND
        // DocumentType (true) gives true.
        if (first.HasCollection())
        {
            return true;
        }

        return second.HasCollection();
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            try
            {
                ReleaseManaged();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            try
            {
                ReleaseUnmanaged();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
}
