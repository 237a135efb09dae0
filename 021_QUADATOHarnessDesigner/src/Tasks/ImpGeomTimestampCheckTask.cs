/*
 * Reports an imported part whose source file has a newer version than the one held in the library
 * pool, and resolves it by re-placing the part from that source. TestOcc is the check that decides
 * whether the task applies. Once Execute has run, Resolved is set and IsActual stops reporting the
 * task without testing the timestamp again.
 */
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Designer.Replace;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Tasks
{
  public class ImpGeomTimestampCheckTask : OccTaskInfo
  {
    public ImpGeomTimestampCheckTask(BaseOccurrence part)
      : base(part, Singleton<LRS>.Instance["Designer", "newer_version_import", "Newer version of the source file exists"])
    {
      this.IsResolvable = true;
      this.Type = TASK_TYPE.CHECK_IMPORTED_PARTS_TIMESTAMPS;
    }

    public override bool Execute(CommandInvoker ci)
    {
      // Cancelling the confirmation returns false and leaves Resolved unset, so the task stays
      // actual.
      if (FlexMessageBox.Warning(FlexMessageBox.Buttons.OK_CANCEL, "Designer", "Realy_Replace_part", false) != DialogResult.OK)
        return false;
      OccPart part = this.Occurrence as OccPart;
      if (part == null)
        return false;
      // Pending window messages are processed before the wait cursor is set, both before building
      // the command and again before running it.
      Application.DoEvents();
      this.GetOrganizer().CurrentView.FindForm().Cursor = Cursors.WaitCursor;
      CmdD3DRePlacePartDynamic cmd = new CmdD3DRePlacePartDynamic(this.GetOrganizer(), part);
      Application.DoEvents();
      this.GetOrganizer().CurrentView.FindForm().Cursor = Cursors.WaitCursor;
      ci.ExecuteCommand(cmd);
      // Resolved is set as soon as the command has been handed to the invoker; nothing here checks
      // its outcome.
      this.Resolved = true;
      this.GetOrganizer().CurrentView.FindForm().Cursor = Cursors.Default;
      return true;
    }

    public override bool IsActual()
    {
      if (!this.IsOccRegistered())
        return false;
      this.Entity = this.Occurrence.Name;
      return !this.Resolved;
    }

    public static bool TestOcc(BaseOccurrence occ)
    {
      OccPart occPart = occ as OccPart;
      // A part without a parent organizer has no library pool to compare against and is treated as
      // up to date.
      if (occPart == null || occPart.ParentOrganizer == null)
        return false;
      return !occ.ParentOrganizer.FlexLibraryPool.IsImportedPartUpToDate(new GUIDVer(occPart.LibID, occPart.LibVersion));
    }
  }
}
