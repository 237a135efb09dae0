/*
 * Holds a native PLC communication entity container for a PLC function and loads it through Reload
 * as soon as it is constructed.
 */
namespace Quadato.DorvaLix.DataModel
{
    using System;

    [Obsolete("This class is deprecated and no longer used. Use BusTerminal instead."), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public partial class CommunicationEntityContainer : IDisposable
    {
        private unsafe DMPlcCommunicationEntityContainer* m_pCommEntitiesContainer;
        private Function m_pPLC;

        internal unsafe CommunicationEntityContainer(Function hPLC)
        {
            // The pointer is set to null before Reload, so loading starts from an empty state.
            this.m_pCommEntitiesContainer = null;
            this.m_pPLC = hPLC;
            this.Reload();
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // ReleaseUnmanaged runs for both values of disposing, so the native container is
            // handled the same way on every dispose call.
            this.ReleaseUnmanaged();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
