/*
 * Deletes a set of occurrences from an organizer as one undoable command, together with the
 * follow-up commands their relations call for. The constructors and SetOccurrences queue RemoveOcc
 * entries and set the undo description. Execute opens a session and runs DeleteObjects, which
 * (when relation checking is on) snapshots relations and gathers and filters dynamic commands from
 * related objects, then detaches graphics, removes the occurrences and runs the gathered commands
 * through a CmdOccMultiCmdHandler. Undo re-adds the occurrences in reverse order and restores the
 * relation snapshot; Redo repeats the removal from the stored list. Virtual hooks around each step
 * let subclasses add work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.SessionMessaging;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc {
  public class CmdDeleteOcc : BasePointCommand {
    #region nested type
    /// <summary>
    /// One queued deletion. The parent organizer is captured when the entry is created, and Undo
    /// re-adds the occurrence to that organizer.
    /// </summary>
    protected class RemoveOcc {
      public FlexBaseOrganizer ParentWsp;
      public BaseOccurrence Occurrence;
      public string PrevOccId;
      public string NextOccId;

      public RemoveOcc(BaseOccurrence occ, FlexBaseOrganizer parentWsp) {
        ParentWsp = parentWsp;
        Occurrence = occ;
        PrevOccId = NextOccId = null;
      }
    }
    #endregion
    /// <summary>
    /// Occurrences in the order they were queued. Execute and Redo walk this list forward, and Undo
    /// walks it backward.
    /// </summary>
    protected List<RemoveOcc> _OccsToDelete;
    /// <summary>
    /// Deleted occurrences and dynamic-command targets that implement IUpdatable, computed at the
    /// end of DeleteObjects. Undo and Redo call Update on each of them.
    /// </summary>
    private List<Core.Interfaces.IUpdatable> _updatableOccs;
    protected FlexBaseOrganizer _organizer;
    protected CmdOccMultiCmdHandler _multiCmdHandler;
    /// <summary>
    /// Relation snapshot for the deleted occurrences, accumulated one occurrence at a time by
    /// CreateSnapshot. It is filled only when relation checking is on, and Undo restores it.
    /// </summary>
    protected Dictionary<BaseOccurrence, RelSnapshot> _RelSnapshot;
    /// <summary>
    /// Lazily built copy of the occurrences in _OccsToDelete, used by FilterHandledItems. It is
    /// built once, so later additions to _OccsToDelete are not reflected in it.
    /// </summary>
    private List<BaseOccurrence> __occCache;
    private bool _clearSelectSet = true;
    /// <summary>
    /// Commands that take special components out of their bundles, created in
    /// SpecialComponentsCheck. Redo replays them in order and Undo reverts them in reverse order.
    /// </summary>
    protected List<CmdD3dRemoveSpecialComponentFormBndl> _cmdD3DRemoveSpecialComponentsFormBundle =
      new List<CmdD3dRemoveSpecialComponentFormBndl>();

    #region ctor
    public CmdDeleteOcc() { }

    /// <summary>
    /// If GraphObject is null, the command starts with an empty deletion list, and GenerateUndoName
    /// leaves the description unchanged.
    /// </summary>
    public CmdDeleteOcc(FlexBaseOrganizer wsp, Graphics.GraphicsControls.IGraphicsControl GraphicsControl, BaseOccurrence GraphObject, bool render)
      : this(wsp, GraphicsControl, render) {

      List<BaseOccurrence> lst;
      if (GraphObject == null) {
        lst = new List<BaseOccurrence>();
      } else {
        lst = new List<BaseOccurrence>();
        lst.Add(GraphObject);
      }
      GenerateUndoName(lst);

      List<BaseOccurrence> lst2;
      if (GraphObject == null) {
        lst2 = new List<BaseOccurrence>();
      } else {
        lst2 = new List<BaseOccurrence>();
        lst2.Add(GraphObject);
      }
      FillGraphObjs(lst2);
    }

    public CmdDeleteOcc(FlexBaseOrganizer wsp, IEnumerable<BaseOccurrence> occs2delete, bool render)
      : this(wsp, wsp.CurrentView, occs2delete, render) {
    }

    public CmdDeleteOcc(FlexBaseOrganizer wsp, Graphics.GraphicsControls.IGraphicsControl GraphicsControl, IEnumerable<BaseOccurrence> occs2delete, bool render = true)
      : this(wsp, GraphicsControl, render) {

      // Reuses the caller's list when it already is one, so the sequence is enumerated only once.
      var lst = occs2delete as List<BaseOccurrence> ?? occs2delete.ToList();
      GenerateUndoName(lst);
      FillGraphObjs(lst);
    }

    public CmdDeleteOcc(FlexBaseOrganizer wsp)
      : this(wsp, null) {

    }
    public CmdDeleteOcc(FlexBaseOrganizer wsp, BaseOccurrence occ)
      : this(wsp, wsp.CurrentView, occ, false) {

    }
    public CmdDeleteOcc(FlexBaseOrganizer wsp, BaseOccurrence occ, bool render, bool clearSelectSet)
      : this(wsp, wsp.CurrentView, occ, render) {

      _clearSelectSet = clearSelectSet;

    }
    public CmdDeleteOcc(FlexBaseOrganizer wsp, BaseOccurrence occ, bool render)
      : this(wsp, wsp.CurrentView, occ, render) {

    }

    /// <summary>
    /// Every public constructor chains here for the shared defaults: the command is not repeatable,
    /// the undo name is "Delete", and relation snapshots are full rather than one-level.
    /// </summary>
    private CmdDeleteOcc(FlexBaseOrganizer wsp, Graphics.GraphicsControls.IGraphicsControl GraphicsControl, bool render)
      : base(GraphicsControl, null) {

      _render = render;
      _organizer = wsp;
      _repeatable = false;
      _UndoName = "Delete";
      RequiresWaitCursor = true;
      Create1LevelSnapshot = false;

    }
    #endregion

    /// <summary>
    /// Appends to any occurrences already queued, because FillGraphObjs never clears the list. The
    /// undo description is computed from this call's occurrences only.
    /// </summary>
    public void SetOccurrences(IEnumerable<BaseOccurrence> occurrences) {
      if (occurrences != null) {
        GenerateUndoName(occurrences);
        FillGraphObjs(occurrences);
      }
    }

    /// <summary>
    /// DeleteObjects uses ActiveSession, so the session must be begun and fetched before
    /// DeleteObjects and ended only after it.
    /// </summary>
    public override void Execute() {
      base.Execute();
      CmdSessionManager.Instance.BeginSession(this);
      GetActiveSession();

      DeleteObjects();

      CmdSessionManager.Instance.EndSession();
      Finish();
    }

    public override object Clone() {
      return null;
    }

    /// <summary>
    /// Mirrors DeleteObjects in reverse: the occurrences are re-added last-to-first and their
    /// graphics reattached, then the dynamic commands are undone before the relation snapshot is
    /// restored, and the special-component commands are reverted last.
    /// </summary>
    public override void Undo() {
      if (_render)
        DisableTreeViewUpdate();
      if (_clearSelectSet && _organizer.SelectSet != null)
        _organizer.SelectSet.Clear();      
      
      Log.WriteVerbose("Delete Command UNDO: render={0}, clearSS={1}, handleRels={2}",
                       _render, _clearSelectSet, _checkRelations);
      Log.IncreaseIndentationLevel();
      for (int i = _OccsToDelete.Count - 1; i >= 0; i--)
      {
        RemoveOcc rOcc = _OccsToDelete[i];
        Log.WriteVerbose("Restored Occ {0}", Core.Utils.Utils.ToString(rOcc.Occurrence));
        BeforeDeleteUndo(rOcc);
        rOcc.ParentWsp.AddOccurrence(rOcc.Occurrence);
        rOcc.Occurrence.AttachGraphics(null);
        AfterDeleteUndo(rOcc);
      }
      if (_checkRelations) {
        Log.IncreaseIndentationLevel();
        // The gathered commands are undone before the snapshot is restored, so the restored
        // relations are not overwritten by the handler's own undo.
        _multiCmdHandler.Undo();
        _organizer.RestoreRelationSnapshotOcc(_RelSnapshot, null);
        AfterUndoRestoreRels(_OccsToDelete, _RelSnapshot);
        Log.DecreaseIndentationLevel();
      }

      foreach (Core.Interfaces.IUpdatable updatable in _updatableOccs) {
        updatable.Update();
      }
      if (_checkRelations) 
        CorrectContentData();
      SpecialComponentsAfterUndo();

      if (_render) {
        _graphicsControl.Render();
        EnableTreeViewUpdate();
      }

      base.Undo();
      Log.DecreaseIndentationLevel();
    }

    /// <summary>
    /// Repeats the deletion from the stored list without regathering dynamic commands. The relation
    /// snapshot is rebuilt from scratch so that the next Undo restores the state just before this
    /// Redo.
    /// </summary>
    public override void Redo() {
      if (_render) {
        DisableTreeViewUpdate();
      }
      if (_clearSelectSet)
        _organizer.SelectSet?.Clear();

      Log.WriteVerbose("Delete Command REDO: render={0}, clearSS={1}, handleRels={2}",
                        _render, _clearSelectSet, _checkRelations);
      Log.IncreaseIndentationLevel();
      _RelSnapshot.Clear();
      if (_OccsToDelete != null) {
        SpecialComponentsBeforeRedo();
        foreach (RemoveOcc rOcc in _OccsToDelete) {
          Log.WriteVerbose("RE-removing Occ {0}", Core.Utils.Utils.ToString(rOcc.Occurrence));
          Log.IncreaseIndentationLevel();
          if (_checkRelations)
            _RelSnapshot = CreateSnapshot(_RelSnapshot, rOcc.Occurrence);
          // Only graph occurrences have graphics and a renderable to detach and deselect. Every
          // entry, graphic or not, is still removed from its current parent organizer.
          if (rOcc.Occurrence is BaseGraphOcc) {
            BeforeDeleteRedo(rOcc);
            rOcc.Occurrence.DetachGraphics();
            AfterDeleteRedo(rOcc);
            var renderable = ((BaseGraphOcc) rOcc.Occurrence).GetRenderable();
            _graphicsControl.SelectSet.Remove(renderable);
          }
          rOcc.Occurrence.ParentOrganizer.RemoveOccurrence(rOcc.Occurrence);
          Log.DecreaseIndentationLevel();
        }
        if (_checkRelations) {
          _multiCmdHandler.Redo();
        }

        _graphicsControl.KeyPoints.ClearChildren();
      }

      foreach (Core.Interfaces.IUpdatable updatable in _updatableOccs) {
        updatable.Update();
      }
      if (_checkRelations) 
        CorrectContentData();
      if (_render) {
        _graphicsControl.Render();
        EnableTreeViewUpdate();
      }

      base.Redo();
      Log.DecreaseIndentationLevel();
    }

    public override void Break() {
      _invoker.AwakeSuspendCommands(this);
      base.Break();
    }

    /// <summary>
    /// While the deletion is in effect, the removed occurrences belong only to this command, so it
    /// disposes them. After an undo they are back in the organizer and are left alone.
    /// </summary>
    public override void Dispose() {
      if (!_unDone) {
        foreach (RemoveOcc remOcc in _OccsToDelete) {
          remOcc.Occurrence.Dispose();
        }
      }
      CmdSessionManager.Instance.DisposeSession(this);
      _multiCmdHandler?.Dispose();
      _multiCmdHandler = null;
      _organizer = null;
      _OccsToDelete = null;
      __occCache = null;
      _RelSnapshot = null;
      base.Dispose();
    }

    /// <summary>
    /// Runs only for FlexDesigner organizers that have DesignerData. Other organizers are skipped.
    /// </summary>
    private void CorrectContentData() {
      FlexDesigner designer = _organizer as FlexDesigner;
      if (designer != null && designer.DesignerData != null) {
        designer.DesignerData.CorrectContentDataOnDelete();
      }
    }
    private void FillGraphObjs(IEnumerable<BaseOccurrence> lst) {
      if (_OccsToDelete == null)
        _OccsToDelete = new List<RemoveOcc>();
      foreach (BaseOccurrence graph in lst) {
        FillGraphObj(graph);
      }
    }

    protected void FillGraphObj(BaseOccurrence occ) {
      var remOcc = new RemoveOcc(occ, occ.ParentOrganizer);
      _OccsToDelete.Add(remOcc);
    }

    /// <summary>
    /// One occurrence sets the description to its name. Any other count, including zero, sets it to
    /// the count: for three occurrences the description becomes "3".
    /// </summary>
    private string GenerateUndoName(IEnumerable<BaseOccurrence> lst) {
      var _OccToDelete = new List<BaseOccurrence>(lst);
      if (_OccToDelete.Count == 1) {
        if (_OccToDelete[0] != null) {
          _UndoDescription = _OccToDelete[0].Name;
        }
      } else {
        _UndoDescription = _OccToDelete.Count.ToString();
      }
      return null;
    }

    #region Specials

    private void DeleteObjects() {
      #region init

      if (_render) {
        DisableTreeViewUpdate();
      }
      // Clearing happens before setcnt is taken, so setcnt is the selection size the deletion
      // starts from.
      if (_clearSelectSet) {
        if (!_organizer.SelectSet.IsNullOrEmpty())
          _organizer.SelectSet.Clear();
        if (!_organizer.HighlightSet.IsNullOrEmpty())
          _organizer.HighlightSet.Clear();
      }

      int setcnt = _organizer.SelectSet != null
                     ? _organizer.SelectSet.Count
                     : 0;
      _RelSnapshot = new Dictionary<BaseOccurrence, RelSnapshot>();
      // The handler is created fresh on each execution and later holds the dynamic commands that
      // Undo and Redo replay.
      _multiCmdHandler = new CmdOccMultiCmdHandler(_organizer, false, true, false);

      // delItems holds the first dynamic command found for each target occurrence ID. handledItems
      // holds later commands for the same target that differ from that first one, without repeats.
      var delItems = new Dictionary<string, DynamicCommandItem>();
      var handledItems = new List<DynamicCommandItem>();

      Log.WriteVerbose("Delete Command Execute: render={0}, clearSS={1}, handleRels={2}",
                       _render, _clearSelectSet, _checkRelations);
      Log.IncreaseIndentationLevel();

      // Registers every ID with the session before any relations are invoked, so filters can see
      // the full deletion set through ActiveSession.OccsToDelete.
      _OccsToDelete.ForEach(rOcc => ActiveSession.AddToDeleteList(rOcc.Occurrence.ID));

      SpecialComponentsCheck(_OccsToDelete);

      #endregion

      #region delete
      foreach (RemoveOcc remOcc in _OccsToDelete) {
        if (_checkRelations) {
          _RelSnapshot = CreateSnapshot(_RelSnapshot, remOcc.Occurrence);
          List<DynamicCommandItem> dynamicCommandItems =
            _organizer.InvokeRelatedObjectsOcc(remOcc.Occurrence, remOcc.Occurrence.ID, RelationAction.Deleted, null, true);

          // Commands aimed at occurrences that are themselves being deleted are dropped. Every
          // remaining item is treated as a BaseOccurrence.
          foreach (DynamicCommandItem dynCmdItem in FilterHandledItems(dynamicCommandItems)) {
            var o = dynCmdItem.Item as BaseOccurrence;
            if (!delItems.ContainsKey(o.ID))
              delItems.Add(o.ID, dynCmdItem);
            else if (!AreSame(delItems[o.ID], dynCmdItem)) {
              bool isanywhere = false;
              foreach (DynamicCommandItem item in handledItems)
                if (AreSame(item, dynCmdItem)) {
                  isanywhere = true;
                  break;
                }
              if (!isanywhere)
                handledItems.Add(dynCmdItem);
            }
          }
        }
        BeforeDelete(remOcc);
        remOcc.Occurrence.DetachGraphics();
        AfterDelete(remOcc);
      }

      var finalDynamicCommands = new List<DynamicCommandItem>();
      finalDynamicCommands.AddRange(delItems.Values);
      finalDynamicCommands.AddRange(handledItems);

      // The filter set is fixed before the loop. Each filter gets the output of the previous one
      // together with the session's deletion list.
      foreach (IDynCmdFilter filter in
          finalDynamicCommands.Where(dci => dci.Item.ObjectIs<IDynCmdFilter>()).Select(dc => (IDynCmdFilter)dc.Item).Distinct().
                               ToList())
        finalDynamicCommands = filter.Filter(finalDynamicCommands, ActiveSession.OccsToDelete);

      // Collects every occurrence that will disappear, whether queued here or targeted by a
      // gathered CmdDeleteOcc. Any other command aimed at one of them is pointless and is removed.
      // Example: X gets both CmdDeleteOcc and EditModifiersForFixLength, so only the delete
      // survives.
      var occs2del = _OccsToDelete.Select(ro => ro.Occurrence).
                                   Concat(finalDynamicCommands.Where(c => c.Command== DynamicCommands.CmdDeleteOcc).
                                                               Select(c => c.Item).OfType<BaseOccurrence>()).ToLookup(bo => (object)bo);
      finalDynamicCommands.RemoveAll(
          c => c.Command != DynamicCommands.CmdDeleteOcc && occs2del.Contains(c.Item));

      finalDynamicCommands =
        CmdOccMultiCmdHandler.SortDynCommands(finalDynamicCommands);

      if (RedPillMod.IsActive && finalDynamicCommands.Count > 0) {
        Log.WriteVerbose("Gathered Dynamic commands:");
        finalDynamicCommands.ForEach(dc => Log.WriteVerbose(dc.ToString()));
      }

      // For shared points, the bundle lookup for the RemovedSP message runs before
      // RemoveOccurrence for that point.
      foreach (RemoveOcc remOcc in _OccsToDelete) {
        if (remOcc.Occurrence is OccSharedPoint) {
          CmdSessionManager.Instance.ActiveSession.
                            SendMessage(new CmdSessionMessage(remOcc.Occurrence.ID,
                                                              CmdSessionMessage.SubjectType.RemovedSP,
                                                              _organizer.GetMasterOccsIs<OccBundle, OccBundle>(remOcc.Occurrence)));
        }
        _organizer.RemoveOccurrence(remOcc.Occurrence);
      }

      #endregion

      Log.IncreaseIndentationLevel();
      // The dynamic commands run only after all queued occurrences have left the organizer.
      _multiCmdHandler.CreateCommandsFromRelActionItem(finalDynamicCommands);
      _multiCmdHandler.Execute();
      Log.DecreaseIndentationLevel();

      #region resumee
      if (_graphicsControl != null && _graphicsControl.SelectSet != null) {
        _graphicsControl.SelectSet.RaiseSelChanged = true;
        // The selection event fires if clearing was requested, or if the organizer's selection
        // size now differs from setcnt, for example because a dynamic command removed a selected
        // item.
        if (_clearSelectSet || _organizer.SelectSet != null && _organizer.SelectSet.Count != setcnt)
          _graphicsControl.SelectSet.OnSelectionChanged(null);
      }

      _updatableOccs = GetUpdatableOccs(finalDynamicCommands).ToList();

      if (_checkRelations)
        CorrectContentData();

      if (_render) {
        RenderControl();
        EnableTreeViewUpdate();
      }

      Log.DecreaseIndentationLevel();
      #endregion
    }

    /// <summary>
    /// Keeps only the items whose target is not in the deletion list.
    /// </summary>
    private List<DynamicCommandItem> FilterHandledItems(List<DynamicCommandItem> dynCmdItems) {
      if (__occCache == null)
        __occCache = _OccsToDelete.Select(r => r.Occurrence).ToList();
      return dynCmdItems.Where(dc => !__occCache.Contains((BaseOccurrence) dc.Item)).ToList();
    }

    /// <summary>
    /// Two items match when they have the same command, the same target ID and equal Data. Data
    /// null on both sides counts as equal, and null on one side does not. CmdDeleteOcc compares
    /// Data as bool, and the three edit commands use Equals. Any other command with non-null Data
    /// never matches.
    /// </summary>
    private bool AreSame(DynamicCommandItem c1, DynamicCommandItem c2) {
      if (c1.Command != c2.Command)
        return false;

      if (((BaseOccurrence)c1.Item).ID != ((BaseOccurrence)c2.Item).ID)
        return false;

      if (c1.Data == null && c2.Data == null)
        return true;

      if (c1.Data != null && c2.Data != null) {
        switch (c1.Command) {
          case DynamicCommands.CmdDeleteOcc:
            return (bool) c1.Data == (bool) c2.Data;
          case DynamicCommands.AddPointToEdit:
          case DynamicCommands.RemovePointFromEdit:
          case DynamicCommands.EditModifiersForFixLength:
            return c1.Data.Equals(c2.Data);
        }
      }
      return false;
    }

    private IEnumerable<Core.Interfaces.IUpdatable> GetUpdatableOccs(IEnumerable<DynamicCommandItem> dcis) {
      return _OccsToDelete.Select(remOcc => remOcc.Occurrence).Concat(dcis.Select(dci => dci.Item)).OfType<Core.Interfaces.IUpdatable>();
    }

    /// <summary>
    /// A special component being deleted is taken out of its bundles through a separate command
    /// only when it has exactly two master bundles and neither bundle is itself in the deletion
    /// list.
    /// </summary>
    protected virtual void SpecialComponentsCheck(List<RemoveOcc> removeOccs) {
      removeOccs.Select(rOcc => rOcc.Occurrence as OccSpecialComponentBase).WhereNotNull().ForEach(specialComponent => {
        var parentBundles = _organizer.GetMasterOccsIs<OccBundle, OccBundle>(specialComponent);
        if (parentBundles.CountIs(2) && removeOccs.All(removeOcc => !parentBundles.Contains(removeOcc.Occurrence)))
          _cmdD3DRemoveSpecialComponentsFormBundle.Add (CmdD3dRemoveSpecialComponentFormBndl.RemoveFromBundle(
              _organizer, specialComponent, specialComponent.Center));
      });
    }

    protected virtual void SpecialComponentsBeforeRedo() {
      foreach (CmdD3dRemoveSpecialComponentFormBndl cmdD3DRemoveSpecialComponentsFormBundle in _cmdD3DRemoveSpecialComponentsFormBundle)
        cmdD3DRemoveSpecialComponentsFormBundle.Redo();
    }

    protected virtual void SpecialComponentsAfterUndo() {
      for (int i = _cmdD3DRemoveSpecialComponentsFormBundle.Count - 1; i >= 0; i--)
        _cmdD3DRemoveSpecialComponentsFormBundle[i].Undo();
    }

    #endregion

    #region Hook-Methods
    /// <summary>
    /// is called after the related dynamic commands were gathered, but before the graphics of the occurrence are detached
    /// </summary>
    protected virtual void BeforeDelete(RemoveOcc rOcc) {
      // Runs before DetachGraphics, while the control point is still fully attached.
      if (rOcc.Occurrence.ObjectIs<OccControlPoint>()) {
        ((OccControlPoint) rOcc.Occurrence).UpdateCachedIRad();
      }
    }
    protected virtual void AfterDelete(RemoveOcc rOcc) { }
    protected virtual void BeforeDeleteUndo(RemoveOcc rOcc) { }
    protected virtual void AfterDeleteUndo(RemoveOcc rOcc) { }
    protected virtual void BeforeDeleteRedo(RemoveOcc rOcc) { }
    protected virtual void AfterDeleteRedo(RemoveOcc rOcc) { }
    /// <summary>
    /// Runs after the relation snapshot is restored. It reloads the tree view for forked cables,
    /// including cables reached through a subpart's top cable. It refreshes control-point radii and
    /// their dimensions, marks every snapshotted master and slave relation valid again, and updates
    /// each affected bundle only once.
    /// </summary>
    protected virtual void AfterUndoRestoreRels(List<RemoveOcc> delOccs, Dictionary<BaseOccurrence, RelSnapshot> relSnapshot) {
      var bundles = new List<OccBundle>();
      foreach (RemoveOcc r in delOccs) {
        OccCableForked cbl;
        if ((cbl = r.Occurrence as OccCableForked) != null ||
            r.Occurrence is IOccCablesSubpart && (cbl = OccCablesSubpart.GetTopCable((IOccCablesSubpart) r.Occurrence) as OccCableForked) != null) {
          cbl.ReloadWiresInTreeView(HandleTreeviewUpdate);
        }

        if (r.Occurrence.ObjectIs<OccControlPath>()) {
          // Gathers the path's parent bundles, plus the path itself when it is a bundle, so that
          // they are updated after the relations are valid again.
          bundles.AddRange(((OccControlPath) r.Occurrence).GetParentIBundles<IOccBundle>().Where(b => b.ObjectIs<OccBundle>()).Cast<OccBundle>());
          if (r.Occurrence.ObjectIs<OccBundle>())
            bundles.Add((OccBundle) r.Occurrence);
        }
        if (r.Occurrence.ObjectIs<OccControlPoint>()) {
          ((OccControlPoint)r.Occurrence).UpdateRadius2(true);
          foreach (var dim in ((OccControlPoint)r.Occurrence).GetAssociatedDimensions()) {
            dim.UpdateDimension();
          }
        }
      }
      foreach (KeyValuePair<BaseOccurrence, RelSnapshot> pair in relSnapshot) {
        foreach (IRelation rel in pair.Value.Masters) {
          rel.IsValid = true;
        }
        foreach (IRelation rel in pair.Value.Slaves) {
          rel.IsValid = true;
        }
      }

      foreach (OccBundle bundle in bundles.Distinct()) {
        CmdD3DRouteBase.UpdateBundle(bundle);
        bundle.UpdateSlaveVectors();
      }
    }

    #endregion
    /// <summary>
    /// When set, CreateSnapshot records only one level of relations per occurrence instead of the
    /// full relation tree.
    /// </summary>
    public bool Create1LevelSnapshot { get; set; }

    /// <summary>
    /// Returns the accumulated dictionary, which the callers store back into _RelSnapshot.
    /// </summary>
    private Dictionary<BaseOccurrence, RelSnapshot> CreateSnapshot(Dictionary<BaseOccurrence, RelSnapshot> snap, BaseOccurrence occ) {
      if (Create1LevelSnapshot) {
         return _organizer.CreateRelationSnaphotOcc1Level(occ, snap, null);
      }
      else {
        return _organizer.CreateRelationSnaphotOcc(occ, snap, null);
      }
    }
    /// <summary>
    /// Toggles the whole relation path: snapshots, dynamic commands, multi-command undo/redo and
    /// CorrectContentData.
    /// </summary>
    public bool CheckRelations {
      get {
        return _checkRelations;
      }
      set {
        _checkRelations = value;
      }
    }

    public static IEnumerable<BaseOccurrence> FilterOccBeforeDelete(FlexBaseOrganizer org, IEnumerable<BaseOccurrence> occs2delete) {
      List<BaseOccurrence> vicariousDelOccs = occs2delete.SelectMany(bo => bo.GetDeletionVicariousOccs()).Distinct().ToList();
      IEnumerable<BaseOccurrence> column2Occs =
          vicariousDelOccs.Where(bo => bo.ObjectIs<OccControlPath>()).SelectMany(p => org.GetSlavedOccsIs<OccControlPoint, BaseOccurrence>(p)).Distinct().
                           Where(cp => !cp.ObjectIs<IOccPin>());
      return vicariousDelOccs.Except(column2Occs);
    }
  }
}
