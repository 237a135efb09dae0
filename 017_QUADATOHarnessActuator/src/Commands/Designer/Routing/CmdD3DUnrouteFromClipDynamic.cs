/*
 * Removes one clip control point from a path as an undoable command and keeps any active dimension
 * in step. Execute records the point's position in the path, then performs the removal through
 * Redo. Undo reinserts the point at that position with the cylinder renderable captured in the
 * constructor. With active dimensions enabled, the neighbouring points and the shared dimension
 * are looked up on the first Redo and cached for later Redo and Undo calls.
 */
using QUADATO.Harness;
using QUADATO.Harness.Common;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using static QUADATO.Harness.ProjectCore.Occurrences.Designer.RouteManager;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.Core.Commands.Interfaces;
using static QUADATO.Harness.ImportExport.Modeller;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
	/// <summary>
	/// Implements the automated individual unroute from clip with update and undo feature
	/// </summary>
	public class CmdD3DUnrouteFromClipDynamic : CmdD3DBase<OccPointLeadingPart>
	{
		OccControlPoint _ptPrev, _ptNext;
		OccControlPath _cp;
		R3DPolycylinderBendChecking _rend;

		OccActiveDimensionControlPath _adim;

		int _index;

		public CmdD3DUnrouteFromClipDynamic(FlexBaseOrganizer org, OccPointLeadingPart pt, OccControlPath cp)
			: base(org, pt)
		{
			_cp = cp;
			// The cylinder is captured while the point is still on the path, because Undo needs it
			// to reinsert the point.
			_rend = _cp.GetCylinderbyControlPoint(pt);
		}

		public override void Execute()
		{
			base.Execute();
			_index = _cp.GetControlPointOrder(Occurrence.ID);
			Redo();
			_cmdStatus = CommandStatus.FINISHED_UNSUCCESSFUL;
		}

		public override void Undo()
		{
			_cp.InsertControlPointAndRelations(_index, Occurrence, _rend, true);

			// The insert notification may create or replace the dimension through the ref
			// argument, and whatever ends up in _adim is added back to the designer.
			if (Designer.ActiveDimensionEnabled)
				CmdD3DPlaceControlPointBase.ActiveDimension_OnPointInserted(
					_ptPrev,
					Occurrence,
					_ptNext,
					_cp, ref _adim);

			if (_adim != null)
			{
				Designer.AddOccurrence(_adim);
				_adim.AttachGraphics(null);
			}

			base.Undo();
		}

		public override void Redo()
		{
			if (Designer.ActiveDimensionEnabled)
				if (_ptPrev == null || _ptNext == null || _adim == null)
				{
					var cps_ids = _cp.GetControlPointIDs(_rend.ID);
					// The neighbours are taken one slot either side of the saved index: with
					// _index 2, the previous point is cps_ids[1] and the next is cps_ids[3].
					_ptPrev = SelfControler<BaseOccurrence>.FindInstance(cps_ids[_index - 1]) as OccControlPoint;
					_ptNext = SelfControler<BaseOccurrence>.FindInstance(cps_ids[_index + 1]) as OccControlPoint;

					_adim = OccActiveDimensionControlPath.GetCommonDimension(Occurrence, _ptNext, _cp);
				}


			// The point and its relations leave the path before the dimension is told about the
			// removal.
			_cp.RemoveControlPoint(Occurrence.ID);
			Designer.RemoveOccRelations(_cp, Occurrence);

			if (Designer.ActiveDimensionEnabled)
				CmdD3DPlaceControlPointBase.ActiveDimension_OnPointRemoved(
					_ptPrev,
					Occurrence,
					_ptNext,
					_cp);

			if (_adim != null)
			{
				_adim.DetachGraphics();

				Designer.RemoveOccurrence(_adim);
			}
			base.Redo();
		}

		public override void Dispose()
		{
			// While the command stands redone, Redo has taken the dimension out of the designer,
			// so it is disposed here. After an undo, the dimension is back in the designer.
			if (!_unDone && _adim != null)
				_adim.Dispose();
			base.Dispose();
		}
	}
}
