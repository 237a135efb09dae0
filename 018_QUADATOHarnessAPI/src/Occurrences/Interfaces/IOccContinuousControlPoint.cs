namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurrence of a continuous control point
    /// </summary>
    /// <remarks>
    /// A continuous control point is a control point that sits on a wire or cableway but the wire or cableway layer bundle appear to still pass the point.
    /// </remarks>
    public interface IOccContinuousControlPoint : ITranslatable, I3DOccurrence, IOccConnectableWithBundle, IGraphicalOccurrence, IControlPoint, IExportable3D
    {
        /// <summary>
        /// Sets or Gets the anchored property of the continuouse control point
        /// </summary>
        BooleanProperty Anchored { get; set; }
    }
}
