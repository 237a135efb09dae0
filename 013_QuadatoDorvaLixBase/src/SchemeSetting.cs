/*
 * Holds a native ESchemeSetting pointer supplied by the caller, together with a delete flag that
 * starts false in both constructors. Either disposal path releases through Destroy, and Dispose()
 * then suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.Base
{
	public partial class SchemeSetting : IDisposable
	{
		protected unsafe ESchemeSetting* m_pSchemeSetting;

		protected bool m_bDelete;

		protected unsafe SchemeSetting()
		{
			this.m_pSchemeSetting = null;
			this.m_bDelete = false;
		}

		/// <summary>
		/// Keeps pSchemeSetting as given, with m_bDelete left false.
		/// </summary>
		public unsafe SchemeSetting(ESchemeSetting* pSchemeSetting)
		{
			this.m_pSchemeSetting = (ESchemeSetting*)(void*)(IntPtr)0;
			this.m_bDelete = false;
			this.m_pSchemeSetting = pSchemeSetting;
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
				return;
			}
			this.Destroy();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
