using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport;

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
