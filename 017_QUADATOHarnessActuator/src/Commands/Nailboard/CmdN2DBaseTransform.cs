/*
 * Provides the shared base for nailboard 2D transform commands, which are translate, rotate and
 * scale. Subclasses supply the relation action and the occurrence filter. While a drag is in
 * progress, each transforming event blocks Delete and pushes updates to related objects without
 * snapshots. The final transformed event repeats that push with the changed items and snapshots,
 * then lifts the block. Each object-transform event forces an internal snapshot for every selected
 * occurrence. Delete goes through a nailboard delete command, no clipboard actions are set up, and
 * Cut and Copy are switched off on every selection test.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Primitives.ActuatorControls.Transform2D;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Common.LrsSystem;

using CommandData = System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, object>>;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
  public abstract class CmdN2DBaseTransform : Cmd2DBaseTransform
  {
    protected FlexNailboard _nailboard;
    /// <summary>
    /// Passed to the nailboard for both forced snapshots and related-object invocation, so it
    /// decides which relation rules react to the move; the subclasses return Translation, Rotation
    /// or Scale.
    /// </summary>
    protected abstract RelationAction RelAction { get; }
    /// <summary>
    /// Subclasses hand this to their operator as the filter for which occurrences may take part in
    /// the transform.
    /// </summary>
    protected abstract bool ValidateOcc(BaseOccurrence occ);
    public CmdN2DBaseTransform(FlexNailboard nailboard, IPropertyReflectionEditor propertyEditor)
      : base(nailboard.CurrentView, propertyEditor)
    {
      _nailboard = nailboard;
    }

    #region Overriders

    protected override void actDelete_Execute(object sender, EventArgs e)
    {
      // The select set holds renderables, so they are mapped back to occurrences before the delete
      // command is built.
      if (_graphicsControl.SelectSet.Count > 0)
      {
        CmdN2DDeleteOcc cmdD = new CmdN2DDeleteOcc(_nailboard, _graphicsControl, _nailboard.GetOccurrencesByRndrs(_graphicsControl.SelectSet), true);
        _invoker.ExecuteCommand(cmdD);
      }
    }
    protected override void SetUpClipboardActions()
    {
    }
    protected override void Cmd2DBaseTransform_ObjectTransform(object sender, EventArgs e)
    {
      Log.WriteVerbose("CmdNObjTransform: " + this.ToString());
      // Snapshot data is built with the first argument true here, while InvokeRelatedAndExecute
      // passes false for the same call.
      foreach (OccBaseNailboard oBase in ((IOpD2DTransform)_OpWorker).SelectedDrawingOccurrences)
      {
        _nailboard.ForceInternalSnapshotBuilding(oBase, oBase.ID, RelAction, oBase.GetModifySignalData(true, null));
      }
    }
    protected override void Cmd2DBaseTransform_ObjectTransforming(object sender, EventArgs<List<BaseTransform2DVHSyncRenderable>> e)
    {
      // Delete stays blocked from the first transforming event until
      // Cmd2DTransform_ObjectTransformed clears it, so the selection cannot be deleted mid-drag.
      BlockDelete(true);
      InvokeRelatedAndExecute(((IOpD2DTransform)_OpWorker).SelectedDrawingOccurrences, null, false);
    }
    protected override void Cmd2DTransform_ObjectTransformed(object sender, OpChangeItemEventArgs e)
    {
      Log.WriteVerbose("CmdNObjTransformed: " + this.ToString());
      InvokeRelatedAndExecute(((IOpD2DTransform)_OpWorker).SelectedDrawingOccurrences, e.ChangedObjects, true);
      BlockDelete(false);
    }
    #endregion
    /// <summary>
    /// Collects the dynamic commands that every invoker's relations produce into one multi-command.
    /// With changed items, the multi-command is wrapped in a property-storage command run through
    /// the invoker. Without them it is executed and disposed right away.
    /// </summary>
    private void InvokeRelatedAndExecute(IEnumerable<IDrawingOccurrence> invokers,
      List<ChangedItem> changedObjs, bool useSnapshot)
    {
      // During dragging changedObjs is null, so no property storage is built and the related
      // updates run immediately.
      CmdPropertyStorage cmdPropStor = changedObjs != null ? GetCompleteCmdPropStorage(changedObjs) : null;
      List<DynamicCommandItem> dynCmds = new List<DynamicCommandItem>();
      foreach (OccBaseNailboard idraw in invokers)
      {
        dynCmds.AddRange(
          _nailboard.InvokeRelatedObjectsOcc(idraw, idraw.ID, RelAction,
                                  idraw.GetModifySignalData(false, null),
                                  useSnapshot));
      }
      CmdOccMultiCmdHandler multiCmd = new CmdOccMultiCmdHandler(_nailboard, false, false, false);
      multiCmd.CreateCommandsFromRelActionItem(dynCmds);
      if (cmdPropStor != null)
      {
        // The storage command now owns the multi-command, so it is not disposed here, unlike the
        // else branch.
        cmdPropStor.SetMultiCommand(multiCmd);
        cmdPropStor.HandleCommandPannels = false;
        _invoker.ExecuteCommand(cmdPropStor);
      }
      else
      {
        multiCmd.Execute();
        multiCmd.Dispose();
      }
    }
    /// <summary>
    /// Despite its name, blockDelete ends up true when Delete should be enabled. It needs a
    /// non-empty selection, no occurrence with the Delete flag in DisabledActions, and no active
    /// drag block. For example, two selected items where one forbids Delete give false. When
    /// SelectSet is null, the caller's en value decides alone.
    /// </summary>
    protected override void TestDeleteCutCopy(bool en)
    {
      bool blockDelete = true;
      if (_nailboard.SelectSet != null)
      {
        en = _nailboard.SelectSet.Count > 0;
        foreach (BaseOccurrence occ in _nailboard.SelectSet)
        {
          bool itemDeletable = (occ.DisabledActions & OccurrenceActionType.Delete) == 0;
          // _blockDelete being true makes the result false on the first item, and the loop stops
          // at the first failing item.
          blockDelete &= itemDeletable && !_blockDelete;
          if (!blockDelete)
          {
            break;
          }
        }
      }
      blockDelete &= en;
      // Enabled is only written on a change, to avoid needless updates of the bound action.
      if (actDelete.Enabled != blockDelete)
      {
        actDelete.Enabled = blockDelete;
      }
      // Cut and Copy are forced off regardless of selection.
      en = false;
      if (acCut != null && acCut.Enabled != en)
      {
        acCut.Enabled = en;
      }
      if (acCopy != null && acCopy.Enabled != en)
      {
        acCopy.Enabled = en;
      }
    }
  }
}
