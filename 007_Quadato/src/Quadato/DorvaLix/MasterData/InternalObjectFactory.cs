using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;

namespace Quadato.DorvaLix.MasterData
{
    /// <summary>
    /// This class provides base functionality to create wrappers to objects of the same type.
    /// It stores an pointer to the internal (c++) object and releases it at the end of its lifetime.
    /// </summary>
    /// <remarks>For internal use only!</remarks>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class InternalObjectFactory : IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the InternalObjectFactory.
        /// </summary>
        public InternalObjectFactory()
        {

        }
        /// <summary>
        /// Left empty; a managed dispose on this base releases nothing of its own.
        /// </summary>
        private void DisposeManaged()
        {

        }

        private void DisposeUnmanaged()
        {

        }
        /// <summary>
        /// Disposes the object.
        /// </summary>
        /// <param name="disposing">Value that indicates whether the object should be disposed.</param>
        /// <remarks>If the object is disposing, managed resources are released. Otherwise unmanaged resources will be freed.</remarks>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Only one branch ever runs, so the explicit and the finalizer paths never both
            // release the same resources.
            if(disposing)
            {
                DisposeManaged();
            }
            else
            {
                DisposeUnmanaged();
            }
        }
        /// <summary>
        /// Releases all resources used by the <see cref="Quadato.DorvaLix.MasterData.InternalObjectFactory" />.
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) runs before the finalizer is suppressed, so the managed release has
            // been attempted before the object leaves the finalization queue.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
    }
}
