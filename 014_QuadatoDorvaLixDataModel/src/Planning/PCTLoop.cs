/*
 * Declares a PlanningSegment subtype that reports the PlanningSegmentHandle type id. Its
 * Properties getter creates a new PCTLoopPropertyList on every read, hiding the cached list of
 * PlanningSegment, and Dispose forwards its flag to the base class.
 */
using Quadato.DorvaLix.DataModel.Internal;
using Quadato.DorvaLix.DataModel.Planning;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.Planning
{
	public class PCTLoop : PlanningSegment
	{
		public unsafe PCTLoop()
			: base((DMPlaObjectHandle*)null)
		{
		}

		public PCTLoopPropertyList Properties => new PCTLoopPropertyList(this);

		internal static ushort getStaticTypeId()
		{
			return PlanningSegmentHandle.getTypeId();
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				base.Dispose(true);
				return;
			}
			base.Dispose(false);
		}
	}
}
