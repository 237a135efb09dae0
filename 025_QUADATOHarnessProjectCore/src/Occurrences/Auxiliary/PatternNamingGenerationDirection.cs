namespace QUADATO.Harness.ProjectCore.Occurrences.Auxiliary
{
    /// <summary>
    /// Specifies dimension order for name generation. 
    /// </summary>
    public enum PatternNamingGenerationDirection
    {
        /// <summary>
        /// The components are listed in the order used for name generation. For example, YXZ orders
        /// by Y, then X, then Z.
        /// </summary>
        XYZ,
        YXZ,
        ZXY,
        ZYX
    }
}
