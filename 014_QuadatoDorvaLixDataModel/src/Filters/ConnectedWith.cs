/*
 * Declares a filter part that holds a Function and a native result block. It reports through
 * HasCollection that it yields a collection of its own. Its release helpers are empty, so disposal
 * just defers to Part.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.DataModel.Graphics;
using NativeLayouts;

namespace Quadato.DorvaLix.DataModel.Filters;

internal class ConnectedWith : Part
{
    private Function function;

    private unsafe OpaqueBlock14* tmp;

    private void ReleaseManaged()
    {
    }

    private void ReleaseUnmanaged()
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal override bool HasCollection()
    {
        // This is always true, so any AND or OR connection containing this part reports a
        // collection too.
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
