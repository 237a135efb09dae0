/*
 * Declares a PlanningSegment subtype that reports the PlanningSegmentHandle type id and creates a
 * new PCTLoopFunctionPropertyList on each Properties read.
 */
using Quadato.DorvaLix.DataModel.Internal;
using Quadato.DorvaLix.DataModel.Planning;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.Planning
{
	public class PCTLoopFunction : PlanningSegment
	{
		public unsafe PCTLoopFunction()
			: base((DMPlaObjectHandle*)null)
		{
		}

		/// <summary>
		/// Hides PlanningSegment.Properties, so which list a caller gets depends on the static type
		/// of the reference.
		/// </summary>
		public PCTLoopFunctionPropertyList Properties => new PCTLoopFunctionPropertyList(this);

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
