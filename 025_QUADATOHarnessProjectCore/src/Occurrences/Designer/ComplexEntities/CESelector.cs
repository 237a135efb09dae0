/*
 * Selects occurrences for complex entities by passing CERuleSet.Instance to the base selector. The
 * tree shows only occurrences that pass both OccComplexEntity checks, and each occurrence is
 * grouped through its complex entity representative.
 */
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.ComplexEntities
{
  public class CESelector : OccSelector
  {
    public CESelector(OccComplexEntity ce = null) : base(CERuleSet.Instance, ce)
    {
    }

    protected override bool IsOccVisibleInTree(BaseOccurrence occ)
    {
      return OccComplexEntity.ShouldDisplayInOccSelectionTree(occ) && OccComplexEntity.ShouldHaveCErelation(occ);
    }

    protected override BaseOccurrence GetGroupRepresentant(BaseOccurrence occ)
    {
      return occ?.GetComplexEntityRepresentative();
    }
  }
}
