/*
 * Flags a bundle occurrence that has neither surface protection nor any occurrence slaved to it,
 * and resolves the flag by deleting the bundle. IsActual re-runs TestBundle against the current
 * organizer each time. The task therefore stays listed only while the bundle is registered and
 * still empty.
 */
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Tasks
{
  internal class EmptyBundleTask : OccTaskInfo
  {
    public EmptyBundleTask(BaseOccurrence bo)
      : base(bo, Singleton<LRS>.Instance["Project", "task_bundlempty", "task_bundlempty"])
    {
      this.Type = TASK_TYPE.EMPTY_BUNDLE;
      this.IsResolvable = true;
    }

    public override bool IsActual()
    {
      if (!this.IsOccRegistered())
        return false;
      this.Entity = this.Occurrence.Name;
      return !EmptyBundleTask.TestBundle(this.Occurrence, this.GetOrganizer());
    }

    internal static bool TestBundle(BaseOccurrence bo, FlexBaseOrganizer org)
    {
      // Anything that is not an OccBundle counts as passing, so the task is never actual for other
      // occurrence types.
      OccBundle occBundle = bo as OccBundle;
      if (occBundle == null)
        return true;
      return occBundle.SurfaceProtection != null || org.GetSlavedOccs(occBundle, RelationType.OccRelation).Count != 0;
    }

    public override bool Execute(CommandInvoker ci)
    {
      if (this.IsOccRegistered())
      {
        CmdDeleteOcc cmd = new CmdDeleteOcc(this.GetOrganizer(), this.Occurrence, true);
        ci.ExecuteCommand(cmd);
      }
      // Returns true even when the occurrence is no longer registered and nothing was deleted.
      return true;
    }
  }
}
