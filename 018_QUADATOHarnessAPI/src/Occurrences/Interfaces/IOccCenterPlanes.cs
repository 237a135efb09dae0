namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// 3DModel Center Planes occurrence
    /// </summary>
    /// <remarks>
    /// The center planes style is specified by part library and may currently not be changed by the user. Center planes are inserted at the two center plane points and are shown rotated so the Z-axis of the 3DModel plane graphic is vertical to the two center plane points. The center plane 3D graphic is scaled to the length of the 2 center points. The center plane 3D graphic is hardcoded (compiled into QUADATO) and the length of its size is hardcoded to 1m. Therefore this property must be used to scale the object to a reasonable size by the parts list author for each different reel-in (e.g. different housing length with 4 to 24 cavities per housing).
    /// </remarks>
    public interface IOccCenterPlanes : IGraphicalOccurrence, IEnvironmentOccurrence
    {
        /// <summary>
        /// Get or set the size property.
        /// </summary>
        LengthProperty Size { get; set; }
    }
}
