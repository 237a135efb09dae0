namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums
{
    /// <summary>
    /// Where on the part a dimension attaches: center, left, right or a named point.
    /// </summary>
    public enum DimensionPointType
    {
        Center,
        Left,
        Right,
        DimensionPoint,
        /// <summary>No picked point (an occurrence taken from the selection); 017's dimensioning request uses it.</summary>
        FreeText
    }
}
