using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Quadato.DorvaLix.Base.Internal;
using System.Security.Permissions;

namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// Managed wrapper of a native progress object.
	/// </summary>
	public partial class Progress : IDisposable
	{

		#region Constructors and Destructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="pProgress">Progress object for natie interface</param>
		public unsafe Progress(EProgress* pProgress)
		{
			// The native object is borrowed: m_bDelete is false, so this wrapper never frees it.
			m_pEProgress = pProgress;

			m_bDelete = false;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns progress object for native interface
		/// this is for internal usage only!!!
		/// </summary>
		/// <returns></returns>
		public unsafe EProgress* GetProgress()
		{
			return m_pEProgress;
		}

		/// <summary>
		///  Sets the progress of the current operation, by setting the number of sub-operations done.
		/// </summary>
		/// <param name="nPartLevelToBeShown">The number of sub-operations already done.</param>
		public unsafe void ShowLevel( int nPartLevelToBeShown )
		{
			// All methods silently do nothing when constructed with a null pointer.
			if (m_pEProgress != null)
			{
				Module1.ProgressShowLevel(m_pEProgress, nPartLevelToBeShown);
			}
		}

		/// <summary>
		/// Sets the number of sub-operations done one step to the prior sub-operation.
		/// </summary>
		/// <seealso cref="EndPart"/>
		public unsafe void EndPart()
		{
			if (m_pEProgress != null)
			{
				Module1.ProgressEndPart(m_pEProgress);
			}
		}

		/// <summary>
		/// Sets the progress of the current operation
		/// </summary>
		/// <param name="neededParts">Needed parts to complete this operation.</param>
		public unsafe void SetNeededParts( int neededParts )
		{
			if (m_pEProgress != null)
			{
				// The int is cast to ulong, so a negative count becomes a huge value (-1 becomes
				// 2^64-1).
				Module1.ProgressSetNeededParts(m_pEProgress, (ulong)neededParts);
			}
		}

		/// <summary>
		/// Sets the current abort option.
		/// </summary>
		/// <param name="bAllow">true if operation is able to abort by the user</param>
		public unsafe void SetAllowCancel([MarshalAs(UnmanagedType.U1)]bool bAllow)
		{
			if (m_pEProgress != null)
			{
				Module1.ProgressSetAllowCancel(m_pEProgress, bAllow);
			}
		}

		/// <summary>
		/// Sets the current abort option.
		/// </summary>
		/// <param name="bAsk">true, if the user should be asked prior to cancelling.</param>
		public unsafe void SetAskOnCancel([MarshalAs(UnmanagedType.U1)]bool bAsk)
		{
			if (m_pEProgress != null)
			{
				Module1.ProgressSetAskOnCancel(m_pEProgress, bAsk);
			}
		}

		/// <summary>
		///  Sets the progress of the current operation
		/// </summary>
		/// <param name="neededSteps">Needed steps to complete this operation.</param>
		public unsafe void SetNeededSteps( int neededSteps )
		{
			if (m_pEProgress != null)
			{
				Module1.ProgressSetNeededSteps(m_pEProgress, (ulong)neededSteps);
			}
		}

		/// <summary>
		/// Sets the progress of the current operation, by setting the number of steps done.
		/// </summary>
		/// <param name="nSteps">The number of steps of the current operation</param>
		public unsafe void Step( int nSteps )
		{
			if (m_pEProgress != null)
			{
				// Same cast as above: a negative step count wraps into a huge unsigned value.
				Module1.ProgressStep(m_pEProgress, (ulong)nSteps);
			}
		}

		/// <summary>
		/// Checks whether the current operation has been abort by the user or not.
		/// </summary>
		/// <returns></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Canceled()
		{
			// A null native progress object reports not canceled.
			bool bRet = false;
			EProgress* pProg = m_pEProgress;
			if (pProg != null)
			{
				bRet = Module1.ProgressCanceled(pProg);
			}
			return bRet;
		}
		
		/// <summary>
		/// Asks the native progress display to update now, skipping any throttling.
		/// </summary>
		public unsafe void ShowImmediately()
		{
			EProgress* pProg = m_pEProgress;
			if (pProg != null)
			{
				Module1.ProgressShowImmediately(pProg);
			}
		}

		#endregion

		#region Private Methods/Properties

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)]bool disposing)
		{
			if (disposing)
			{
				Destroy();
			}
			else
			{
				Release();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			 GC.SuppressFinalize(this);
		}

		#endregion

		#region Private/protected attributes

		private unsafe EProgress* m_pEProgress;
		private bool m_bDelete;
		#endregion
	}
}
