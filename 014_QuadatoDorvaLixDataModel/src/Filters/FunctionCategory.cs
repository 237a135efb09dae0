/*
 * Filter part holding a function category and a native function query pointer. It reports that it
 * yields its own collection, and with empty release helpers it leaves all cleanup to Part.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.Filters;

internal class FunctionCategory : Part
{
    private Quadato.DorvaLix.DataModel.Function.Enums.Category category;

    private unsafe DMFunctionQuery* q;

    private void ReleaseManaged()
    {
    }

    private void ReleaseUnmanaged()
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal override bool HasCollection()
    {
        // This is always true, so a PartsConnection containing this part reports a collection no
        // matter what the other operand returns.
        return true;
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
