namespace QUADATO.Harness.ProjectCore.Occurrences
{
    /// <summary>
    /// Provides information about the source a drawing comes from.
    /// </summary>
    public interface IDrawingSourceInfo
    {
        /// <summary>
        /// Gets the name of the drawing source
        /// </summary>
        string DrawingSourceName { get; }

        /// <summary>
        /// Gets the ID of the drawing source
        /// </summary>
        string DrawingSourceID { get; }

        /// <summary>
        /// Gets the name of the designer
        /// </summary>
        string DesignerName { get; }

        /// <summary>
        /// Gets the ID of the designer
        /// </summary>
        string DesignerID { get; }
    }
}
