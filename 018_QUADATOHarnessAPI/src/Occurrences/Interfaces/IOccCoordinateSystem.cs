namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurrence of a coordinate system
    /// </summary>
    /// <remarks>
    /// <note type="caution">As we use euelrian angles, regardless of the offset and the rotation angles, applied they might be visible in each 3 axis depending on applied configuration. Rotation represents euler angles in degrees therefore it goes through consequent rotation first through Z axis, then relative to Y axis and finally relative to X axis.</note>
    /// </remarks>
    /// <seealso cref="IOccurrence"/>
    public interface IOccCoordinateSystem : I3DOccurrence, IExportable3D, IGraphicalOccurrence
    {
        /// <summary>
        /// Is it a selectable coordinate system
        /// </summary>
        /// <remarks>
        /// A non selectable coordinate system may not be changed by the user. Only changeable using the API
        /// </remarks>
        BooleanProperty Selectable { get; set; }
        /// <summary>
        /// Gets the coordinate system's offset
        /// </summary>
        /// <remarks>
        /// The origin of the coordinate system
        /// </remarks>
        TransformProperty<LengthProperty> Position { get; }
        /// <summary>
        /// Gets the coordinate system's rotation angles in degrees
        /// </summary>
        TransformProperty<AngleProperty> Rotation { get; }
    }
}
