/*
 * Owns a pointer to a native EsgLayerTable and releases it through ReleaseNative on both the
 * Dispose() path and the finalizer path.
 */
using Quadato.DorvaLix.Base;
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

#pragma warning disable CS0108, CS1591

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public partial class GraphicalLayerTable : IDisposable
	{
		private unsafe EsgLayerTable* m_pTable;

		private void DisposeManaged()
		{
			ReleaseNative();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DisposeManaged();
			}
			else
			{
				ReleaseNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Finalization is suppressed only after Dispose(true) returns.
			GC.SuppressFinalize(this);
		}
	}
}
#pragma warning restore CS0108, CS1591
