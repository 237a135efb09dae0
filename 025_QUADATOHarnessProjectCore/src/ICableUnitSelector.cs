using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Provides access to OccCableUnit.
    /// </summary>
    public interface ICableUnitSelector : IOccurrenceSelector
    {
        /// <summary>
        /// Gets or sets the OccCableUnit.
        /// </summary>
        OccCableUnit CableUnit { get; set; }
    }
}
