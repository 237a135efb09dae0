// The counterpart of
// IComplexEntitySelector that 017 resolves through IoC and 019 implements.
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Designer occurrence selector that takes complex entities out of the selection.
    /// </summary>
    public interface IComplexEntityDeselector : IOccurrenceSelector
    {
    }
}
