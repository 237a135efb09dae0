namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurence of a conductive shield
    /// </summary>
    public interface IOccConductiveShield : IOccShield
    {
        /// <summary>
        /// Returns true if the conductive shield has one connected end.
        /// </summary>
        BooleanProperty IsConnected { get; }
        /// <summary>
        /// Allows access to the shield wire if the conductive shield has
        /// exactly one end.
        /// </summary>
        IOccShieldWire ShieldWire { get; }
    }
}
