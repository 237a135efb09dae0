using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.DataModel.Internal;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.Implementation;
using Quadato.DorvaLix.AF;
using Quadato.DorvaLix.DataModel.Graphics;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;


namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// Base class for transactions
    /// </summary>
    public abstract class ITransaction : IDisposable
    {
        /// <summary>
        /// Commit the transaction.
        /// </summary>
        public abstract void Commit();

        /// <summary>
        /// The finalizer calls Dispose(false), so overrides must not touch managed members on that
        /// path.
        /// </summary>
        ~ITransaction() { Dispose(false); }
        /// <override></override>
        public ITransaction() { }

        /// <summary />
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        /// <exclude />
        public void Dispose()
        {
            Dispose(true);
            // Prevents the finalizer from running a second cleanup.
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Commit does nothing and disposal holds no resources of its own.
    /// </summary>
    internal class FakeTransaction : ITransaction
    {
        /// <override></override>
        public override void Commit()
        { }

        /// <summary />
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                base.Dispose(true);
            }
            else
            {
                base.Dispose(false);
            }
        }
    }

    /// <summary>
    /// A transaction object.
    /// </summary>
    public sealed partial class Transaction : ITransaction
    {
        #region Properties
        /// <summary>
        /// Gets the flag indicating whether the transaction object is an implicit transaction created by QUADATO
        /// This can help finding out, whether the implicit transaction is committed at some time or not.
        /// </summary>
        public unsafe bool IsImplicitQuadatoTransactionCommited
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Fake transactions and ones without a native helper report false instead of
                // calling into native code.
                return !m_bFake && m_pTransaction != null ? DMTransactionHelper.IsImplicitTransactionCommitted(m_pTransaction) : false;
            }
        }

        /// <summary>
        /// Gets the value indicating whether the transaction is a read only transaction.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property has been deprecated. Read-only transaction were removed from data model")]
        public bool IsReadOnlyTransaction
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_bReadOnly;
            }
        }
        #endregion Properties

        /// <summary />
        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Set only on explicit dispose, so later code can tell it apart from finalization.
                m_bDisposeCalled = true;
                try
                {
                    // Both paths run OnFinalize, so it must also be safe to run from the
                    // finalizer.
                    OnFinalize();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    OnFinalize();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        private TransactionManager m_pManager;
        private unsafe DMTransactionHelper* m_pTransaction;
        private bool m_bFake;
        private bool m_bDisposeCalled;
        private bool m_bReadOnly;
    }
}
