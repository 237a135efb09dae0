/*
 * Updates library-based occurrences in a designer to newer library versions or revisions, running
 * one replace command per part inside a multi-command handler. GetPartsForReplace picks the
 * targets: loose parts are compared with the library directly, parts inside an assembly put their
 * master assembly forward instead, and a support pattern contributes only one occurrence. Execute
 * reuses PartsForReplace when it is set, builds and configures the replace commands while
 * rendering and treeview updates are suspended, and sends every result through
 * OnSubCommandFinished, including parts whose command could not be built.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands.BaseCommands;

namespace QUADATO.Harness.Actuator.Commands.Designer {
  public class CmdD3DUpdateLibraryComponents : BasePointCommand {
    protected FlexDesigner _designer;
    protected CmdOccMultiCmdHandler _multiCmd;
    protected List<ILibraryRePlaceCommand> _replaceCommands;

    /// <summary>
    /// Returns a map from each occurrence to the library GUID and version that should replace it.
    /// The map is empty when the organizer is null or no library provider exists.
    /// </summary>
    public static Dictionary<BaseOccurrence, GUIDVerClass> GetPartsForReplace(FlexBaseOrganizer organizer, bool highestVersion)
    {
      var toReplace = new Dictionary<BaseOccurrence, GUIDVerClass>();
      if(organizer == null) {
        RedPillMod.Fail("dev.owner", "organizer == null send to GetPartsForReplace()", false);
        return toReplace;
      }
      if(!LibrarySystem.LibraryProviderExists) {
        return toReplace;//Nothing to do
      }

      var dicPatterns = new Dictionary<string, OccSupportPattern>();

      //proj. libray parts beyond assemblies (beause parts in assemblies are updated with updating of the assembly)
      var dicBO_Ass = new Dictionary<BaseOccurrence, BaseAssemblyOcc>();
      foreach (BaseOccurrence bOcc in organizer.GetOrganizerOccurrences()) {
        FlexBaseOrganizer boOrg = bOcc.ParentOrganizer;
        // Occurrences from a designer organizer must belong to its current configuration, those
        // from other organizers are taken as they are, and those with no parent organizer are
        // skipped.
        if(boOrg != null && (!(boOrg is FlexDesigner) || (boOrg as FlexDesigner).IsPartOfConfiguration(bOcc))) {
          if(!(bOcc is IOccPinDesignation)) {
            BaseAssemblyOcc masterAssembly = bOcc.GetMasterAssembly();
            if(masterAssembly != null) {
              // Parts inside an assembly are deferred to the second loop, so that the assembly is
              // updated as a whole.
              dicBO_Ass.Add(bOcc, masterAssembly);
              continue;
            }
            GUIDVerClass newGuidVer;
            if(HasReplaceActualisationPart(bOcc, out newGuidVer, highestVersion, dicPatterns)) {
              ManageHasReplaceStatus(bOcc, newGuidVer, toReplace, dicPatterns);
            }
          }
        }
      }

      //Assemblies of the parts
      foreach (KeyValuePair<BaseOccurrence, BaseAssemblyOcc> kvp in dicBO_Ass) {
        BaseOccurrence bOcc = kvp.Key;
        BaseAssemblyOcc ass = kvp.Value;
        // An assembly is added at most once, even if several of its parts are outdated, and only
        // when at least one of those parts has a newer library entry.
        if(toReplace.ContainsKey(ass) ||
          !HasReplaceActualisationPart(bOcc, out GUIDVerClass newGuidVer, highestVersion, dicPatterns)) {
          continue;
        }
        LibEntity libEnt = ass.GetLibEntity();
        if(libEnt == null) {
          continue;
        }
        // The assembly's own target is always the highest revision within its current version
        // number, whatever highestVersion is. The assembly is skipped when no such revision exists
        // or when IsRevisonHigher holds for its current revision against that target.
        GUIDVerClass libMaxGuidVer = ProjectLibPool.GetHighestLibraryPartRevisionGuidVer(libEnt.GUID, Convert.ToInt32(libEnt.Version.ValueHolder.NumVal));
        if(libMaxGuidVer == null || VersionPropGenerator.IsRevisonHigher(libEnt.GuidVer.Version, libMaxGuidVer.Version)) {
          continue;
        }
        ManageHasReplaceStatus(ass, libMaxGuidVer, toReplace, dicPatterns);
      }

      return toReplace;//Return list of objekt for replace
    }

    public CmdD3DUpdateLibraryComponents(FlexDesigner designer)
      : base(designer.CurrentView, null) {
      _designer = designer;
    }

    public override void Undo() {
      if(_multiCmd != null) {
        // Rendering and treeview updates are suspended while all replacements are undone, then
        // resumed, and the view is rendered once.
        Singleton<EventProvider>.Instance.Invoke(NamedEvents.RenderDisabled, this);
        DisableTreeViewUpdate();
        _multiCmd.Undo();
        Singleton<EventProvider>.Instance.Invoke(NamedEvents.RenderEnabled, this);
        EnableTreeViewUpdate();
      }
      if(_designer != null) {
        _designer.CurrentView.Render();
      }
      base.Undo();
    }

    public override void Redo() {
      if(_multiCmd != null) {
        Singleton<EventProvider>.Instance.Invoke(NamedEvents.RenderDisabled, this);
        DisableTreeViewUpdate();
        _multiCmd.Redo();
        Singleton<EventProvider>.Instance.Invoke(NamedEvents.RenderEnabled, this);
        EnableTreeViewUpdate();
      }
      if(_designer != null) {
        _designer.CurrentView.Render();
      }
      base.Redo();
    }

    public override void Execute() {
      base.Execute();

      // A new handler is made on each Execute; the sub-command handler is attached only for this
      // run and detached after it.
      _multiCmd = new CmdOccMultiCmdHandler(_designer, false, true, true);
      _multiCmd.AfterExecuteSubCommand += MultiCmd_AfterExecuteSubCommand;
      _replaceCommands = new List<ILibraryRePlaceCommand>();
      // A preset PartsForReplace skips the search; otherwise the search runs once with the current
      // HighestVersion and its result is kept.
      if(_partsForReplace == null) {
        _partsForReplace = GetPartsForReplace(_designer, _highestVersion);
      }

      Singleton<EventProvider>.Instance.Invoke(NamedEvents.RenderDisabled, this);
      DisableTreeViewUpdate();

      foreach (var item in _partsForReplace) {
        // The command is requested with an empty GUIDVer; the real target is checked by
        // IsReplaceble and assigned to PartGuidVer afterwards.
        ILibraryRePlaceCommand cmdForReplace = StudioCMDFactory.GetRePlaceCommand(item.Key,
          _designer, null, new GUIDVer());
        if(cmdForReplace != null) {
          cmdForReplace.HandleTreeviewUpdate = false;
        }

        // A part with no replace command is reported as failed and left out of the handler.
        if(cmdForReplace == null) {
          //Failed replace
          OnSubCommandFinished(item.Key.Name, item.Key.GetLibEntity().PartNumber, new GUIDVerClass(item.Key.GetLibEntity().GuidVer), item.Value, false, string.Empty);
          continue;
        }
        if(!cmdForReplace.IsReplaceble(item.Key, new GUIDVer(item.Value.GUID, item.Value.Version))) {
          //Failed replace
          OnSubCommandFinished(cmdForReplace.OccToReplace.Name, cmdForReplace.OccToReplace.GetLibEntity().PartNumber, new GUIDVerClass(cmdForReplace.OccToReplace.GetLibEntity().GuidVer), item.Value, false, string.Empty);
          continue;
        }
        // Dialogs and per-command rendering are switched off so that the batch runs without
        // prompts; the handler renders nothing either, and the view is rendered once at the end.
        cmdForReplace.BrowseForPart = false;
        cmdForReplace.ShowLinkDialog = false;
        cmdForReplace.AllowRender = false;
        cmdForReplace.PartGuidVer = new GUIDVer(item.Value.GUID, item.Value.Version);
        _replaceCommands.Add(cmdForReplace);
        _multiCmd.AddCommand(cmdForReplace, true);
      }

      if(_invoker == null) {
        Break();
      }
      _multiCmd.ParentInvoker = _invoker;
      _multiCmd.AllowRender = false;
      _multiCmd.Execute();

      _multiCmd.AfterExecuteSubCommand -= MultiCmd_AfterExecuteSubCommand;
      Singleton<EventProvider>.Instance.Invoke(NamedEvents.RenderEnabled, this);
      EnableTreeViewUpdate();

      _designer.CurrentView.Render();
      Finish();
    }

    /// <summary>
    /// Ignores sub-commands that are not library replace commands. For the others it raises
    /// version-update and treeview-refresh events and reports the result, counting only
    /// FINISHED_SUCCESSFUL as success.
    /// </summary>
    private void MultiCmd_AfterExecuteSubCommand(object sender, CommandBaseEventArgs e) {

      ILibraryRePlaceCommand command = sender as ILibraryRePlaceCommand;
      if(command == null) {
        return;
      }
      Singleton<EventProvider>.Instance.Invoke(NamedEvents.Part_VersionUpdate, this);
      Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_TreeView_Refresh, this);

      OnSubCommandFinished(
        command.OccToReplace.Name,
        command.OccToReplace.GetLibEntity().PartNumber, new GUIDVerClass(command.OccToReplace.GetLibEntity().GuidVer),
        new GUIDVerClass(command.PartGuidVer),
        command.Status == CommandStatus.FINISHED_SUCCESSFUL,
        string.Empty);
    }

    /// <summary>
    /// Reporting hook that receives the part name, part number, current and target GUID-versions,
    /// result and comment; it is empty here so that subclasses can decide what to do.
    /// </summary>
    protected virtual void OnSubCommandFinished(
      string partToBeReplacedPartName, 
      string partToBeReplacedLibName,
      GUIDVerClass partToBeReplacedGuidVer,
      GUIDVerClass partForReplaceGuidVer, 
      bool replaceResult, 
      string comment) {

    }

    public override void Dispose() {
      if(_multiCmd != null) {
        _multiCmd.Dispose();
      }
      _multiCmd = null;
      _designer = null;
      _replaceCommands = null;
      _partsForReplace = null;
      base.Dispose();
    }

    /// <summary>
    /// The clone keeps only the designer, so HighestVersion goes back to true and PartsForReplace
    /// to null.
    /// </summary>
    public override object Clone() {
      return new CmdD3DUpdateLibraryComponents(_designer);
    }

    /// <summary>
    /// Lists only the replace commands that were added in the last Execute, with their targets and
    /// success flags; parts rejected earlier are not included.
    /// </summary>
    public List<Tuple<BaseOccurrence, GUIDVerClass, bool>> GetReplaceCommandList() {
      var result = new List<Tuple<BaseOccurrence, GUIDVerClass, bool>>();
      foreach (var item in _replaceCommands) {
        result.Add(new Tuple<BaseOccurrence, GUIDVerClass, bool>(item.OccToReplace,
          new GUIDVerClass(item.PartGuidVer), item.Status == CommandStatus.FINISHED_SUCCESSFUL));
      }
      return result;
    }

    protected bool _highestVersion = true;

    public bool HighestVersion
    {
      get
      {
        return _highestVersion;
      }
      set
      {
        _highestVersion = value;
      }
    }

    protected Dictionary<BaseOccurrence, GUIDVerClass> _partsForReplace;

    public Dictionary<BaseOccurrence, GUIDVerClass> PartsForReplace
    {
      get
      {
        return _partsForReplace;
      }
      set
      {
        _partsForReplace = value;
      }
    }

    /// <summary>
    /// Looks up either the highest library version for the part's GUID or the highest revision
    /// within its current version number. It reports a replacement only when VersionPropGenerator
    /// does not rate the current version as greater than or equal to the one found.
    /// </summary>
    private static bool HasReplaceActualisationPart(BaseOccurrence occurrenceToCheck, out GUIDVerClass newGuidVer, bool highestVersion, Dictionary<string, OccSupportPattern> dicPatterns) {
      newGuidVer = null;
      LibEntity libEntity = occurrenceToCheck.GetLibEntity();
      if(libEntity == null) {
        return false;
      }

      if(highestVersion) {
        newGuidVer = ProjectLibPool.GetHighestLibraryPartVersionGuidVer(libEntity.GUID);
      } else {
        newGuidVer = ProjectLibPool.GetHighestLibraryPartRevisionGuidVer(libEntity.GUID, Convert.ToInt32(libEntity.Version.ValueHolder.NumVal));
      }
      if(newGuidVer == null) {
        return false;
      }
      return !VersionPropGenerator.VersionsGreaterOrEqual(libEntity.GuidVer.Version, newGuidVer.Version);
    }

    /// <summary>
    /// For occurrences under a support pattern, only the first one found per pattern ID is added,
    /// so each pattern is replaced once; all other occurrences are added directly.
    /// </summary>
    private static void ManageHasReplaceStatus(BaseOccurrence baseOccurrence, GUIDVerClass newGuidVer, Dictionary<BaseOccurrence, GUIDVerClass> toReplace, Dictionary<string, OccSupportPattern> dicPatterns) {
      if(baseOccurrence.GetMasterPattern() is OccSupportPattern osp) {
        if(dicPatterns.ContainsKey(osp.ID)) {
          //already stored only one occ from SupportPattern
          return;
        }
        toReplace.Add(baseOccurrence, newGuidVer);
        dicPatterns[osp.ID] = osp;
        return;
      }
      toReplace.Add(baseOccurrence, newGuidVer);
    }
  }
}
