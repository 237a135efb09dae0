/*
 * Lets managed code run delegates on the application's main thread through EMainThreadDispatcher.
 * The static members register, fetch and probe the dispatcher. The instance methods forward a
 * delegate with zero, one or two arguments, either asynchronously or synchronously with a result.
 * Any exception from the forwarding becomes a BaseException at Error level that carries only the
 * original message.
 */
using System;
using System.Windows.Threading;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Quadato.Net;

namespace Quadato.DorvaLix.Base.Internal
{
    public class QuadatoMainThreadDispatcher : IDisposable
    {
        /// <summary>
        /// Hidden from editor code completion; it passes the dispatcher straight to
        /// EMainThreadDispatcher.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void SetMainThreadDispatcher(Dispatcher mainThreadDispatcher) 
            => EMainThreadDispatcher.SetMainThreadDispatcher(mainThreadDispatcher);
        
        public static Dispatcher GetMainThreadDispatcher() => EMainThreadDispatcher.GetMainThreadDispatcher();

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool CanAccessMainThread() => EMainThreadDispatcher.CanAccessMainThread();

        public void ExecuteInMainThreadAsync(ExecuteInQuadatoMainThreadDel2 pExecuteDelegate, Object x, Object y)
        {
            try
            {
                EMainThreadDispatcher.ExecuteInMainThreadAsync(pExecuteDelegate, x, y);
            }
            catch (Exception e)
            {
                // The new exception keeps e.Message but not e itself, so callers see neither the
                // original type nor its stack trace.
                throw new BaseException(e.Message, MessageLevel.Error);
            }
        }
        
        public void ExecuteInMainThreadAsync(ExecuteInQuadatoMainThreadDel1 pExecuteDelegate, Object x)
        {
            try
            {
                EMainThreadDispatcher.ExecuteInMainThreadAsync(pExecuteDelegate, x);
            }
            catch (Exception e)
            {
                throw new BaseException(e.Message, MessageLevel.Error);
            }
        }
        
        public void ExecuteInMainThreadAsync(ExecuteInQuadatoMainThreadDel pExecuteDelegate)
        {
            try
            {
                EMainThreadDispatcher.ExecuteInMainThreadAsync(pExecuteDelegate);
            }
            catch (Exception e)
            {
                throw new BaseException(e.Message, MessageLevel.Error);
            }
        }
        
        /// <summary>
        /// Returns whatever EMainThreadDispatcher.ExecuteInMainThreadSync returns for the delegate
        /// and x; failures are rewrapped as in the async overloads.
        /// </summary>
        public Object ExecuteInMainThreadSync(ExecuteInQuadatoMainThreadDel3 pExecuteDelegate, Object x)
        {
            try
            {
                return EMainThreadDispatcher.ExecuteInMainThreadSync(pExecuteDelegate, x);
            }
            catch (Exception e)
            {
                throw new BaseException(e.Message, MessageLevel.Error);
            }
        }

        public QuadatoMainThreadDispatcher()
        {
        }
        
        private void Destroy()
        {
        }
        
        /// <summary>
        /// The class holds no resources, so both disposal paths do nothing beyond suppressing
        /// finalization.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
