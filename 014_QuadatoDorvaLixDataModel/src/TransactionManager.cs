/*
 * Tracks transaction nesting in static fields that every TransactionManager instance shares, and
 * getInstance lazily creates one shared object. transactionDisposed and transactionFinished update
 * the counter and the finished flag, and IsTransactionRunning reads them.
 * createTransactionIfNecessary uses that answer to return a FakeTransaction while a transaction is
 * running instead of creating another one.
 */
using System;
using System.ComponentModel;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel
{
	public partial class TransactionManager
	{
		private static TransactionManager m_pInstance = null;

		private static int m_nTransactionCounter;

		private static bool m_bTransactionFinished;

		public bool IsTransactionRunning
		{
			get
			{
				// With a counter of 2 or more, a transaction is running. With a counter of 1, it
				// is running only until it is marked finished. With 0, nothing is running.
				if (m_nTransactionCounter != 1 || m_bTransactionFinished)
				{
					return m_nTransactionCounter > 1;
				}
				return true;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property has been deprecated. Read-only transaction were removed from data model")]
		public bool IsROTransactionRunning => false;

		public bool IsQuadatoTransactionRunning => NativeInterop.IsNativeTransactionRunning();

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property has been deprecated. Read-only transaction were removed from data model")]
		public bool IsQuadatoROTransactionRunning => false;

		/// <summary>
		/// Constructor for TransactionManager
		/// </summary>
		public TransactionManager()
		{
		}

		internal static TransactionManager getInstance()
		{
			if (m_pInstance != null)
			{
				return m_pInstance;
			}
			m_pInstance = new TransactionManager();
			return m_pInstance;
		}

		internal void transactionDisposed()
		{
			// Going from 1 to 0 marks the outer transaction finished. At 0 nothing changes, so the
			// counter never goes negative.
			if (m_nTransactionCounter > 0)
			{
				if (m_nTransactionCounter == 1)
				{
					m_bTransactionFinished = true;
				}
				m_nTransactionCounter--;
			}
		}

		internal void transactionFinished()
		{
			if (m_nTransactionCounter == 1)
			{
				m_bTransactionFinished = true;
			}
		}

		internal ITransaction createTransactionIfNecessary()
		{
			if (IsTransactionRunning)
			{
				return new FakeTransaction();
			}
			return CreateTransaction();
		}
	}
}
