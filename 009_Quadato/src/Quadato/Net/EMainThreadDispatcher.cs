/*
 * Keeps one process-wide main-thread Dispatcher and runs delegates on that thread synchronously.
 * SetMainThreadDispatcher must be called first, or both query and execute methods throw.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Threading;

namespace Quadato.Net
{
    public sealed partial class EMainThreadDispatcher : IDisposable
    {
        public EMainThreadDispatcher()
        {
        }

        public static void SetMainThreadDispatcher(Dispatcher mainThreadDispatcher)
        {
            // A later call replaces the stored dispatcher for all callers.
            EMainThreadDispatcher.m_mainThreadDispatcher = mainThreadDispatcher;
        }

        public static Dispatcher GetMainThreadDispatcher()
        {
            return EMainThreadDispatcher.m_mainThreadDispatcher;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool CanAccessMainThread()
        {
            if (EMainThreadDispatcher.m_mainThreadDispatcher == null)
            {
                throw new Exception("MainThreadDispatcher");
            }
            return EMainThreadDispatcher.m_mainThreadDispatcher.CheckAccess();
        }

        public static object ExecuteInMainThreadSync(ExecuteInQuadatoMainThreadDel3 pExecuteDelegate, object x)
        {
            if (EMainThreadDispatcher.m_mainThreadDispatcher == null)
            {
                throw new Exception("MainThreadDispatcher");
            }
            // If the caller is already on the main thread, the delegate runs directly, which
            // avoids a blocking Invoke onto the caller's own thread.
            if (EMainThreadDispatcher.m_mainThreadDispatcher.CheckAccess())
            {
                return pExecuteDelegate(x);
            }
            object[] args = new object[1];
            args[0] = x;
            // Invoke blocks until the main thread has run the delegate, then returns its result as
            // object.
            return EMainThreadDispatcher.m_mainThreadDispatcher.Invoke(pExecuteDelegate, args);
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private static Dispatcher m_mainThreadDispatcher = null;
    }
}
