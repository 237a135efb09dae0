/*
 * Holds a native SSettingNode pointer and a delete flag, both chosen by the protected constructor.
 * Both disposal paths release through DestroyInternal.
 */
using System;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.Base
{
	public partial class SettingNode : IDisposable
	{
		private unsafe SSettingNode* m_pESNodeHandle;

		private bool m_bDelete;

		/// <summary>
		/// Leaves the handle null and the flag false, their default field values.
		/// </summary>
		protected SettingNode()
		{
		}

		/// <summary>
		/// With bDelete the wrapper owns the native node and frees it on Dispose.
		/// </summary>
		protected unsafe SettingNode(SSettingNode* pNode, [MarshalAs(UnmanagedType.U1)] bool bDelete)
		{
			this.m_pESNodeHandle = pNode;
			this.m_bDelete = bDelete;
		}

		/// <summary>
		/// The same DestroyInternal call runs whether disposing is true or false.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DestroyInternal();
				return;
			}
			this.DestroyInternal();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
