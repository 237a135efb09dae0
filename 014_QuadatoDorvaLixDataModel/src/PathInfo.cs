/*
 * Holds no state and implements the standard dispose pattern: Dispose() and the finalizer both
 * route to Dispose(bool), which calls Release or ReleaseOnFinalize, and both of those are empty.
 */
using System;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.AF;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;


namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// Represents an root set of page directories.
    /// </summary>
    public sealed class PathInfo : IDisposable
    {

        #region Constructors
        /// <summary>
        /// Finalizer path; it does not run for an object that was disposed explicitly.
        /// </summary>
        ~PathInfo() { Dispose(false); }
        /// <override></override>
        public PathInfo() { }
        #endregion

        /// <summary>
        /// Empty, so explicit disposal currently releases nothing.
        /// </summary>
        private void Release()
        { }

        private void ReleaseOnFinalize()
        { }

        /// <summary />
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if(disposing)
            {
                Release();
            }
            else
            {
                // Reached only from the finalizer.
                ReleaseOnFinalize();
            }
        }

        /// <exclude />
        public void Dispose()
        {
            Dispose(true);
            // Called after Dispose(true), so the finalizer is removed only once explicit cleanup
            // has run.
            System.GC.SuppressFinalize(this);
        }
    }

}
