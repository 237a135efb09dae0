using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    /// <summary>
    /// Defines specific attributes and behavior implementations for ICableDrawingOccurrence
    /// </summary>
    public interface ICableDrawingOccurrence : IDrawingOccurrence
    {
        /// <summary>
        /// Gets the owner cabledrawing
        /// </summary>
        FlexCableDrawing CableDrawing { get; }

        /// <summary>
        /// Gets IOccWithSide
        /// </summary>
        IOccWithSide GetOccWithSide();
    }
}
