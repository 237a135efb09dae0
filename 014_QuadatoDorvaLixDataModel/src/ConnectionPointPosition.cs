/*
 * Holds one connection point position of a parent object, identified by an index and backed by
 * native terminal position data. StoreToObject writes it back through the parent's
 * StoreConnectionPointPosition when the parent is a Function or a Placement3D.
 * getArticleTerminalPosition copies the native data into a struct the caller supplies.
 */
namespace Quadato.DorvaLix.DataModel
{
    using DataModel.E3D;
    using System;

    public partial class ConnectionPointPosition : IDisposable
    {
        private short m_iIndex;
        private unsafe DMArticleTerminalPosition* m_pDMArticleTerminalPosition;
        private StorableObject m_pParent;

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // ReleaseUnmanaged runs for both values of disposing.
            this.ReleaseUnmanaged();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public short Index
        {
            get
            {
                return this.m_iIndex;
            }
        }

        public StorableObject Parent
        {
            get
            {
                return this.m_pParent;
            }
        }

        public void StoreToObject()
        {
            Function function = this.m_pParent as Function;
            // The two type checks are independent; a parent of neither type, or a null parent,
            // makes StoreToObject do nothing.
            if (null != function)
            {
                function.StoreConnectionPointPosition(this, this.m_iIndex);
            }
            Placement3D placementd = this.m_pParent as Placement3D;
            if (null != placementd)
            {
                placementd.StoreConnectionPointPosition(this, this.m_iIndex);
            }
        }

        internal unsafe void getArticleTerminalPosition(DMArticleTerminalPosition* oArticleTerminalPosition)
        {
            // Fills the caller's struct from this object's native position data.
            DMArticleTerminalPositionImpl.copy(oArticleTerminalPosition, this.m_pDMArticleTerminalPosition);
        }
    }
}
