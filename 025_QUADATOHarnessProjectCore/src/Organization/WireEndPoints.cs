using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Organization {
	/// <summary>
	/// Holder of data which are necessary to connection two ends of the wire. Makes further work with end points a bit easier
	/// </summary>
	public class WireEndPoints {
		public BaseOccurrence ConnFrom { get; private set; }
		public BaseOccurrence ConnTo { get; private set; }
		public IOccPin OccPinFrom { get; private set; }
		public IOccPin OccPinTo { get; private set; }
		public OccOrientedControlPoint CpFrom { get; private set; }
		public OccOrientedControlPoint CpTo { get; private set; }
		/// <summary>
		/// Connectors that are not BaseOccurrence become null here rather than throwing, and
		/// IsValid then reports false.
		/// </summary>
		public WireEndPoints(IConnectablePart connFrom, IConnectablePart connTo, IOccPin occPinFrom, IOccPin occPinTo, OccOrientedControlPoint cpFrom, OccOrientedControlPoint cpTo) {
			ConnFrom = connFrom as BaseOccurrence;
			ConnTo = connTo as BaseOccurrence;
			OccPinFrom = occPinFrom;
			OccPinTo = occPinTo;
			CpFrom = cpFrom;
			CpTo = cpTo;
		}

		/// <summary>
		/// True only when both connectors, both pins and both control points are present; callers
		/// should check this before using the end points.
		/// </summary>
		public bool IsValid() {
			return ConnFrom !=null && ConnTo !=null && OccPinFrom!=null && OccPinTo!=null && CpFrom!=null && CpTo!=null;
		}
	}
}
