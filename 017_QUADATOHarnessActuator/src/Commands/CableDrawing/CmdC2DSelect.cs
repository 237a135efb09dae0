/*
 * Selection command for a cable drawing that turns grip drags and object transforms reported by
 * its OpC2DSelect operator into commands. While a drag or transform is running, the
 * Modifying/Transforming handlers block delete and push updates to related objects live. When it
 * finishes, the Modified/Transformed handlers build a CmdPropertyStorage and attach the
 * related-object commands to it. Most of these storages are appended to _multiCommandAll, which is
 * shared with the cable-drawing begin/transforming/end handlers. Cable units are moved together
 * with the occurrences returned by CableDrawingUtilities.CableUnitGetOccsForMovement. Cut and copy
 * are always kept disabled, and undo/redo re-sync the operator's link relations.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Actuator.Operators.CableDrawing;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;

namespace QUADATO.Harness.Actuator.Commands.CableDrawing;

public class CmdC2DSelect : Cmd2DSelect
{
	/// <summary>
	/// Drawing through which every selection-set read, renderable-to-occurrence lookup, snapshot
	/// and related-object invocation in this class goes.
	/// </summary>
	private FlexCableDrawing _cableDrawing;

	/// <summary>
	/// Collects finished modify/transform commands across events. It is created lazily in
	/// Cmd2DBasic_ObjectModified or Cmd2DBasic_ObjectTransformed and passed by ref to
	/// CmdC2DBaseTransform.HandleTransformation, which can therefore reassign it.
	/// </summary>
	private CmdOccMultiCmdHandler _multiCommandAll;

	/// <summary>
	/// The view comes from cableDrawing.CurrentView, so cableDrawing must not be null. Clipboard
	/// actions are null-checked, but the delete, undo, redo and highlight actions are used without
	/// a check.
	/// </summary>
	public CmdC2DSelect(FlexCableDrawing cableDrawing, IPropertyReflectionEditor propEditor)
		: base(cableDrawing.CurrentView, propEditor)
	{
		_cableDrawing = cableDrawing;
		if (acCopy != null)
		{
			acCopy.HelpTopic = "common_commands.htm";
		}
		if (acCut != null)
		{
			acCut.HelpTopic = "common_commands.htm";
		}
		if (acPaste != null)
		{
			acPaste.HelpTopic = "common_commands.htm";
		}
		actDelete.HelpTopic = "common_commands.htm";
		actUndo.HelpTopic = "common_commands.htm";
		actRedo.HelpTopic = "common_commands.htm";
		_ActHighlight.HelpTopic = "nlb_object_control_commands.htm";
	}

	/// <summary>
	/// AttachEvents and the handlers cast _OpWorker to OpC2DSelect, so this factory must keep
	/// returning that type.
	/// </summary>
	protected override Op2DSelect GetOperator()
	{
		return new OpC2DSelect(_cableDrawing, _propeditor);
	}

	/// <summary>
	/// Left empty, so no clipboard wiring happens here; cut and copy are forced off in
	/// TestDeleteCutCopy.
	/// </summary>
	protected override void SetUpClipboardActions()
	{
	}

	/// <summary>
	/// Nothing is subscribed or removed when no operator exists, but the base attach still runs in
	/// every case. The detach branch removes the same handlers; a freshly created delegate for the
	/// same target and method compares equal, so the removal matches the subscription.
	/// </summary>
	protected override void AttachEvents(bool on)
	{
		if (_OpWorker != null)
		{
			if (on)
			{
				if (_invoker != null)
				{
					_invoker.AfterCmdUndo += Invoker_AfterCmdUndo;
					_invoker.AfterCmdRedo += Invoker_AfterCmdRedo;
				}
				((OpC2DSelect)_OpWorker).ObjectTransform += new Op2DTransformObjectEventHandler(CmdN2DBasic_ObjectTransform);
				((OpC2DSelect)_OpWorker).ObjectModify += new Op2DModifyObjectEventHandler(CmdN2DBasic_ObjectModify);
				((OpC2DSelect)_OpWorker).ObjectSelectionChanged += CmdN2DSelect_ObjectSelectionChanged;
				((OpC2DSelect)_OpWorker).ObjectTransformingCableDrawing += CmdC2DSelect_ObjectTransformingCableDrawing;
				((OpC2DSelect)_OpWorker).ObjectEndTransformCableDrawing += CmdC2DSelect_ObjectEndTransformCableDrawing;
				((OpC2DSelect)_OpWorker).ObjectBeginTransformCableDrawing += CmdC2DSelect_ObjectBeginTransformCableDrawing;
				((OpC2DSelect)_OpWorker).ObjectModifyingCableDrawing += CmdC2DSelect_ObjectModifyingCableDrawing;
				((OpC2DSelect)_OpWorker).ObjectEndModifyingCableDrawing += CmdC2DSelect_ObjectEndModifyingCableDrawing;
				((OpC2DSelect)_OpWorker).ObjectBeginModifyingCableDrawing += CmdC2DSelect_ObjectBeginModifyingCableDrawing;
			}
			else
			{
				if (_invoker != null)
				{
					_invoker.AfterCmdUndo -= Invoker_AfterCmdUndo;
					_invoker.AfterCmdRedo -= Invoker_AfterCmdRedo;
				}
				((Op2DSelect)_OpWorker).ObjectModify -= new Op2DModifyObjectEventHandler(CmdN2DBasic_ObjectModify);
				((Op2DSelect)_OpWorker).ObjectTransform -= new Op2DTransformObjectEventHandler(CmdN2DBasic_ObjectTransform);
				((OpC2DSelect)_OpWorker).ObjectSelectionChanged -= CmdN2DSelect_ObjectSelectionChanged;
				((OpC2DSelect)_OpWorker).ObjectTransformingCableDrawing -= CmdC2DSelect_ObjectTransformingCableDrawing;
				((OpC2DSelect)_OpWorker).ObjectEndTransformCableDrawing -= CmdC2DSelect_ObjectEndTransformCableDrawing;
				((OpC2DSelect)_OpWorker).ObjectBeginTransformCableDrawing -= CmdC2DSelect_ObjectBeginTransformCableDrawing;
				((OpC2DSelect)_OpWorker).ObjectModifyingCableDrawing -= CmdC2DSelect_ObjectModifyingCableDrawing;
				((OpC2DSelect)_OpWorker).ObjectEndModifyingCableDrawing -= CmdC2DSelect_ObjectEndModifyingCableDrawing;
				((OpC2DSelect)_OpWorker).ObjectBeginModifyingCableDrawing -= CmdC2DSelect_ObjectBeginModifyingCableDrawing;
			}
		}
		base.AttachEvents(on);
	}

	/// <summary>
	/// Does nothing on an empty selection; otherwise the whole selection is deleted as one command
	/// through the invoker, so it can be undone.
	/// </summary>
	protected override void actDelete_Execute(object sender, EventArgs e)
	{
		if (_cableDrawing.SelectSet.Count > 0)
		{
			_invoker.ExecuteCommand(new CmdC2DDeleteOcc(_cableDrawing, _graphicsControl, _cableDrawing.SelectSet, true));
		}
	}

	/// <summary>
	/// Whenever a selection set exists, the passed flag is overwritten by "selection not empty".
	/// Delete stays enabled only if no selected item has Delete in DisabledActions and no drag has
	/// blocked delete; the loop stops at the first failure. For example, if two items are selected
	/// and the second disables Delete, the result is false. If SelectSet is null, the result is
	/// simply the passed flag.
	/// </summary>
	protected override void TestDeleteCutCopy(bool en)
	{
		bool deleteEnabled = true;
		if (_cableDrawing.SelectSet != null)
		{
			en = _cableDrawing.SelectSet.Count > 0;
			foreach (BaseOccurrence item in _cableDrawing.SelectSet)
			{
				bool itemDeletable = (item.DisabledActions & OccurrenceActionType.Delete) == 0;
				deleteEnabled &= itemDeletable && !_blockDelete;
				if (!deleteEnabled)
				{
					break;
				}
			}
		}
		deleteEnabled &= en;
		// Enabled is only assigned when it changes, which avoids redundant updates on every
		// selection change.
		if (actDelete.Enabled != deleteEnabled)
		{
			actDelete.Enabled = deleteEnabled;
		}
		// Cut and copy are switched off unconditionally, whatever the selection.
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

	/// <summary>
	/// The Begin/Modifying/End and Begin/Transforming/End event pairs share one routine and differ
	/// only in the TransformStatus passed.
	/// </summary>
	private void CmdC2DSelect_ObjectBeginModifyingCableDrawing(object sender, Dictionary<string, ChangedItem> e)
	{
		CmdC2DBaseTransform.HandleTransformation(_invoker, ref _multiCommandAll, _cableDrawing, sender, e, TransformStatus.Begin);
	}

	private void CmdC2DSelect_ObjectModifyingCableDrawing(object sender, Dictionary<string, ChangedItem> e)
	{
		CmdC2DBaseTransform.HandleTransformation(_invoker, ref _multiCommandAll, _cableDrawing, sender, e, TransformStatus.Transforming);
	}

	private void CmdC2DSelect_ObjectEndModifyingCableDrawing(object sender, Dictionary<string, ChangedItem> e)
	{
		CmdC2DBaseTransform.HandleTransformation(_invoker, ref _multiCommandAll, _cableDrawing, sender, e, TransformStatus.End);
	}

	private void CmdC2DSelect_ObjectBeginTransformCableDrawing(object sender, Dictionary<string, ChangedItem> e)
	{
		CmdC2DBaseTransform.HandleTransformation(_invoker, ref _multiCommandAll, _cableDrawing, sender, e, TransformStatus.Begin);
	}

	private void CmdC2DSelect_ObjectTransformingCableDrawing(object sender, Dictionary<string, ChangedItem> e)
	{
		CmdC2DBaseTransform.HandleTransformation(_invoker, ref _multiCommandAll, _cableDrawing, sender, e, TransformStatus.Transforming);
	}

	private void CmdC2DSelect_ObjectEndTransformCableDrawing(object sender, Dictionary<string, ChangedItem> e)
	{
		CmdC2DBaseTransform.HandleTransformation(_invoker, ref _multiCommandAll, _cableDrawing, sender, e, TransformStatus.End);
	}

	/// <summary>
	/// Passes true, but the selection count replaces that value whenever a selection set exists.
	/// </summary>
	protected void CmdN2DSelect_ObjectSelectionChanged(object sender, System.EventArgs e)
	{
		TestDeleteCutCopy(true);
	}

	/// <summary>
	/// Only acts when the grip's renderable maps to a drawing graphical occurrence; it builds a
	/// modify snapshot from that occurrence's signal data.
	/// </summary>
	protected void CmdN2DBasic_ObjectModify(object sender, EventArgs<R2DGripPoint> e)
	{
		Log.WriteVerbose("CmdObjModify: " + ToString());
		if (e.Object != null && e.Object.Renderable != null && _cableDrawing.GetOccurrenceByRndr(e.Object.Renderable) is IDrawingGraphicalOccurrence drawingGraphicalOccurrence)
		{
			_cableDrawing.ForceInternalSnapshotBuilding(drawingGraphicalOccurrence, drawingGraphicalOccurrence.ID, RelationAction.Modify, drawingGraphicalOccurrence.GetModifySignalData(true, null));
		}
	}

	/// <summary>
	/// Runs on each drag step. Delete stays blocked until Cmd2DBasic_ObjectModified releases it,
	/// even when no occurrence is found.
	/// </summary>
	protected override void CmdN2DBasic_ObjectModifying(object sender, EventArgs<R2DGripPoint> e)
	{
		if (e.Object != null && e.Object.Renderable != null)
		{
			BlockDelete(true);
			IDrawingGraphicalOccurrence drawingGraphicalOccurrence = _cableDrawing.GetOccurrenceByRndr(e.Object.Renderable) as IDrawingGraphicalOccurrence;
			if (drawingGraphicalOccurrence != null)
			{
				if (drawingGraphicalOccurrence is OccCCableUnit occCCableUnit)
				{
					// The step vector between the last and new operator points is added to the
					// translation of every occurrence that moves with the cable unit.
					Vector3 vector = new Vector3(_OpWorker.LastPoint, _OpWorker.NewPoint);
					List<ChangedItem> list = new List<ChangedItem>();
					foreach (IDrawingGraphicalOccurrence item in CableDrawingUtilities.CableUnitGetOccsForMovement(occCCableUnit, false, false))
					{
						Vector3 val = item.Translation + vector;
						ChangedItem changedItem = new ChangedItem(item, "Translation", _OpWorker.LastPoint.ToVector3(), val, false);
						list.Add(changedItem);
					}
					CmdOccMultiCmdHandler cmdOccMultiCmdHandler = new CmdOccMultiCmdHandler(_cableDrawing, false, false, false);
					cmdOccMultiCmdHandler.CreateCommandsFromRelActionItem(new List<DynamicCommandItem>
					{
						new DynamicCommandItem(this, DynamicCommands.CmdPropertyStorage, list)
					});
					// Executed directly and disposed rather than passed to _invoker, so these
					// per-step moves are not registered through the invoker.
					cmdOccMultiCmdHandler.Execute();
					cmdOccMultiCmdHandler.Dispose();
				}
				else
				{
					// Other occurrences pass the step vector as signal data so that related
					// objects follow the grip live.
					Vector3 signalData = new Vector3(_OpWorker.LastPoint, _OpWorker.NewPoint);
					CmdOccMultiCmdHandler relatedHandler = new CmdOccMultiCmdHandler(_cableDrawing, false, false, false);
					relatedHandler.CreateCommandsFromRelActionItem(_cableDrawing.InvokeRelatedObjectsOcc(drawingGraphicalOccurrence, drawingGraphicalOccurrence.ID, RelationAction.Modify, drawingGraphicalOccurrence.GetModifySignalData(false, signalData), false));
					relatedHandler.Execute();
					relatedHandler.Dispose();
				}
			}
			((OpC2DSelect)_OpWorker).RefreshLinkRelations();
		}
	}

	/// <summary>
	/// Runs once when a grip drag ends. If the grip maps to no drawing graphical occurrence, the
	/// base handling is used instead.
	/// </summary>
	protected override void Cmd2DBasic_ObjectModified(object sender, OpChangeItemGripEventArgs e)
	{
		Log.WriteVerbose("CmdObjModified: " + ToString());
		CmdPropertyStorage cmdPropertyStorage = null;
		if (e.Grip != null && e.Grip.Renderable != null && _cableDrawing.GetOccurrenceByRndr(e.Grip.Renderable) is IDrawingGraphicalOccurrence drawingGraphicalOccurrence)
		{
			if (drawingGraphicalOccurrence is OccCCableUnit occCCableUnit)
			{
				// Measured from FirstPoint rather than LastPoint, so it spans the whole drag. The
				// old value is rebuilt as the current translation minus that span.
				Vector3 signalData = new Vector3(_OpWorker.FirstPoint, _OpWorker.NewPoint);
				List<ChangedItem> list = new List<ChangedItem>();
				Vector3 val = occCCableUnit.Translation - signalData;
				ChangedItem item = new ChangedItem(drawingGraphicalOccurrence, "Translation", val, occCCableUnit.Translation, true);
				list.Add(item);
				CmdOccMultiCmdHandler cmdOccMultiCmdHandler = new CmdOccMultiCmdHandler(_cableDrawing, false, false, false)
				{
					AllowRender = true
				};
				cmdOccMultiCmdHandler.CreateCommandsFromRelActionItem(new List<DynamicCommandItem>
				{
					new DynamicCommandItem(this, DynamicCommands.CmdPropertyStorage, list)
				});
				// Unlike the other paths, the cable unit move goes straight to _invoker and
				// returns early without touching _multiCommandAll.
				_invoker.ExecuteCommand(cmdOccMultiCmdHandler);
				BlockDelete(false);
				return;
			}
			if (drawingGraphicalOccurrence is IClippableObject clippableObject)
			{
				// A negative index means the dragged grip is not a clippable end, and the ordinary
				// property storage is used instead.
				int gripIndex = clippableObject.ClippableGripIndex(e.Grip.Options);
				if (gripIndex >= 0)
				{
					int index = -1;
					IDrawingGraphicalOccurrence clipTarget = null;
					// With no clip link, the clip command receives a null target and index -1.
					if (e.Clip != null && e.Clip.RndrLink != null)
					{
						clipTarget = _cableDrawing.GetOccurrenceByRndr(e.Clip.RndrLink) as IDrawingGraphicalOccurrence;
						index = e.Clip.Index;
					}
					cmdPropertyStorage = new CmdN2DClipOccurrence(_cableDrawing, clipTarget, clippableObject, index, gripIndex);
					cmdPropertyStorage.UndoName = "Modification_Mouse+Clipping";
				}
			}
			if (cmdPropertyStorage == null)
			{
				cmdPropertyStorage = new CmdPropertyStorage(_graphicsControl);
				cmdPropertyStorage.UndoName = "Modification_Mouse";
			}
			// Produces a description such as "Name(Property): " repeated for each changed object;
			// every ParentObject is cast to BaseTransform2DLayerRenderable.
			string text = "";
			foreach (ChangedItem current in e.ChangedObjects)
			{
				text = text + ((BaseTransform2DLayerRenderable)current.ParentObject).Name + "(" + current.PropertyName + "): ";
			}
			cmdPropertyStorage.UndoDescription = text;
			cmdPropertyStorage.AddChangedItems(e.ChangedObjects);
			// Here the related commands are requested with the final flag true, while the live
			// drag steps pass false.
			List<DynamicCommandItem> relatedCommands = _cableDrawing.InvokeRelatedObjectsOcc(drawingGraphicalOccurrence, drawingGraphicalOccurrence.ID, RelationAction.Modify, drawingGraphicalOccurrence.GetModifySignalData(false, null), true);
			CmdOccMultiCmdHandler relatedHandler = new CmdOccMultiCmdHandler(_cableDrawing, false, false, false);
			relatedHandler.CreateCommandsFromRelActionItem(relatedCommands);
			cmdPropertyStorage.SetMultiCommand(relatedHandler);
			if (_multiCommandAll == null)
			{
				_multiCommandAll = new CmdOccMultiCmdHandler(_cableDrawing, false, false, false);
				_multiCommandAll.SelectLastPanelOnFinish = false;
			}
			// The storage is queued in _multiCommandAll rather than executed here.
			_multiCommandAll.AddCommand(cmdPropertyStorage, true);
			BlockDelete(false);
			return;
		}
		base.Cmd2DBasic_ObjectModified(sender, e);
	}

	/// <summary>
	/// Builds a Transform snapshot for each occurrence the operator reports as selected.
	/// </summary>
	protected void CmdN2DBasic_ObjectTransform(object sender, System.EventArgs e)
	{
		Log.WriteVerbose("CmdNObjTransform: " + ToString());
		foreach (IDrawingOccurrence selCableDrawingOcc in ((OpC2DSelect)_OpWorker).SelCableDrawingOccs)
		{
			_cableDrawing.ForceInternalSnapshotBuilding(selCableDrawingOcc, selCableDrawingOcc.ID, RelationAction.Transform, null);
		}
	}

	/// <summary>
	/// Live transform step: delete is blocked, and related objects are invoked with the final flag
	/// false; their returned command items are discarded.
	/// </summary>
	protected override void Cmd2DBasic_ObjectTransforming(object sender, EventArgs<List<BaseTransform2DVHSyncRenderable>> e)
	{
		BlockDelete(true);
		foreach (IDrawingOccurrence selCableDrawingOcc in ((OpC2DSelect)_OpWorker).SelCableDrawingOccs)
		{
			_cableDrawing.InvokeRelatedObjectsOcc(selCableDrawingOcc, selCableDrawingOcc.ID, RelationAction.Transform, null, false);
		}
		((OpC2DSelect)_OpWorker).RefreshLinkRelations();
	}

	/// <summary>
	/// At the end of a transform, the related commands for all selected occurrences are gathered
	/// into one handler and attached to a single storage built from the changed objects. That
	/// storage is queued in _multiCommandAll, and delete is released.
	/// </summary>
	protected override void Cmd2DBasic_ObjectTransformed(object sender, OpChangeItemEventArgs e)
	{
		Log.WriteVerbose("CmdNObjTransformed: " + ToString());
		CmdPropertyStorage completeCmdPropStorage = GetCompleteCmdPropStorage(e.ChangedObjects);
		List<DynamicCommandItem> list = new List<DynamicCommandItem>();
		foreach (IDrawingOccurrence selCableDrawingOcc in ((OpC2DSelect)_OpWorker).SelCableDrawingOccs)
		{
			list.AddRange(_cableDrawing.InvokeRelatedObjectsOcc(selCableDrawingOcc, selCableDrawingOcc.ID, RelationAction.Transform, null, true));
		}
		CmdOccMultiCmdHandler cmdOccMultiCmdHandler = new CmdOccMultiCmdHandler(_cableDrawing, false, false, false);
		cmdOccMultiCmdHandler.CreateCommandsFromRelActionItem(list);
		completeCmdPropStorage.SetMultiCommand(cmdOccMultiCmdHandler);
		if (_multiCommandAll == null)
		{
			_multiCommandAll = new CmdOccMultiCmdHandler(_cableDrawing, false, false, false);
			_multiCommandAll.SelectLastPanelOnFinish = false;
		}
		_multiCommandAll.AddCommand(completeCmdPropStorage, true);
		BlockDelete(false);
	}

	/// <summary>
	/// Re-syncs the operator's link relations after the invoker restores state; the redo handler
	/// below does the same.
	/// </summary>
	private void Invoker_AfterCmdUndo(object sender, CommandStatusChanges e)
	{
		((OpC2DSelect)_OpWorker).RefreshLinkRelations();
	}

	private void Invoker_AfterCmdRedo(object sender, CommandStatusChanges e)
	{
		((OpC2DSelect)_OpWorker).RefreshLinkRelations();
	}
}
