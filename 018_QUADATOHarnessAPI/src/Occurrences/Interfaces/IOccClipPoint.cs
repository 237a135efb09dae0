namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurrence of a clip point
    /// </summary>
    /// <remarks>
    /// This point is used to measure the clip within a graphical connector housing.
    /// </remarks>
    public interface IOccClipPoint : IGraphicalOccurrence, IControlPoint
    {
        /// <summary>
        /// Gets the minimum diameter of a wire that fits the the socket.
        /// </summary>
        LengthProperty MinDiameter { get; }

        /// <summary>
        /// Gets the maximum diameter of a wire that fits the the socket.
        /// </summary>
        LengthProperty MaxDiameter { get; }

        /// <summary>
        /// Gets the currenty filled diameter of all wires in the socket.
        /// </summary>
        PercentProperty CurrentlyFilled { get; }

        /// <summary>
        /// Sets or Gets the anchored property of the annotation.
        /// </summary>
        BooleanProperty Anchored { get; set; }
    }
}
