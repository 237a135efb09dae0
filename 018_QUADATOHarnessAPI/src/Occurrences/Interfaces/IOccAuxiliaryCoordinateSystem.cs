namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurrence of an auxiliary coordinate system
    /// </summary>
    public interface IOccAuxiliaryCoordinateSystem : IAuxiliaryObjectBase, ITransformable, ITranslatable, IRotateable
    {
        /// <summary>
        /// Sets or Gets the size property of the auxiliary coordinate system
        /// </summary>
        /// <remarks>
        /// Sets or Gets the value of the size of the coordinate axes of an auxiliary coordinate system. On X-axis it will draw a red line with the specified length from the origin, on Y-axis it will draw a green line with the same length, also on Z-axis.
        /// </remarks>
        LengthProperty Size { get; set; }

        /// <summary>
        /// Sets or Gets the anchored property of the auxiliary coordinate system
        /// </summary>
        BooleanProperty Anchored { get; set; }
    }
}
