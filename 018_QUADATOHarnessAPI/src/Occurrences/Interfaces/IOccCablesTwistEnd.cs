namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurrence of a node where twisted cables are twisted or untwisted
    /// </summary>
    public interface IOccCablesTwistEnd : INode, I3DOccurrence
    {
        /// <summary>
        /// Gets the twisted cables this node is attached to
        /// </summary>
        IOccCablesTwist GetTwist();
        /// <summary>
        /// Sets or Gets the untwisted length property
        /// </summary>
        /// <remarks>
        /// The length of the wires that are not twisted beginning at twist point.
        /// </remarks>
        LengthProperty Untwisted { get; set; }
    }
}
