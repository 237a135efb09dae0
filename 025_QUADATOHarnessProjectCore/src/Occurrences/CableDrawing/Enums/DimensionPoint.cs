/*
 * Names which end of a dimension is meant; Unset is zero and so the default.
 */
namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums
{
    public enum DimensionPoint
    {
        Unset,
        Point1,
        Point2
    }
}
