/*
 * A derived drawing wire that returns its two end positions through out parameters and exposes
 * resistivity, minimum bend radius, core size and outside diameter as read-only value holders.
 */
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore
{
    public interface IDrawingWireOccurrence : IOccurrence, IDerivedDrawingOccurrence
	{
		void GetEndPositions(out Point3 pt1, out Point3 pt2);
		ValueHolder Resistivity { get; }
		ValueHolder MinBendRadius { get; }
		ValueHolder CoreSize_VH { get; }
		ValueHolder OutsideDiameter_VH { get; }
	}
}
