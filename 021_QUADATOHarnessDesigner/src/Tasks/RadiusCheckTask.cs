/*
 * Reports an occurrence whose fill, as computed by FlexDesigner, is below the minimum or above
 * 100. The constructor does not mark it resolvable.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Designer.Tasks
{
  internal class RadiusCheckTask : OccTaskInfo
  {
    public RadiusCheckTask(BaseOccurrence bo)
      : base(bo, Singleton<LRS>.Instance["Project", "task_maxdiam", "task_maxdiam"])
    {
      this.Type = TASK_TYPE.DIAMETER;
    }

    public override bool IsActual()
    {
      if (!this.IsOccRegistered())
        return false;
      this.Entity = this.Occurrence.Name;
      return !RadiusCheckTask.Test(this.Occurrence, this.GetOrganizer() as FlexDesigner);
    }

    public static bool Test(BaseOccurrence occ, FlexDesigner _organizer)
    {
      float fillRatio = FlexDesigner.GetFillRatio(occ, _organizer);
      // Passes only when IsMinFilled holds and the ratio is at most 100.0, so 100.0 passes and
      // 100.5 fails.
      return FlexDesigner.IsMinFilled(occ, _organizer) && (double) fillRatio <= 100.0;
    }
  }
}
