/*
 * Deletes nailboard occurrences through the hooks of the general delete command. Before each
 * removal it stores the IDs of the occurrences drawn just below and above it in the 2D z-order.
 * After removal it lets custom points and shrink channels finish their own deletion, and it queues
 * relation commands that repair the affected bunches and control points. On undo the hooks reverse
 * that state, the stored neighbours put each restored renderable back in the stacking order, and
 * the other shrink channels are rebuilt from their control points.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
	public class CmdN2DDeleteOcc : CmdDeleteOcc
	{
		public CmdN2DDeleteOcc(FlexNailboard nailboard, IGraphicsControl graphicsControl, IEnumerable<BaseOccurrence> occs2Delete, bool render)
			: base(nailboard, graphicsControl, occs2Delete, render)
		{
			// For custom points, the nailboard occurrences structurally slaved to them are passed
			// to FillGraphObj as well; other occurrence types add nothing here.
			FillLinkedObjs(occs2Delete);
		}

		void FillLinkedObjs(IEnumerable<BaseOccurrence> occs)
		{
			foreach (var occ in occs)
			{
				if (occ is OccNCustomPoint)
				{
					foreach (var so in _organizer.GetSlavedOccs(occ, RelationType.rtStructural))
					{
						if (so is OccBaseNailboard)
						{
							FillGraphObj(so);
						}
					}
				}
			}
		}

		public override void Redo()
		{
			// Shrink channels get ShrinkBeforeDelete before the base redo repeats the removal,
			// which is the same step BeforeDelete takes on the first run.
			foreach (OccNShrinkChannel shrink in _OccsToDelete.Select(occ => occ.Occurrence).OfType<OccNShrinkChannel>())
			{
				shrink.ShrinkBeforeDelete();
			}
			base.Redo();
		}

		public override void Undo()
		{
			((IGraphicsControl2D)_graphicsControl).ZOrderMng.SwitchOn = false;
			// The z-order manager is off only while the base undo runs; restacking is done by the
			// explicit ZOrderMng calls in AfterDeleteUndo.
			base.Undo();
			((IGraphicsControl2D)_graphicsControl).ZOrderMng.SwitchOn = true;
		}

		protected override void BeforeDelete(RemoveOcc rOcc)
		{
			OccBaseNailboard occ = rOcc.Occurrence as OccBaseNailboard;

			if (occ != null)
			{
				if (occ is OccNShrinkChannel shrink)
				{
					shrink.ShrinkBeforeDelete();
				}


				var rndr = occ.GetRenderable() as BaseTransform2DLayerRenderable;
				// Only layer renderables are placed in the z-order. For them, the occurrences that
				// own the scene neighbours on either side are stored by ID, and AfterDeleteUndo
				// resolves those IDs with FindInstance.
				if (rndr != null)
				{
					((IGraphicsControl2D)_graphicsControl).ZOrderMng.FindPrevNextRndrsInScene(out BaseTransform2DLayerRenderable prevRndr, rndr, out BaseTransform2DLayerRenderable nextRndr);
					if (prevRndr != null)
					{
						BaseOccurrence prevOcc = _organizer.GetOccurrenceByRndr(prevRndr);
						if (prevOcc != null)
						{
							rOcc.PrevOccId = prevOcc.ID;
						}
					}
					if (nextRndr != null)
					{
						BaseOccurrence nextOcc = _organizer.GetOccurrenceByRndr(nextRndr);
						if (nextOcc != null)
						{
							rOcc.NextOccId = nextOcc.ID;
						}
					}
				}
			}

		}

		protected override void AfterDelete(RemoveOcc rOcc)
		{
			if (rOcc.Occurrence is OccNCustomPoint cpoint)
			{
				cpoint.CompleteDelete(out List<OccBaseNailWorkBunch> bunches, out Point3 chgPoint, out float chgWidth);

				// If CompleteDelete returns a null bunch list, the repair is skipped.
				if (bunches != null)
				{
					List<DynamicCommandItem> dynCmds = new List<DynamicCommandItem>();
					foreach (OccBaseNailWorkBunch bunch in bunches)
					{
						// The snapshot is taken at chgPoint, and the move then carries chgWidth in
						// Z. For example, chgPoint (10, 5) with width 2 becomes the target (10, 5,
						// 2).
						_organizer.ForceInternalSnapshotBuilding(bunch, bunch.ID, RelationAction.raMoveJackToAnotherLead, chgPoint);
						dynCmds.AddRange(_organizer.InvokeRelatedObjectsOcc(bunch, bunch.ID, RelationAction.raMoveJackToAnotherLead, new Point3(chgPoint.X, chgPoint.Y, chgWidth), true));
					}
					_multiCmdHandler.CreateCommandsFromRelActionItem(dynCmds);
				}
			}

			if (rOcc.Occurrence is OccNShrinkChannel shrinkChannel)
			{
				shrinkChannel.ShrinkDelete(out List<OccBaseNailWorkBunch> bunches, out Point3 pntGripIn2D, out Point3 pntAnchorIn2D, out List<OccNControlPoint> controlPoints);


				// repair bunches
				List<DynamicCommandItem> dynCmds = new List<DynamicCommandItem>();
				// Bunches are repaired only when both the grip and the anchor point are valid; the
				// control points below are handled either way.
				if (bunches != null && pntGripIn2D.IsValid() && pntAnchorIn2D.IsValid())
				{
					foreach (OccBaseNailWorkBunch bunch in bunches)
					{
						_organizer.ForceInternalSnapshotBuilding(bunch, bunch.ID, RelationAction.raMoveControlPointToSlave, pntGripIn2D);
						dynCmds.AddRange(_organizer.InvokeRelatedObjectsOcc(bunch, bunch.ID, RelationAction.raMoveControlPointToSlave, pntAnchorIn2D, true));
					}
				}
				// repair CPs
				if (controlPoints != null)
				{
					foreach (OccNControlPoint cp in controlPoints)
					{
						dynCmds.AddRange(_organizer.InvokeRelatedObjectsOcc(cp, cp.ID, RelationAction.raDeleteMF, true, true));
					}
				}
				// The repair commands join the command's own handler, beside those of the other
				// deleted items, and run with the delete.
				_multiCmdHandler.CreateCommandsFromRelActionItem(dynCmds);
			}
		}

		/// <summary>
		/// Replays the type-specific delete state on redo; the relation commands from AfterDelete
		/// are not rebuilt here.
		/// </summary>
		protected override void AfterDeleteRedo(RemoveOcc rOcc)
		{
			if (rOcc.Occurrence is OccNCustomPoint cpoint)
			{
				cpoint.CompleteDeleteRedo();
			}
			if (rOcc.Occurrence is OccNShrinkChannel shrinkChannel)
			{
				shrinkChannel.ShrinkDeleteRedo();
			}
		}

		protected override void BeforeDeleteUndo(RemoveOcc rOcc)
		{
			if (rOcc.Occurrence is OccNCustomPoint cpoint)
			{
				cpoint.PrepareDeleteUndo();
			}
			if (rOcc.Occurrence is OccNShrinkChannel shrinkChannel)
			{
				shrinkChannel.ShrinkDeleteUndo();
			}
		}

		protected override void AfterDeleteUndo(RemoveOcc rOcc)
		{
			OccBaseNailboard occ = rOcc.Occurrence as OccBaseNailboard;

			OccBaseNailboard prevOcc = rOcc.PrevOccId != null ? BaseOccurrence.FindInstance(rOcc.PrevOccId) as OccBaseNailboard : null;
			OccBaseNailboard nextOcc = rOcc.NextOccId != null ? BaseOccurrence.FindInstance(rOcc.NextOccId) as OccBaseNailboard : null;

			// Restacking needs the occurrence and at least one stored neighbour that still
			// resolves; otherwise the renderable stays where it was restored.
			if (occ != null && (prevOcc != null || nextOcc != null))
			{
				var rndr = occ.GetRenderable() as BaseTransform2DLayerRenderable;
				var prevRndr = prevOcc != null ? prevOcc.GetRenderable() as BaseTransform2DLayerRenderable : null;
				var nextRndr = nextOcc != null ? nextOcc.GetRenderable() as BaseTransform2DLayerRenderable : null;

				if (rndr != null)
				{
					if (prevRndr != null || nextRndr != null)
					{
						ZOrderItem ziUndo = new ZOrderItem(prevRndr, rndr, nextRndr);
						// With no lower neighbour the item goes to the back, with no upper
						// neighbour it goes to the front, and with both it is inserted between
						// them.
						if (prevRndr == null)
						{
							((IGraphicsControl2D)_graphicsControl).ZOrderMng.SendToBack(ziUndo);
						}
						else if (nextRndr == null)
						{
							((IGraphicsControl2D)_graphicsControl).ZOrderMng.SendToFront(ziUndo);
						}
						else
						{
							((IGraphicsControl2D)_graphicsControl).ZOrderMng.InsertBetween(ziUndo);
						}
					}
				}
			}
		}

		protected override void AfterUndoRestoreRels(List<RemoveOcc> delOccs, Dictionary<BaseOccurrence, RelSnapshot> relSnapshot)
		{
			foreach (RemoveOcc rOcc in delOccs)
			{
				if (rOcc.Occurrence != null)
				{
					// Free drawing objects and outer and inner dimensions are reloaded in the tree
					// view; other restored types are not.
					if (rOcc.Occurrence is IDrawingFreeObject ||
						rOcc.Occurrence is OccNOuterDimension ||
						rOcc.Occurrence is OccNInnerDimension)
					{
						_organizer.ReloadOccInTreeview(rOcc.Occurrence, HandleTreeviewUpdate);
					}
				}
			}

			RefreshShrinks(delOccs.Select(delOcc => delOcc.Occurrence));
		}

		/// <summary>
		/// Rebuilds each shrink channel in the organizer that is not among the restored
		/// occurrences, using its grip and anchor. If either is missing and exactly two related
		/// control points exist, the first becomes the anchor and the second the grip. With any
		/// other count, the shrink is left unchanged.
		/// </summary>
		private void RefreshShrinks(IEnumerable<BaseOccurrence> undeletedOccs)
		{
			HashSet<BaseOccurrence> undeletedShrinks = undeletedOccs.OfType<OccNShrinkChannel>().ToHashSet<BaseOccurrence>(new OccurrenceIDComparer());
			foreach (OccNShrinkChannel shrink in _organizer.GetOrganizerOccurrences<OccNShrinkChannel, OccNShrinkChannel>())
			{
				if (!undeletedShrinks.Contains(shrink))
				{
					OccNControlPoint grip = shrink.Grip;
					OccNControlPoint anchor = shrink.Anchor;
					if (grip == null || anchor == null)
					{
						List<OccNControlPoint> cpoints = shrink.GetRelatedControlPoints().ToList();
						if (cpoints.Count == 2)
						{
							anchor = cpoints[0];
							grip = cpoints[1];
						}
					}

					if (grip != null && anchor != null)
					{
						shrink.RecreateMe(grip, anchor);
					}
				}
			}
		}

	}
}
