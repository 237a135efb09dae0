using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport;

namespace QUADATO.Harness.ProjectCore
{

    /// <summary>
    /// Designer occurrence selector for complex occurrences.
    /// Derived dynamic control provides functionality for user to select
    /// <see cref="QUADATO.Harness.ProjectCore.Occurrences.Designer.OccComplexEntity"/>.
    /// </summary>
    public interface IComplexEntitySelector : IOccurrenceSelector
    {
        /// <summary>
        /// Gets and sets selected complex entity.
        /// </summary>
        OccComplexEntity ComplexEntity { get; set; }
    }
}
