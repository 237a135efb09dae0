// Contracts that the occurrence and
// report classes of this assembly implement and test for, with the members their callers use.
namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Schema entity contract of a surface protection (tube, tape, sleeve): a library part.
    /// </summary>
    public interface IOccSurfaceProtection : ILibraryPart
    {
    }

    /// <summary>
    /// Schema entity contract of a splice (a designer special component joining wires).
    /// </summary>
    public interface IOccSplice
    {
    }

    /// <summary>
    /// A drawing object placed freely on the sheet (symbol, part, entity), not bound to a path.
    /// </summary>
    public interface IDrawingFreeObject : IDrawingOccurrence
    {
    }
}

namespace QUADATO.Harness.ProjectCore.Report
{
    /// <summary>
    /// A report row that only decorates the report (sum, blank line) and carries no object; callers
    /// may leave such rows out.
    /// </summary>
    public interface IDecorativeReportEntry
    {
    }
}

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    /// <summary>
    /// A cable drawing occurrence that stands for a library part (connector, special component,
    /// wire, cable): it can get BOM annotations and belongs to a cable unit.
    /// </summary>
    public interface ICableDrawingLibEntity : IDrawingLibraryPart, IDrawingOccurrence
    {
    }
}
