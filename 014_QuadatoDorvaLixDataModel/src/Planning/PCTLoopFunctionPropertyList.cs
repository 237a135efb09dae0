/*
 * Property list built on PlanningSegmentPropertyList that adds no members. Its Dispose override
 * keeps the managed and finalizer paths apart, but both helpers are empty, so all release work
 * happens in the base class, called from a finally block.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.Planning
{
	public class PCTLoopFunctionPropertyList : PlanningSegmentPropertyList
	{
		public PCTLoopFunctionPropertyList(StorableObject obj) : base(obj)
		{
		}

		public PCTLoopFunctionPropertyList()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					disposeManaged();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					disposeUnmanaged();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		private void disposeManaged()
		{
		}

		private void disposeUnmanaged()
		{
		}
	}
}
