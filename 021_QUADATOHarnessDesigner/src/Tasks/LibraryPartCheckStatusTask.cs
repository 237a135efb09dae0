/*
 * Reports an occurrence whose library part at the same version carries status value 6 in the
 * library provider. It resolves this by running the replace command for that occurrence with a
 * default GUIDVer. Test returns true when nothing is to be reported, and IsActual negates it on
 * each call. Occurrence types listed in _nonResolvableOccs are still reported, but they never get
 * a replace command, so for them the task is not resolvable.
 */
using System.Linq;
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
  internal class LibraryPartCheckStatusTask : OccTaskInfo
  {
    /// <summary>
    /// Matched by exact runtime type in OccResolvable, so subclasses of OccFlatCable are not
    /// excluded.
    /// </summary>
    private readonly System.Type[] _nonResolvableOccs = new System.Type[1]
    {
      typeof (OccFlatCable)
    };

    public LibraryPartCheckStatusTask(BaseOccurrence occ)
      : base(occ, Singleton<LRS>.Instance["Project", "task_LibraryPartCheckStatusTask", "task_LibraryPartCheckStatusTask"])
    {
      this.Type = TASK_TYPE.CHECK_LIBRARY_PART_FOR_STATUS;
      ILibraryRePlaceCommand replaceCommand = null;
      if (this.OccResolvable(occ))
        replaceCommand = StudioCMDFactory.GetRePlaceCommand(occ, this.GetOrganizer(), null, new GUIDVer());
      this.IsResolvable = replaceCommand != null;
    }

    private bool OccResolvable(BaseOccurrence occ)
    {
      System.Type type = occ.GetType();
      return !this._nonResolvableOccs.Contains<System.Type>(type);
    }

    public override bool Execute(CommandInvoker ci)
    {
      ILibraryRePlaceCommand cmd = StudioCMDFactory.GetRePlaceCommand(this.Occurrence, this.GetOrganizer(), null, new GUIDVer());
      ci.ExecuteCommand(cmd);
      // Switching to the created occurrence makes later IsActual calls test the replacement rather
      // than the original.
      if (cmd.CreatedOccurrence != null)
        this._occurrenceID = cmd.CreatedOccurrence.ID;
      return true;
    }

    public override bool IsActual()
    {
      if (!this.IsOccRegistered())
        return false;
      this.Entity = this.Occurrence.Name;
      return !LibraryPartCheckStatusTask.Test(this.Occurrence);
    }

    public static bool Test(BaseOccurrence occ)
    {
      // A missing occurrence, organizer, library entity or provider each count as passing, so no
      // task is raised.
      if (occ == null)
        return true;
      FlexBaseOrganizer parentOrganizer = occ.ParentOrganizer;
      if (parentOrganizer == null)
        return true;
      LibEntity libEntity = parentOrganizer.LibraryPool.GetEntity(occ.LibID, occ.LibVersion, true, false);
      if (libEntity == null)
        return true;
      if (!LibrarySystem.LibraryProviderExists)
        return true;
      GenericPartList partList = new GenericPartList();
      LibrarySystem.Provider.GetParts(libEntity.GUID, partList);
      int version = occ.GetLibEntity().GuidVer.Version;
      // Only parts whose version equals the occurrence's version are inspected. The first such
      // part with status value 6 makes the test fail.
      foreach (GenericPart genericPart in partList)
      {
        if (VersionPropGenerator.IsVersionsEqual(version, genericPart.Version))
        {
          LibEntity partEntity = new LibEntity(genericPart);
          if ((int) partEntity.Status.ValueHolder.NumVal == 6)
            return false;
        }
      }
      return true;
    }
  }
}
