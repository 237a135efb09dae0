/*
 * Moves, in one non-interactive step, the part of a harness beyond an anchor control point, so
 * that a chosen point lands on a new position. Execute splits the harness graph at the anchor and
 * takes the subtree holding the moved point. A MoveHarnessSegment then builds begin and end
 * transforms for that subtree and runs them. Undo and Redo replay the same transforms inside
 * BeginEdit and EndEdit.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Workdesk.Support;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Graph;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.HarnessPathGraph;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using System;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Workdesk
{
	public class CmdD3DMoveHarnessSegmentDynamic : BasePointCmdOcc
	{
		private OccControlPoint _anchorPoint;
		private OccControlPoint _movedPoint;
		private MoveHarnessSegment _moveHS;
		private Point3 _newpos;

		/// <summary>
		/// Takes the organizer, anchor and free point from the active dimension. An organizer that
		/// is not a FlexDesigner arrives as null, which makes Execute break.
		/// </summary>
		public CmdD3DMoveHarnessSegmentDynamic(OccActiveDimensionControlPath adim, Point3 newPos) : this((adim.ParentOrganizer as FlexDesigner), adim.AnchorPoint, adim.FreePoint, newPos)
		{
		}

		public CmdD3DMoveHarnessSegmentDynamic(FlexDesigner designer, OccControlPoint anchor, OccControlPoint toMove, Point3 newPos) : base (designer)
		{
			_newpos = newPos;
			_anchorPoint = anchor;
			_movedPoint = toMove;
			_repeatable = false;
		}

		public override void Execute()
		{
			base.Execute();
			if (_organizer == null || _anchorPoint == null || _movedPoint == null || !_newpos.IsValid())
			{
				Break();
				return;
			}
			// DivideToSubtrees at the anchor gives subtrees keyed by OcpNode. The lookup below
			// uses a freshly built node, so it relies on node equality following the wrapped
			// point. If the moved point is not among the keys, the command breaks.
			var comp = OcpGraph.FromHarness(_organizer, _anchorPoint).DivideToSubtrees<OcpGraph>(new OcpNode(_anchorPoint));
			var nd = new OcpNode(_movedPoint);
			if (!comp.ContainsKey(nd))
			{
				Break();
				return;
			}
			_moveHS = new MoveHarnessSegment(_organizer as FlexDesigner);
			_moveHS.InitPositions(comp[nd].GetNodes().Select(n => n.Object).ToList());
			// The Begin call targets the moved point's own center, which is a zero displacement,
			// and the End call targets _newpos. Rendering is switched off before the transforms
			// execute.
			_moveHS.PrepareTransformCommands(_anchorPoint.Center, _movedPoint.Center, _movedPoint.Center, TransformStatus.Begin);
			_moveHS.PrepareTransformCommands(_anchorPoint.Center, _movedPoint.Center, _newpos, TransformStatus.End);
			_moveHS.BeginEdit();
			_moveHS.AppliedTransforms.AllowRender = false;
			_moveHS.AppliedTransforms.Execute();
			_moveHS.EndEdit();
			Finish();
		}

		public override void Undo()
		{
			base.Undo();
			if (_moveHS != null && _moveHS.AppliedTransforms != null)
			{
				_moveHS.BeginEdit();
				_moveHS.AppliedTransforms.Undo();
				_moveHS.EndEdit();
			}
		}

		public override void Redo()
		{
			base.Redo();
			if (_moveHS != null && _moveHS.AppliedTransforms != null)
			{
				_moveHS.BeginEdit();
				_moveHS.AppliedTransforms.Redo();
				_moveHS.EndEdit();
			}
		}

		public override void Dispose()
		{
			if (_moveHS != null)
			{
				_moveHS.Dispose();
			}
			base.Dispose();
		}

		public override object Clone() => null;
	}
}
