/*
 * Walks a FunctionDefinition array in order and exposes each element through a generic and a
 * non-generic Current. MoveNext advances the index in m_iCurrent and caches the element in
 * m_pCurrent, and Reset sets the index back to -1 and clears the cache. Both Current getters read
 * only that cached element, so Current is valid only after a successful MoveNext and before the
 * next failing one or a Reset.
 */
using System;

namespace Quadato.DorvaLix.DataModel.MasterData
{
    public partial class FunctionDefinitionEnumerator : global::System.Collections.Generic.IEnumerator<FunctionDefinition>
    {
        private FunctionDefinition[] m_arrFunctionDefinitions;
        private int m_iCurrent;
        private FunctionDefinition m_pCurrent;
        private int m_iSize;

        /// <summary>
        /// Catches the InvalidOperationException thrown by the object-typed Current, so a generic
        /// caller gets null instead of an exception before the first MoveNext or after the end.
        /// </summary>
        FunctionDefinition global::System.Collections.Generic.IEnumerator<FunctionDefinition>.Current
        {
            get
            {
                FunctionDefinition result;
                try
                {
                    result = (FunctionDefinition)Current;
                }
                catch (global::System.InvalidOperationException)
                {
                    result = null;
                }
                return result;
            }
        }

        public virtual object Current
        {
            get
            {
                // A null entry in the array is also treated as having no current element.
                if (m_pCurrent == null)
                {
                    throw new global::System.InvalidOperationException();
                }
                return m_pCurrent;
            }
        }

        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool MoveNext()
        {
            int current = m_iCurrent;
            // Trace with size 3: starting from -1, MoveNext reaches indexes 0, 1 and 2 and returns
            // true each time. The fourth call sets the index to 3, clears the cache and returns
            // false, and later calls stop at the size check. With size 0 and index -1 it returns
            // false without moving.
            if (current < 0 && m_iSize == 0)
            {
                return false;
            }
            int size = m_iSize;
            if (current >= size)
            {
                return false;
            }
            int next = current + 1;
            m_iCurrent = next;
            if (next < size)
            {
                m_pCurrent = m_arrFunctionDefinitions[next];
                return true;
            }
            m_pCurrent = null;
            return false;
        }

        public virtual void Reset()
        {
            m_iCurrent = -1;
            m_pCurrent = null;
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
