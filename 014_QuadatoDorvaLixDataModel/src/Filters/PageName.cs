/*
 * Filter part for a page name that keeps an exact-match flag, a native result block and a native
 * page query. It reports a collection only when exact matching is off.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLayouts;

namespace Quadato.DorvaLix.DataModel.Filters;

internal partial class PageName : Part
{
    private bool exact_maching;

    private string name;

    private unsafe OpaqueBlock14* tmp;

    private unsafe DMPageQuery* query;

    private void ReleaseManaged()
    {
        // Forwarding here makes both dispose paths run the same native cleanup.
        ReleaseUnmanaged();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal override bool HasCollection()
    {
        // Example: with exact_maching false, the default for the field, this returns true.
        return !exact_maching;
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
