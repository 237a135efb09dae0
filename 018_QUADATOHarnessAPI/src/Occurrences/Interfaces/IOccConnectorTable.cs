namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// A 2D table linked to a connector occurrence.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <inheritdoc cref="IOccCommonTable" path="/remarks"/>
    /// </para>
    /// </remarks>
    public interface IOccConnectorTable : IOccCommonTable
    {
        /// <summary>
        /// Gets the occurrence the table is linked to
        /// </summary>
        Base2DOccurrence LinkedOccurrence { get; }

        /// <summary>
        /// Sets or Gets whether unconnected pins are shown in the table
        /// </summary>
        BooleanProperty UnconnectedPins { get; set; }

        /// <summary>
        /// Sets or Gets whether unconnected wires are shown in the table
        /// </summary>
        BooleanProperty UnconnectedWires { get; set; }
    }
}
