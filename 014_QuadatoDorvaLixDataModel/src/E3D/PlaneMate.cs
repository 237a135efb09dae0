/*
 * Subclasses Mate with no state of its own; Dispose runs ReleaseUnmanaged when finalizing or
 * ReleaseManaged when disposing explicitly, then the base dispose in finally either way.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Quadato.DorvaLix.DataModel.E3D
{
	public class PlaneMate : Mate
	{
		internal unsafe PlaneMate(InternalMatePointer* pMate, Placement3D pSource)
			: base(pMate, pSource)
		{
		}

		public PlaneMate()
		{
		}

		private void ReleaseManaged()
		{
		}

		private void ReleaseUnmanaged()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// false marks the finalizer path, so only the unmanaged release runs.
			if (!disposing)
			{
				try
				{
					ReleaseUnmanaged();
				}
				finally
				{
					base.Dispose(false);
				}
			}
			else
			{
				try
				{
					ReleaseManaged();
				}
				finally
				{
					base.Dispose(true);
				}
			}
		}
	}
}
