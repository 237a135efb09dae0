/*
 * Filter part for a document type value that owns a native result block in tmp. Both dispose paths
 * free that block through ReleaseUnmanaged.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLayouts;

namespace Quadato.DorvaLix.DataModel.Filters;

internal class DocumentType : Part
{
    private sbyte docType;

    private unsafe OpaqueBlock14* tmp;

    private unsafe DMPageQuery* q;

    private void ReleaseManaged()
    {
        // The disposing path frees the native block as well, because this method forwards to
        // ReleaseUnmanaged.
        ReleaseUnmanaged();
    }

    private unsafe void ReleaseUnmanaged()
    {
        OpaqueBlock14* ptr = tmp;
        // The null check covers a part for which no block was ever produced. When a block exists,
        // it goes through a native cleanup call before its memory is deleted.
        if (ptr != null)
        {
            Module.uaa(ptr);
            Module.delete(ptr, 24uL);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal override bool HasCollection()
    {
        // This is always true, so the part yields its own collection.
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
