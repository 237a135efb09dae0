/*
 * Wraps a native DMUndoHelper pointer. Dispose routes explicit disposal to OnDispose and the
 * finalizer path to OnFinalize, and finalization is suppressed after explicit disposal.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel
{
	public sealed partial class UndoStep : IDisposable
	{
		private unsafe DMUndoHelper* m_pUndo;

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				OnDispose();
				return;
			}
			OnFinalize();
		}

		/// <summary>
		/// Disposes this UndoStep
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
