/*
 * A drawing occurrence that exposes a read-only center point.
 */
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.ProjectCore
{
    public interface IDrawingPoint : IDrawingOccurrence
	{
		Point3 Center { get; }
	}
}
