/*
 * Adds no filter conditions to Placements3DFilter. Its Dispose override runs its empty hooks and
 * then, through finally, passes the same disposing flag on to the base Dispose, even if a hook
 * throws.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel
{
	public class Functions3DFilter : Placements3DFilter
	{
		private void OnDispose()
		{
		}

		private void OnFinalize()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					OnDispose();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			try
			{
				OnFinalize();
			}
			finally
			{
				base.Dispose(false);
			}
		}
	}
}
