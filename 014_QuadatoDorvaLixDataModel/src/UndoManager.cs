/*
 * Hands out a new UndoStep on each CreateUndoStep call and keeps no reference to it. Disposing the
 * manager, whose hooks are empty, therefore leaves the steps it created untouched.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel
{
	public class UndoManager : IDisposable
	{
		private void OnDispose()
		{
		}

		private void OnFinalize()
		{
		}

		/// <summary>
		/// Constructor for UndoManager
		/// </summary>
		public UndoManager()
		{
		}

		/// <summary>
		/// Creates an undo step
		/// </summary>
		public UndoStep CreateUndoStep()
		{
			return new UndoStep();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				OnDispose();
				return;
			}
			OnFinalize();
		}

		public void Dispose()
		{
			Dispose(true);
			// Stops a later finalizer pass from running the false path.
			GC.SuppressFinalize(this);
		}
	}
}
