/*
 * Filter part wrapping a UniversalPropertyList and a native result block. It reports no collection
 * of its own, so a PartsConnection containing it reports a collection only through its other
 * operand.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLayouts;

namespace Quadato.DorvaLix.DataModel.Filters;

internal class PropertyList : Part
{
    private UniversalPropertyList props;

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
        // This is always false, the same as Part's default.
        return false;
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
