/*
 * Reports a library-based occurrence for which the library provider holds a newer version of the
 * same part, and resolves it by replacing the occurrence with that version. Test answers whether
 * the occurrence is current and, through its ref argument, records the newest version found in
 * _newPartGuidVer. The constructor and Execute then hand that version to the replace command.
 * After a replace that creates an occurrence, the task switches its stored ID to the new one, so
 * IsActual checks the replacement.
 */
using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Collections;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Tasks
{
  internal class LibraryPartCheckHigherVersionTask : OccTaskInfo
  {
    /// <summary>
    /// Holds the newest version seen by the last Test call that found one; Test does not clear it
    /// when nothing higher exists.
    /// </summary>
    private GUIDVerClass _newPartGuidVer;
    private static string _lrs = Singleton<LRS>.Instance["Project", "task_LibraryPartCheckHigherVersionTask", "task_LibraryPartCheckHigherVersionTask"];

    public LibraryPartCheckHigherVersionTask(BaseOccurrence occ)
      : base(occ, LibraryPartCheckHigherVersionTask._lrs)
    {
      this.Type = TASK_TYPE.CHECK_LIBRARY_PART_FOR_HIGHER_VERSION;
      ILibraryRePlaceCommand placeCommand = StudioCMDFactory.GetRePlaceCommand(occ, this.GetOrganizer(), null, new GUIDVer());
      // Test must run before IsResolvable is computed, because IsReplaceble is asked about the
      // version Test stores.
      LibraryPartCheckHigherVersionTask.Test(occ, ref this._newPartGuidVer);
      this.IsResolvable = placeCommand != null && !occ.IsAssemblySubpart() && placeCommand.IsReplaceble(occ, (GUIDVer) this._newPartGuidVer);
    }

    public static bool Test(BaseOccurrence occ, ref GUIDVerClass newPartGuidVer)
    {
      // A missing occurrence, organizer, library entity, provider or part list counts as passing,
      // so nothing is reported.
      if (occ == null || occ.ParentOrganizer == null)
        return true;
      LibEntity libEntity = occ.GetLibEntity();
      if (libEntity == null)
        return true;
      GenericPartList partList = new GenericPartList();
      if (!LibrarySystem.LibraryProviderExists)
        return true;
      LibrarySystem.Provider.GetParts(libEntity.GUID, partList);
      int currentVersion = occ.GetLibEntity().GuidVer.Version;
      if (partList.Count == 0)
        return true;
      // A single listed part that is not newer is settled without the loop.
      if (partList.Count == 1 && VersionPropGenerator.IsVersionsGreaterOrEqual(currentVersion, partList[0].Version))
        return true;
      bool foundHigher = false;
      int highestVersion = currentVersion;
      // The running highest version makes the ref end on the newest part, not the first newer one.
      // For example, with current version 3 and listed versions 2, 5, 4, if the comparison ranks
      // them numerically, 5 is kept.
      foreach (GenericPart genericPart in partList)
      {
        if (!VersionPropGenerator.IsVersionsGreaterOrEqual(highestVersion, genericPart.Version))
        {
          newPartGuidVer = new GUIDVerClass(genericPart.ID, genericPart.Version);
          highestVersion = genericPart.Version;
          foundHigher = true;
        }
      }
      return !foundHigher;
    }

    public override bool Execute(CommandInvoker ci)
    {
      ILibraryRePlaceCommand cmd = StudioCMDFactory.GetRePlaceCommand(SelfControler<BaseOccurrence>.FindInstance(this._occurrenceID), this.GetOrganizer(), null, new GUIDVer());
      // Test is rerun so the replace targets the newest version at execution time, not the one
      // seen when the task was built.
      LibraryPartCheckHigherVersionTask.Test(SelfControler<BaseOccurrence>.FindInstance(this._occurrenceID), ref this._newPartGuidVer);
      cmd.PartGuidVer = new GUIDVer(this._newPartGuidVer.GUID, this._newPartGuidVer.Version);
      ci.ExecuteCommand(cmd);
      // Following the created occurrence keeps the task pointing at a registered occurrence after
      // the old one is replaced.
      if (cmd.CreatedOccurrence != null)
        this._occurrenceID = cmd.CreatedOccurrence.ID;
      return true;
    }

    public override bool IsActual()
    {
      if (!this.IsOccRegistered())
        return false;
      this.Entity = this.Occurrence.Name;
      return !LibraryPartCheckHigherVersionTask.Test(this.Occurrence, ref this._newPartGuidVer);
    }
  }
}
