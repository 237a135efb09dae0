namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a part which belongs to a <see cref="OccCableUnit"/>.
    /// </summary>
    public interface ICableUnitAddable : I3DOccurrence
    {
        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets CableUnit.
        /// </summary>
        IOccCableUnit CableUnit { get; }
    }
}
