/*
 * A designer-side occurrence that can return its parent OccHarness.
 */
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore
{
    public interface IDesignerOccurrence: IOccurrence
    {
        OccHarness GetParentHarness();
    }
}
