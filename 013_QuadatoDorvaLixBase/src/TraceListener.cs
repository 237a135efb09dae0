/*
 * Subclass of System.Diagnostics.TraceListener whose disposal runs its own cleanup and then hands
 * over to the base class with the same disposing flag.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.Base
{
	public partial class TraceListener : System.Diagnostics.TraceListener
	{
		public TraceListener()
		{
		}

		private void DisposeManaged()
		{
			this.DisposeUnmanaged();
		}

		private void DisposeUnmanaged()
		{
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The finally block makes sure the base listener is disposed even if this class's
				// cleanup throws.
				try
				{
					this.DisposeManaged();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			try
			{
				this.DisposeUnmanaged();
			}
			finally
			{
				base.Dispose(false);
			}
		}
	}
}
