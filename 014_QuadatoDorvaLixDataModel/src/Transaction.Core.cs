// The parts of Transaction, TransactionManager and UndoStep: they open a recording in the native
// core; a transaction disposed without Commit takes its writes back, an undo step takes them back on DoUndo.
using Quadato.DorvaLix.DataModel.Implementation;

namespace Quadato.DorvaLix.DataModel
{
    public sealed partial class Transaction
    {
        internal unsafe Transaction(TransactionManager pManager)
        {
            this.m_pManager = pManager;
            this.m_pTransaction = DMTransactionHelper.Begin();
        }

        /// <summary>Makes the changes made in the transaction final.</summary>
        public override unsafe void Commit()
        {
            if (!this.m_bFake && this.m_pTransaction != null)
            {
                DMTransactionHelper.Commit(this.m_pTransaction);
            }
            this.m_pManager.transactionFinished();
        }

        private unsafe void OnFinalize()
        {
            if (this.m_pTransaction != null)
            {
                DMTransactionHelper.End(this.m_pTransaction);
                this.m_pTransaction = null;
                this.m_pManager.transactionDisposed();
            }
        }
    }

    public partial class TransactionManager
    {
        /// <summary>Starts a transaction: its changes are taken back unless it is committed before it is disposed.</summary>
        public Transaction CreateTransaction()
        {
            if (m_nTransactionCounter == 0)
            {
                m_bTransactionFinished = false;
            }
            m_nTransactionCounter++;
            return new Transaction(this);
        }
    }

    internal static partial class NativeInterop
    {
        internal static bool IsNativeTransactionRunning()
        {
            return DMTransactionHelper.IsRunning();
        }
    }

    public sealed partial class UndoStep
    {
        internal unsafe UndoStep()
        {
            this.m_pUndo = DMUndoHelper.Begin();
        }

        /// <summary>Ends the step: later changes are not part of it.</summary>
        public unsafe void CloseOpenUndo()
        {
            DMUndoHelper.Close(this.m_pUndo);
        }

        /// <summary>Takes back the changes made in the step.</summary>
        public unsafe void DoUndo()
        {
            DMUndoHelper.Undo(this.m_pUndo);
        }

        private unsafe void OnDispose()
        {
            this.OnFinalize();
        }

        private unsafe void OnFinalize()
        {
            if (this.m_pUndo != null)
            {
                DMUndoHelper.Close(this.m_pUndo);
                DMUndoHelper.Delete(this.m_pUndo);
                this.m_pUndo = null;
            }
        }
    }
}
