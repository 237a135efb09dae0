/*
 * Placement3DService declares no fields or operations of its own here and only carries the dispose
 * pattern. The public Dispose calls the virtual Dispose(true), which returns at once, and then
 * suppresses finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.HEServices
{
    /// <summary> Placement3DService </summary>
    public class Placement3DService : IDisposable
    {
        /// <summary> Constructor </summary>
        public Placement3DService() { return; }
        void DisposeManaged() { return; }
        void ReleaseUnmanaged() { return; }

        /// <summary> Destructor </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            return;
        }

        /// <summary> Releases the service </summary>
        public void Dispose()
        {
            // A derived class that overrides Dispose(bool) gets its cleanup run here, before the
            // finalizer is suppressed.
            Dispose(true);
            GC.SuppressFinalize(this);
            return;
        }
    }
}
