/*
 * Places a label on a control path at a given distance from a chosen control point, as a
 * recordable command built from two slave commands. The data requests ask in turn for a label
 * library part, a control point, a control path containing that point, and a signed distance. The
 * distance callback walks the interpolated points of the polycylinder that holds the point to find
 * the target position, and runs a label placement there. When placement finishes, a control-point
 * move runs with the same point, label, path and distance, and its outcome decides whether this
 * command finishes or breaks.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Core.LibEntities;

using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Commands.Recordable.Recorder;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
	[CommandRecord("PlaceLabelWithOffsetR")]
	public class CmdD3DPlaceLabelWithOffsetR : Actuator.Commands.BaseCommands.BaseRecordableOccCommand, Actuator.Commands.CommonOcc.ICreateOccCommand
	{
		#region Constants
		/// <summary>
		/// Tolerance for the check on the computed position; it is also handed to the move command.
		/// </summary>
		const float Precision = 1e-7f;
		#endregion
		
		#region Fields and properties
		private readonly BookmarkList _bookmarks;
		GUIDVer _guidVer;
		float _desiredDistance;
		OccControlPath _controlPath;
		OccControlPoint _cpToMeasureFrom;
		BaseRecordableCommand _move;

		/// <summary>
		/// Child placement command, created only when the distance arrives, so the
		/// created-occurrence properties return null until then.
		/// </summary>
		CmdD3DPlaceLabelR _place;
		public BaseOccurrence CreatedOccurrence { get { return _place?.CreatedOccurrence; } }
        public SortedOccurrences CreatedOccurrenceSorted { get { return _place?.CreatedOccurrenceSorted; } }
        #endregion
		public CmdD3DPlaceLabelWithOffsetR(FlexBaseOrganizer org, BookmarkList bmk) : base(org) { _bookmarks = bmk; }

		/// <summary>
		/// Replays placement before the move. Undo below takes the move back before the label.
		/// </summary>
		public override void Redo()
		{
			_place?.Redo();
            (_move as CmdD3DMoveControlPointToOffsetR)?.Redo();
            base.Redo();
		}

		public override void Undo()
		{
			(_move as CmdD3DMoveControlPointToOffsetR)?.Undo();
            _place?.Undo();
            base.Undo();
		}
		public override void Dispose()
		{
			(_move as CmdD3DMoveControlPointToOffsetR)?.Dispose();
			_place?.Dispose();
			base.Dispose();
		}
		/// <summary>
		/// The clone carries only the organizer, the bookmarks and the slave flag; the data
		/// requests fill in the selections, the distance and the child commands again.
		/// </summary>
		protected override BaseRecordableCommand CreateClone()
		{
			return new CmdD3DPlaceLabelWithOffsetR(_org, _bookmarks)
			{
				IsSlaveCommand = IsSlaveCommand
			};
		}

		protected override IEnumerable<DataRequest> CreateDataRequests()
		{
			// Restricts the part choice to the label category within the given bookmarks.
			yield return new GuidVerRequest(this, "PartGuidVer",
				delegate (GUIDVer guidVer)
				{
					_guidVer = guidVer;
				},
				new GuidVerRequest.Args { Categories = new CategoryType[1] { CategoryType.Label }, Bookmarks = _bookmarks });

			yield return new OccurrenceRequest(this, "Occurrence",
				delegate (BaseOccurrence[] point)
				{
					// Exactly one selection is expected and it must be a control point; otherwise
					// the request asserts and breaks the command.
					if (point.Length != 1)
					{
						RedPillMod.Assert(false, "dev.user", "Move command expects control point selected only as input. ");
						Break();
					}
					_cpToMeasureFrom = point[0] as OccControlPoint;
					if (_cpToMeasureFrom == null)
					{
						RedPillMod.Assert(false, "dev.user", "First selected control point is null -> not a control point. ");
						Break();
					}
				}, _org, OccurrenceRequest.CreateArgs(_org, false, false, CanSelectControlPoint, CanSelectControlPoint));
			yield return new OccurrenceRequest(this, "Occurrence",
			delegate (BaseOccurrence[] controlPath)
			{
				if (controlPath.Length != 1)
				{
					RedPillMod.Assert(false, "dev.user", "Move command expects control path selected only as input. ");
					Break();

				}
				_controlPath = controlPath[0] as OccControlPath;
				if (_controlPath == null)
				{
					RedPillMod.Assert(false, "dev.user", "First selected control point is null -> not a control point. ");
					Break();
				}
			}, _org, OccurrenceRequest.CreateArgs(_org, false, false, CanSelectControlPath, CanSelectControlPath));
			// These lines run when the iterator resumes after the path request, so they depend on
			// both earlier callbacks having set the point and path fields. They find the
			// polycylinder holding the point and the point's index among that polycylinder's
			// control points.
			R3DPolycylinderBendChecking polycylinder = _controlPath.GetCylinderbyControlPoint(_cpToMeasureFrom);
			List<OccControlPoint> cp = _controlPath.GetControlPoints(polycylinder.ID);
			int cpToMeasureFromIndex = 0;
			FindIndexOfControlPoint(cp, out cpToMeasureFromIndex);
			yield return new DistanceRequest(this, "Distance",
				delegate (float distance)
				{
					_desiredDistance = distance;
					_place = new CmdD3DPlaceLabelR(_org, _bookmarks)
					{
						IsSlaveCommand = true,
						AllowRender = false
					};
					_place.AfterExecute += AfterLabelPlacing;
					int cpDesiredIndex;
					int step = 1;
					// The sign gives the walking direction: a distance of -5 becomes step -1 with
					// a distance of 5, and the field keeps the positive value.
					if (_desiredDistance < 0)
					{
						step = -1;

						_desiredDistance *= -1;
					}
					Point3[] points = polycylinder.InterpolatedPoints;
					Point3 cursorPositionOnCP = ComputeCurrentDesiredPosition(points, cp, _desiredDistance, out cpDesiredIndex, step, cpToMeasureFromIndex);
					
					// For a backward walk, the control point index passed to the path position
					// input is raised by one.
					if (step == -1)
					{
						cpDesiredIndex++;
					}
					// The placement receives the chosen part and a path position built from the
					// computed point, the polycylinder ID and the control point index.
					_place
					.WithInput(new LibraryPartInput(_guidVer))
					.WithInput(new CPathPositionInput((OccurrenceInput)_controlPath, new TransformationInput(cursorPositionOnCP, Point3.Zero), polycylinder.ID, cpDesiredIndex)).Execute();

				});
		}

		/// <summary>
		/// Walks the interpolated points away from the measuring point in the direction of step,
		/// adding segment lengths scaled by the path's global add-on length until the sum reaches
		/// the desired distance. Example: with scaled segments of 2 and 3 and a distance of 4, the
		/// first segment gives 2, the second reaches 5 ≥ 4, so t = (4 - 2) / 3 ≈ 0.67 along the
		/// second segment.
		/// </summary>
		private Point3 ComputeCurrentDesiredPosition(Point3[] points, List<OccControlPoint> cp, float desiredDistance, out int cpDesiredIndex, int step, int cpToMeasureFromIndex)
		{
			int pointToMeasureFrom;
			FindIndexesOfControlPointsInPolycylinderPoints(points, out pointToMeasureFrom);
			cpDesiredIndex = cpToMeasureFromIndex + step;
			float distanceToPoint = 0f;
			float t = 0f;
			int i = pointToMeasureFrom + step;
			float currentSegmentLength;
			while (i < points.Length && i >= 0)
			{
				currentSegmentLength = _controlPath.ComputeGlobalAddonLength(Math3D.Distance(points[i - step], points[i]));
				if (distanceToPoint + currentSegmentLength >= desiredDistance)
				{
					t = desiredDistance - distanceToPoint;
					t /= currentSegmentLength;
					break;
				}
				else
				{
					// Passing an interpolated point that coincides with the tracked control point
					// moves the control point index one further in the walking direction.
					if (cp[cpDesiredIndex].Center.EqualsWithEps(points[i]))
					{
						cpDesiredIndex = cpDesiredIndex + step;
					}
				}
				distanceToPoint += currentSegmentLength;
				i += step;
			}

			// Running past either end of the points means the distance is longer than the path on
			// that side; the method asserts and returns a default point.
			if (i >= points.Length || i < 0)
			{
				_controlPath.GetSegmentLength(cp[cpDesiredIndex], cp[cpToMeasureFromIndex]);
				RedPillMod.Assert(false, "dev.user", "Point index wrong. Trying to place label before first or after last control point of bundle. Probably given distance was larger than correspoding part of control path. ");
				return new Point3();
			}
			else
			{
				// Interpolates linearly inside the segment, then checks the scaled length up to
				// the new point against the requested distance within Precision.
				Point3 p = (1 - t) * points[i - step] + t * points[i];
				float length = distanceToPoint + _controlPath.ComputeGlobalAddonLength(Math3D.Distance(p, points[i - step]));
				RedPillMod.Assert(Math.Abs(_desiredDistance - length) < Precision, "dev.user", "ideal point is wrong. ");
				return p;
			}
		}

		private bool CanSelectControlPoint(BaseOccurrence occ)
		{
			if (occ is OccControlPoint)
			{
				return true;
			}

			return false;
		}
		/// <summary>
		/// Accepts only a path that contains the already chosen control point, so the point request
		/// must be answered before the path request.
		/// </summary>
		private bool CanSelectControlPath(BaseOccurrence occ)
		{
			OccControlPath cp = occ as OccControlPath;
			if ((cp != null) && cp.HasControlPoint(_cpToMeasureFrom.ID))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Keeps the last entry whose center matches the chosen point within tolerance, or -1 with
		/// an assertion if none does.
		/// </summary>
		private void FindIndexOfControlPoint(List<OccControlPoint> cp, out int cpToMeasureFromIndex)
		{
			cpToMeasureFromIndex = -1;
			for (int i = 0; i < cp.Count; i++)
			{
				if (cp[i].Center.EqualsWithEps(_cpToMeasureFrom.Center))
				{
					cpToMeasureFromIndex = i;
				}
			}
			RedPillMod.Assert(cpToMeasureFromIndex >= 0, "dev.user", "Couldnt find first control point in path control poinst. ");
		}
		
		/// <summary>
		/// Same search as above, but over the polycylinder's interpolated points.
		/// </summary>
		private void FindIndexesOfControlPointsInPolycylinderPoints(Point3[] points, out int pointToMeasureFrom)
		{
		pointToMeasureFrom = -1;
			for (int i = 0; i < points.Length; i++)
			{
				if (points[i].EqualsWithEps(_cpToMeasureFrom.Center))
				{
					pointToMeasureFrom = i;
				}
			}
			RedPillMod.Assert(pointToMeasureFrom >= 0, "dev.user", "Couldnt find first control point in polycylinder points. ");
		}

		private void AfterLabelPlacing(object sender, CommandBaseEventArgs e)
		{
			OccLabel label = (OccLabel)this._place.CreatedOccurrence;
			// The move shares this command's input provider and receives the control point, the
			// new label, the path and the positive distance. The handler is attached before
			// Execute so that it sees completion.
			_move = new CmdD3DMoveControlPointToOffsetR(_org, Precision) { IsSlaveCommand = true, AllowRender = false }
			.WithInputProvider(InputProvider)
			.WithInput( RecordableCommandsUtil.GetOccInput(_cpToMeasureFrom))
			.WithInput(RecordableCommandsUtil.GetOccInput(label))
			.WithInput(RecordableCommandsUtil.GetOccInput(_controlPath))
			.WithInput(new DistanceInput(_desiredDistance));
			_move.AfterExecute += AfterMovingLabel;
			_move.Execute();

		}

		private void AfterMovingLabel(object sender, CommandBaseEventArgs e)
		{
			// A canceled move breaks this command too; otherwise this command finishes.
			if (!_move.IsCanceled)
			{
				Finish();
			}
			else
			{
				Break();
			}
		}
	}
}
