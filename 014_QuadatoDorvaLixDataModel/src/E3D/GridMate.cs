/*
 * Subclasses Mate with no state of its own: the internal constructor forwards a raw mate pointer
 * and its source placement, and Dispose hands both paths to the base.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Quadato.DorvaLix.DataModel.E3D
{
	public class GridMate : Mate
	{
		internal unsafe GridMate(InternalMatePointer* pMate, Placement3D pSource)
			: base(pMate, pSource)
		{
		}

		public GridMate()
		{
		}

		private void ReleaseManaged()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (!disposing)
			{
				base.Dispose(false);
			}
			else
			{
				// Base disposal sits in finally so it still runs if ReleaseManaged throws.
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
