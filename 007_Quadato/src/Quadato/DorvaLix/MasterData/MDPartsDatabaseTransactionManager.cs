/*
 * Keeps one process-wide transaction manager and reports the transaction it currently holds.
 */
using System.Runtime.InteropServices;


namespace Quadato.DorvaLix.MasterData
{
	internal partial class MDPartsDatabaseTransactionManager
	{
		protected static MDPartsDatabaseTransactionManager m_pInstance = null;
		protected MDPartsDatabaseTransaction m_CurrentTransaction;

		/// <summary>
		/// Creates the instance on the first call and returns the cached instance on every later
		/// call.
		/// </summary>
		internal static MDPartsDatabaseTransactionManager getInstance()
		{
			if(m_pInstance != null)
				return m_pInstance;

			m_pInstance = new MDPartsDatabaseTransactionManager();
			return m_pInstance;
		}

		internal MDPartsDatabaseTransactionManager()
		{
		}

		internal MDPartsDatabaseTransaction CurrentTransaction
		{
			get
			{
				return m_CurrentTransaction;
			}
		}

		internal bool IsTransactionRunning
		{
			// Marshals the result as a one-byte bool for native callers. The value is true exactly
			// when a current transaction is set.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return !(m_CurrentTransaction == null);
			}
		}
	};
}
