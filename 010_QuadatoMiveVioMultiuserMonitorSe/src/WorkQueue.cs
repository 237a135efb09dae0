/*
 * Holds Work jobs in first-in, first-out order, with every operation taking one private lock so
 * that several threads can enqueue and dequeue.
 */
using System.Collections.Generic;

namespace Quadato.MiveVio.MultiuserMonitorService
{
    internal class WorkQueue
    {
        private Queue<Work> m_Queue = new Queue<Work>();
        private object m_WorkLock = new object();

        #region Constructors
        public WorkQueue()
        {
        }

        ~WorkQueue()
        {
            m_Queue.Clear();
        }
        #endregion

        //Methoden
        #region Methods
        public void Enqueue(Work w)
        {
            lock(m_WorkLock)
            {
                m_Queue.Enqueue(w);
            }
        }

        /// <summary>
        /// Queue.Dequeue throws InvalidOperationException when the queue is empty. Count and
        /// Dequeue each take the lock separately, so a non-zero Count does not guarantee that a
        /// later Dequeue succeeds when several threads dequeue.
        /// </summary>
        public Work Dequeue()
        {
            Work w;

            lock(m_WorkLock)
            {
                w = m_Queue.Dequeue();
            }

            return w;
        }

        public void Clear()
        {
            lock(m_WorkLock)
            {
                m_Queue.Clear();
            }
        }
        #endregion

        #region Properties
        public int Count
        {
            get
            {
                // Reading Count under the same lock gives a value that matches a finished Enqueue
                // or Dequeue.
                int nCount = 0;

                lock(m_WorkLock)
                {
                    nCount = m_Queue.Count;
                }

                return nCount;
            }
        }
        #endregion
    }

}
