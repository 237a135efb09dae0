/*
 * Base for cable-drawing transform commands: it listens to the operator's begin, transforming and
 * end events and turns the relations of each moved object into dynamic follow-up commands.
 * HandleTransformation groups the changed items by renderable and asks the drawing for related
 * commands. It drops commands aimed at objects that are themselves moving, then deduplicates and
 * sorts the rest. During a drag these commands run at once; at the end they are wrapped into
 * _multiCommandAll and passed to the invoker. Subclasses supply RelAction and ValidateOcc, and the
 * inherited transform callbacks follow the same pattern through InvokeRelatedAndExecute.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.Relations;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Actuator.Operators.CableDrawing;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Commands.CableDrawing
{
	public abstract class  CmdC2DBaseTransform : Cmd2DBaseTransform
	{
		protected FlexCableDrawing _cableDrawing;
		/// <summary>
		/// Collects the end-of-transform commands. It is created lazily and passed by ref to
		/// HandleTransformation, which executes it on End and then clears this field.
		/// </summary>
		CmdOccMultiCmdHandler _multiCommandAll;

		/// <summary>
		/// Used by the inherited transform callbacks for snapshots and related-object invocation;
		/// HandleTransformation always uses Translation instead.
		/// </summary>
		protected abstract RelationAction RelAction { get; }

		protected abstract bool ValidateOcc(BaseOccurrence occ);

		/// <summary>
		/// ts selects the phase. multiCommandAll is by ref so the End phase can create the caller's
		/// aggregate and reset it to null. If invoker is null, End builds the aggregate but does
		/// not execute it.
		/// </summary>
		public static void HandleTransformation(CommandInvoker invoker, ref CmdOccMultiCmdHandler multiCommandAll, FlexBaseOrganizer organizer, object sender, Dictionary<string, ChangedItem> e, TransformStatus ts)
		{
			new CmdPropertyChange(organizer.CurrentView, false, false); //To be able to abort while interacting with the dynamic dialog

			CmdOccMultiCmdHandler multiCommand = new CmdOccMultiCmdHandler(organizer, false, false, false);
			// Example: items k1 and k2 on renderable R1 and k3 on R2 give {R1:[k1,k2], R2:[k3]},
			// so related objects are invoked once per renderable with all of its changes.
			Dictionary<IRenderable,List<ChangedItem>> changedrenderablesDict = new Dictionary<IRenderable,List<ChangedItem>>();
			multiCommand.SelectLastPanelOnFinish = false;
			foreach (var ch in e.Values)
			{
				if (!changedrenderablesDict.ContainsKey(ch.ParentObject as IRenderable))
				{
					changedrenderablesDict[ch.ParentObject as IRenderable] = new List<ChangedItem>();
				}
				changedrenderablesDict[ch.ParentObject as IRenderable].Add(ch);
			}
			List<DynamicCommandItem> dcList = new List<DynamicCommandItem>();
			foreach (IRenderable rendEd in changedrenderablesDict.Keys)
			{
				BaseGraphOcc ds = organizer.GetOccurrenceByRndr(rendEd) as BaseGraphOcc;
				// Decoration sets contribute neither related commands nor snapshots.
				if (ds is OccNDecorationSet) continue;
				// End invokes related objects with the snapshot flag true, Transforming with
				// false, and Begin only builds the snapshot.
				if (ts == TransformStatus.End)
				{
					var filteredDynam = FilterDynamicCmdList(organizer, organizer.InvokeRelatedObjectsOcc(ds, ds.ID, RelationAction.Translation, changedrenderablesDict[rendEd], true), changedrenderablesDict.Keys);
					dcList.AddRange(filteredDynam);
				}
				else if (ts == TransformStatus.Transforming)
				{
					var filteredDynam = FilterDynamicCmdList(organizer, organizer.InvokeRelatedObjectsOcc(ds, ds.ID, RelationAction.Translation, changedrenderablesDict[rendEd], false), changedrenderablesDict.Keys);
					dcList.AddRange(filteredDynam);
				}
				else if (ts == TransformStatus.Begin)
				{
					organizer.ForceInternalSnapshotBuilding(ds, ds.ID, RelationAction.Translation, changedrenderablesDict[rendEd]);
				}
			}
			// In the Begin phase no branch adds to dcList, so the created command set is empty.
			multiCommand.CreateCommandsFromRelActionItem(FilterFinalCommandList(dcList));
			if (ts == TransformStatus.Begin) return;   //This branch must not be used at least for this type of command
			if (ts == TransformStatus.End)
			{
				if (multiCommandAll == null)
				{
					multiCommandAll = new CmdOccMultiCmdHandler(organizer, true, false, false);
				}
				multiCommandAll.SelectLastPanelOnFinish = false;
				multiCommandAll.HandleCommandPannels = false;

				multiCommand.AllowRender = true;
				multiCommandAll.AddCommand(multiCommand, true);

				if(invoker != null)
				   invoker.ExecuteCommand(multiCommandAll);
				// Because the parameter is by ref, this clears the caller's field, so the next
				// transform starts a fresh aggregate.
				multiCommandAll = null;
			}
			else if (ts == TransformStatus.Transforming)
			{
				// Drag previews run immediately and are disposed, so they never reach the
				// invoker's history.
				multiCommand.Execute();
				multiCommand.Dispose();
				multiCommand = null;
			}
		}

		/// <summary>
		/// Keeps the first item for each pair of equal Command and Item, then sorts stably by
		/// Command. Example: [(B,x),(A,y),(B,x)] becomes [(A,y),(B,x)]. The duplicate check is
		/// quadratic in the list length.
		/// </summary>
		public static IEnumerable<DynamicCommandItem> FilterFinalCommandList(IEnumerable<DynamicCommandItem> dynCmds)
		{
			List<DynamicCommandItem> resultIEnum = new List<DynamicCommandItem>();
			foreach (DynamicCommandItem dc in dynCmds)
			{
				if (!resultIEnum.Any((DynamicCommandItem c) => { return (c.Command == dc.Command) && (c.Item == dc.Item); }))
				{
					resultIEnum.Add(dc);
				}
			}
			return resultIEnum.OrderBy((DynamicCommandItem cmd) => { return cmd.Command; });
		}


		//Filtre dans la liste des invoké pour ne pas réctialiser la relation
		public static IEnumerable<DynamicCommandItem> FilterDynamicCmdList(FlexBaseOrganizer organizer, List<DynamicCommandItem> dcL, IEnumerable<IRenderable> rendList)
		{
			// An item whose Item is not a BaseOccurrence is kept, because IsInselectedList returns
			// false for null.
			return dcL.Where((DynamicCommandItem dc) =>
			{
				return !IsInselectedList(organizer, rendList, dc.Item as BaseOccurrence);
			});
		}

		/// <summary>
		/// Maps each renderable back to its occurrence and compares it with ==. This is a linear
		/// scan for every command item.
		/// </summary>
		private static bool IsInselectedList(FlexBaseOrganizer organizer, IEnumerable<IRenderable> rendList, BaseOccurrence occ)
		{
			if (occ == null) return false;
			foreach (var rend in rendList)
			{
				if (organizer.GetOccurrenceByRndr(rend) == occ) return true;
			}
			return false;
		}


		public CmdC2DBaseTransform(FlexCableDrawing cableDrawing, IPropertyReflectionEditor propertyEditor)
			: base(cableDrawing.CurrentView, propertyEditor)
		{
			_cableDrawing = cableDrawing;
		}

		/// <summary>
		/// Does nothing on an empty selection. Otherwise the selected renderables are mapped to
		/// occurrences and deleted through one invoked command.
		/// </summary>
		protected override void actDelete_Execute(object sender, EventArgs e)
		{
			if (_graphicsControl.SelectSet.Count > 0)
			{
				_invoker.ExecuteCommand(
					new CmdC2DDeleteOcc(_cableDrawing, _graphicsControl,
						_cableDrawing.GetOccurrencesByRndrs(_graphicsControl.SelectSet),
						true));
			}
		}

		/// <summary>
		/// Registers no clipboard actions; TestDeleteCutCopy tolerates acCut and acCopy being null.
		/// </summary>
		protected override void SetUpClipboardActions()
		{
		}
		/// <summary>
		/// The cable-drawing events are wired only when the operator implements IOpC2DTransform.
		/// Removal with a new delegate works because delegates compare by target and method.
		/// </summary>
		protected override void AttachEvents(bool on)
		{
			if (_OpWorker != null)
			{
				if (on)
				{
					if (_OpWorker is IOpC2DTransform)
					{
						(_OpWorker as IOpC2DTransform).ObjectTransformingCableDrawing += new Op2DTransformObjectEventHandlerCableDrawing(CmdC2DSelect_ObjectTransformingCableDrawing);
						(_OpWorker as IOpC2DTransform).ObjectEndTransformCableDrawing += new Op2DTransformObjectEventHandlerCableDrawing(CmdC2DSelect_ObjectEndTransformCableDrawing);
						(_OpWorker as IOpC2DTransform).ObjectBeginTransformCableDrawing += new Op2DTransformObjectEventHandlerCableDrawing(CmdC2DSelect_ObjectBeginTransformCableDrawing);
					}
				}
				else
				{
					if (_OpWorker is IOpC2DTransform)
					{
						(_OpWorker as IOpC2DTransform).ObjectTransformingCableDrawing -= new Op2DTransformObjectEventHandlerCableDrawing(CmdC2DSelect_ObjectTransformingCableDrawing);
						(_OpWorker as IOpC2DTransform).ObjectEndTransformCableDrawing -= new Op2DTransformObjectEventHandlerCableDrawing(CmdC2DSelect_ObjectEndTransformCableDrawing);
						(_OpWorker as IOpC2DTransform).ObjectBeginTransformCableDrawing -= new Op2DTransformObjectEventHandlerCableDrawing(CmdC2DSelect_ObjectBeginTransformCableDrawing);
					}
				}
			}
			base.AttachEvents(on);
		}

		protected override void TestDeleteCutCopy(bool en)
		{
			bool deleteEnabled = true;

			if (_cableDrawing.SelectSet != null)
			{
				// When a selection set exists, the incoming en is replaced by whether it is
				// non-empty. Otherwise the caller's value is kept.
				en = _cableDrawing.SelectSet.Count > 0;
				foreach (var occ in _cableDrawing.SelectSet)
				{
					bool bnd = (occ.DisabledActions & OccurrenceActionType.Delete) == 0;

					// Delete stays enabled only if no selected occurrence has the Delete flag in
					// DisabledActions and deletion is not blocked. The loop stops at the first
					// failure.
					deleteEnabled = deleteEnabled && bnd && !_blockDelete;
					if (!deleteEnabled) break;
				}
			}

			// Example: an empty selection leaves deleteEnabled true but en false, so Delete ends
			// up disabled.
			deleteEnabled &= en;
			if (this.actDelete.Enabled != deleteEnabled)
			{
				this.actDelete.Enabled = deleteEnabled;
			}

			// Cut and copy are always disabled for cable drawings. Each action is assigned only
			// when its state differs.
			en = false;
			if (this.acCut != null && this.acCut.Enabled != en)
			{
				this.acCut.Enabled = en;
			}

			if (this.acCopy != null && this.acCopy.Enabled != en)
			{
				this.acCopy.Enabled = en;
			}
		}

		/// <summary>
		/// The three handlers differ only in the phase they pass. They share _multiCommandAll by
		/// ref.
		/// </summary>
		private void CmdC2DSelect_ObjectTransformingCableDrawing(object sender, Dictionary<string, ChangedItem> e)
		{
			HandleTransformation(_invoker, ref _multiCommandAll, _cableDrawing, sender, e, TransformStatus.Transforming);
		}

		private void CmdC2DSelect_ObjectBeginTransformCableDrawing(object sender, Dictionary<string, ChangedItem> e)
		{
			HandleTransformation(_invoker, ref _multiCommandAll, _cableDrawing, sender, e, TransformStatus.Begin);
		}

		private void CmdC2DSelect_ObjectEndTransformCableDrawing(object sender, Dictionary<string, ChangedItem> e)
		{
			HandleTransformation(_invoker, ref _multiCommandAll, _cableDrawing, sender, e, TransformStatus.End);
		}
			
		/// <summary>
		/// Builds the internal snapshot of each selected occurrence under RelAction with no changed
		/// items. Cmd2DTransform_ObjectTransformed later invokes related objects with the snapshot
		/// flag set.
		/// </summary>
		protected override void Cmd2DBaseTransform_ObjectTransform(object sender, EventArgs e)
		{
			Log.WriteVerbose("CmdNObjTransform: " + this.ToString());
			foreach (IDrawingOccurrence item in (_OpWorker as IOpD2DTransform).SelectedDrawingOccurrences)
			{
				_cableDrawing.ForceInternalSnapshotBuilding(item, item.ID, RelAction,null);
			}
		}

		protected override void Cmd2DBaseTransform_ObjectTransforming(object sender, EventArgs<List<BaseTransform2DVHSyncRenderable>> e)
		{
			// Delete is blocked for the whole drag and released only after the final invocation in
			// Cmd2DTransform_ObjectTransformed.
			BlockDelete(true);
			this.InvokeRelatedAndExecute((_OpWorker as IOpD2DTransform).SelectedDrawingOccurrences, null, false);
		}

		protected override void Cmd2DTransform_ObjectTransformed(object sender, OpChangeItemEventArgs e)
		{
			Log.WriteVerbose("CmdNObjTransformed: " + this.ToString());
			this.InvokeRelatedAndExecute((_OpWorker as IOpD2DTransform).SelectedDrawingOccurrences, e.ChangedObjects, true);
			BlockDelete(false);
		}

		private void InvokeRelatedAndExecute(IEnumerable<IDrawingOccurrence> invokers, List<ChangedItem> changedObjs, bool useSnapshot)
		{
			// A property-storage command exists only when changed objects are given, which is the
			// final call. That choice decides whether the commands are deferred or run now.
			CmdPropertyStorage propCmd = changedObjs != null ? GetCompleteCmdPropStorage(changedObjs) : null;

			List<DynamicCommandItem> itemList = new List<DynamicCommandItem>();

			foreach (IDrawingOccurrence dicObj in invokers)
			{
				itemList.AddRange(_cableDrawing.InvokeRelatedObjectsOcc(
					dicObj,
					dicObj.ID,
					RelAction,
					null,
					useSnapshot));
			}

			CmdOccMultiCmdHandler cmdDyn = new CmdOccMultiCmdHandler(_cableDrawing, false, false, false);
			cmdDyn.CreateCommandsFromRelActionItem(itemList);
			// With changed objects, the dynamic commands are attached to the property command and
			// queued into _multiCommandAll, which is created on first need. This method does not
			// execute the aggregate.
			if (propCmd != null)
			{
				propCmd.SetMultiCommand(cmdDyn);

				if (_multiCommandAll == null)
				{
					_multiCommandAll = new CmdOccMultiCmdHandler(_cableDrawing, true, false, false);
                    _multiCommandAll.SelectLastPanelOnFinish = false;
                }
				_multiCommandAll.AddCommand(propCmd, true);
			}
			else
			{
				// The preview path runs the related commands at once and disposes them.
				cmdDyn.Execute();
				cmdDyn.Dispose();
			}
		}

	}
}
