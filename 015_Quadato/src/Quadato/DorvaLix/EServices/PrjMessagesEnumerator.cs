/*
 * Enumerates project messages that sit behind a native list wrapper pointer. MoveNext advances
 * through Module1 on that wrapper, the typed Current casts the untyped Current to
 * BaseProjectMessage, and Reset drops the pointer. Code in the same assembly can clear the
 * collection validity flag, and disposal calls mui.
 */
using System.Collections;
using System.Runtime.CompilerServices;

namespace Quadato.DorvaLix.EServices
{
    public partial class PrjMessagesEnumerator : System.Collections.Generic.IEnumerator<BaseProjectMessage>
    {
        internal delegate void CollectionChangesEventHandler();

        /* true if the PRJMessage collection is still valid */
        private bool m_bIsCollectionValid;

        /* unmanaged reference */
        private unsafe ProjectMessagesListWrapper* m_pProjectMessagesListWrapper;

        /* constructor */
        public unsafe PrjMessagesEnumerator() { m_pProjectMessagesListWrapper = null; }

        /// <summary>
        /// Throws InvalidCastException when the untyped Current holds something other than a
        /// BaseProjectMessage; a null passes through unchanged.
        /// </summary>
        BaseProjectMessage System.Collections.Generic.IEnumerator<BaseProjectMessage>.Current => (BaseProjectMessage)this.Current;

        public virtual unsafe bool MoveNext()
        {
            ProjectMessagesListWrapper* pProjectMessagesListWrapper = this.m_pProjectMessagesListWrapper;
            // A null wrapper ends enumeration at once, without any native call.
            if (pProjectMessagesListWrapper == null)
                return false;
            return Module1.ifh(pProjectMessagesListWrapper);
        }

        /// <summary>
        /// After Reset the pointer is null, so every later MoveNext returns false.
        /// </summary>
        public virtual unsafe void Reset() { this.m_pProjectMessagesListWrapper = null; }

        internal void setInvalidCollection()
        {
            m_bIsCollectionValid = false;
        }

        protected virtual void Dispose(bool bDisposing)
        {
            mui();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    };
}
