using System;

namespace QUADATO.Harness.Common
{
    /// <summary>
    /// Dispose pattern base: Dispose() and the finalizer call Dispose(bool) once each way.
    /// </summary>
    public abstract class Disposable : IDisposable
    {
        ~Disposable()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected abstract void Dispose(bool disposing);
    }
}
