/*
 * Declares a disposable class whose constructor and Dispose(bool) are empty, so Dispose only
 * suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.Base
{
	public partial class PathMap : IDisposable
	{
		public PathMap()
		{
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
