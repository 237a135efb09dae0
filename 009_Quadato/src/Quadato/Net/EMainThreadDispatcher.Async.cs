/*
 * Three overloads, differing only in how many arguments their delegate takes, hand the delegate
 * and its arguments to the static m_mainThreadDispatcher through BeginInvoke. Each one first
 * checks that field and throws while it is null, so the dispatcher must be set before any call.
 */
using System;

namespace Quadato.Net
{
    /// <summary>
    /// The asynchronous half of EMainThreadDispatcher: the delegate is queued on the main thread and the caller
    /// does not wait for it.
    /// </summary>
    public sealed partial class EMainThreadDispatcher
    {
        public static void ExecuteInMainThreadAsync(ExecuteInQuadatoMainThreadDel2 pExecuteDelegate, object x, object y)
        {
            // The exception is a base Exception whose message is only the word
            // MainThreadDispatcher, so a catch block cannot tell it apart by type.
            if (EMainThreadDispatcher.m_mainThreadDispatcher == null)
            {
                throw new Exception("MainThreadDispatcher");
            }
            // x and y reach the delegate in this order.
            EMainThreadDispatcher.m_mainThreadDispatcher.BeginInvoke(pExecuteDelegate, x, y);
        }

        public static void ExecuteInMainThreadAsync(ExecuteInQuadatoMainThreadDel1 pExecuteDelegate, object x)
        {
            if (EMainThreadDispatcher.m_mainThreadDispatcher == null)
            {
                throw new Exception("MainThreadDispatcher");
            }
            EMainThreadDispatcher.m_mainThreadDispatcher.BeginInvoke(pExecuteDelegate, x);
        }

        public static void ExecuteInMainThreadAsync(ExecuteInQuadatoMainThreadDel pExecuteDelegate)
        {
            if (EMainThreadDispatcher.m_mainThreadDispatcher == null)
            {
                throw new Exception("MainThreadDispatcher");
            }
            EMainThreadDispatcher.m_mainThreadDispatcher.BeginInvoke(pExecuteDelegate);
        }
    }
}
