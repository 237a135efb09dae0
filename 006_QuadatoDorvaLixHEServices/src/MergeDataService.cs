using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.HEServices
{
    /// <summary> For merging of different files e.g. during state change from preplanning to project-planning. </summary>
	public class MergeDataService : IDisposable
    {
        /// <summary> Constructor </summary>
        public MergeDataService() { return; }

        /// <summary>
        /// The class declares no fields, so both cleanup hooks are empty.
        /// </summary>
        void DisposeManaged() { return; }
        void ReleaseUnmanaged() { return; }

        /// <summary> Destructor </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Empty body: repeated disposal is harmless.
            return;
        }

        /// <summary> Releases the service </summary>
        public void Dispose()
        {
            // Suppression runs after Dispose(true) so the finalizer never repeats the work.
            Dispose(true);
            GC.SuppressFinalize(this);
            return;
        }
    }
}
