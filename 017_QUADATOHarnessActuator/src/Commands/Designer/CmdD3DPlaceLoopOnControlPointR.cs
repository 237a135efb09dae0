/*
 * A recordable command that replaces a selected non-oriented control point with a loop. The
 * selected point must lie on a path that is a bundle or a cable subpart. The input handler orients
 * the loop along the line between the point's neighbours on the same cylinder. It then runs a
 * batch of three steps: place the loop, delete the control point, and add to the bundle between
 * the neighbours. When the delete finishes, the bundle step is given the loop's leading path and
 * its real end points. After the bundle step, and again on Redo, the loop and its leading paths
 * and points inherit the cable unit and harness of the original path.
 */
namespace QUADATO.Harness.Actuator.Commands.Designer
{
	using System.Collections.Generic;
	using System.Linq;

	using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
	using QUADATO.Harness.Actuator.Commands.Designer.Routing;
	using QUADATO.Harness.Actuator.Commands.CommonOcc;
	using QUADATO.Harness.Actuator.Commands.BaseCommands;
	using QUADATO.Harness.Actuator.DataRequests;
	using QUADATO.Harness.Core;
	using QUADATO.Harness.Core.Commands;
	using QUADATO.Harness.Core.Commands.Recordable;
	using QUADATO.Harness.Core.Commands.Events;
	using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
	using QUADATO.Harness.Graphics;
	using QUADATO.Harness.Graphics.Renderables.Common;
	using QUADATO.Harness.Graphics.Renderables.Lib3D;
	using QUADATO.Harness.MathLib;
	using QUADATO.Harness.ProjectCore;
	using QUADATO.Harness.ProjectCore.Occurrences;
	using QUADATO.Harness.ProjectCore.Occurrences.Designer;
	using QUADATO.Harness.ProjectCore.Organization.Designer;

	[CommandRecord("placeLoop2")]
	public class CmdD3DPlaceLoopOnControlPointR : BaseRecordableOccMulticommand
	{
		/// <summary>
		/// The loop and path are stored as IDs and looked up again in
		/// CreateHarnessCableUnitRelations, which also runs on Redo.
		/// </summary>
		string _occLoopId = string.Empty;
		string _occPathForLoopId = string.Empty;

		public CmdD3DPlaceLoopOnControlPointR()
			: base()
		{
		}

		public CmdD3DPlaceLoopOnControlPointR(FlexBaseOrganizer designer)
			: base(designer)
		{
		}

		protected override IEnumerable<DataRequest> CreateDataRequests()
		{
			// The same CanSelect predicate is passed for both predicate arguments, so only control
			// points on a bundle or cable subpart path are accepted.
			yield return new OccurrenceRequest(this, "Occurrence", new DataRequest<BaseOccurrence[]>.InputHandler(this.InputHadlerOccurrence),
				_org, OccurrenceRequest.CreateArgs(_org, false, false, new System.Predicate<BaseOccurrence>(this.CanSelect), new System.Predicate<BaseOccurrence>(this.CanSelect)))
			{ DescriptionLRSKey = "csdSelectControlPoint" };
		}

		protected override BaseRecordableCommand CreateClone()
		{
			return new CmdD3DPlaceLoopOnControlPointR(_org);
		}

		protected override void OnSubCommandFinished(object sender, SubCommandFinishEventArgs eventArgs)
		{
			base.OnSubCommandFinished(sender, eventArgs);
			CommandFinishedEventArgs cmdFinished = (CommandFinishedEventArgs)eventArgs;
			// In the batch, the delete step sits between loop placement and the bundle step, so
			// its previous and next commands are those two.
			if (cmdFinished.Command is CmdDeleteOcc)
			{
				CmdD3DPlaceLoopR cmdLoopPlacement = eventArgs.PreviousCommand as CmdD3DPlaceLoopR;
				CmdD3DAddToBundlePreservePathFullDynamic cnmdAddToBundle = eventArgs.NextCommand as CmdD3DAddToBundlePreservePathFullDynamic;
				if (cmdLoopPlacement != null && cnmdAddToBundle != null)
				{
					OccLoop loop = cmdLoopPlacement.CreatedOccurrence as OccLoop;
					if (loop != null)
					{
						// Only the loop's first leading path is used, and only if it is a virtual
						// leading path.
						OccVirtualLeadingPath leadingPaths = loop.LeadingPaths.FirstOrDefault() as OccVirtualLeadingPath;
						if (leadingPaths != null)
						{
							OccOrientedControlPoint p1;
							OccOrientedControlPoint p2;
							leadingPaths.GetRealEndPoints(out p1, out p2);
							// This replaces the empty bundle list and neighbour IDs given when the
							// bundle step was built with the loop's leading path and its real end
							// points.
							cnmdAddToBundle.SetMasterParameters(new List<IOccBundle> { leadingPaths }, p1.ID, p2.ID);
							this._occLoopId = loop.ID;
						}
					}
				}
			}

			if (cmdFinished.Command is CmdD3DAddToBundlePreservePathFullDynamic)
			{
				this.CreateHarnessCableUnitRelations();
			}
		}

		public override void Redo()
		{
			base.Redo();
			this.CreateHarnessCableUnitRelations();
		}

		public override void Dispose()
		{
			base.Dispose();
		}

		private void InputHadlerOccurrence(BaseOccurrence[] occurences)
		{
			// Only the first selected occurrence is used, and it must be a non-oriented control
			// point.
			if (occurences != null && occurences.Any() && occurences[0] is OccNonOrientedControlPoint)
			{
				OccNonOrientedControlPoint controlPoint = (OccNonOrientedControlPoint)occurences[0];
				OccControlPath inPath = controlPoint.GetTopPath_First() as OccControlPath;
				if (inPath == null)
				{
					return;
				}

				this._occPathForLoopId = inPath.ID;
				R3DPolycylinderBendChecking cylinder = inPath.GetCylinderbyControlPoint(controlPoint.ID);
				OccControlPoint nextPoint = null;
				OccControlPoint previousPoint = null;

				// The point's neighbours are looked up among the control points of the cylinder
				// that contains it.
				List<OccControlPoint> controlPoints = inPath.GetControlPoints(cylinder.ID);
				int indexCurrent = controlPoints.IndexOf(controlPoint);
				// The point needs a neighbour on each side. With four points, index 1 uses points
				// 0 and 2, while index 0 or 3 leaves both neighbours null and nothing is placed.
				if (indexCurrent > 0 && controlPoints.Count > indexCurrent + 1)
				{
					previousPoint = controlPoints[indexCurrent - 1];
					nextPoint = controlPoints[indexCurrent + 1];
				}

				if (previousPoint != null && nextPoint != null)
				{
					Matrix4 matrix;

					// The width direction points from the next neighbour to the previous one.
					Vector3 witdhDirection = previousPoint.Center - nextPoint.Center;
					if (this._org.GetRuntimeEnvironment() == CmdRunEnv.Eldep_2DSchematic)
					{
						// In the 2D schematic environment the Z part is dropped and the vector is
						// normalized again, so the loop stays in the drawing plane.
						witdhDirection.Z = 0;
						witdhDirection.Normalize();

						matrix = Matrix4.FromRotation(Vector3.UnitX, Vector3.UnitY, witdhDirection, Vector3.UnitZ);
					}
					else
					{
						witdhDirection.Normalize();
						matrix = Matrix4.FromRotation(Vector3.UnitX, witdhDirection);
					}

					// The loop's position places the rotation at the control point's center.
					SnappedPositionInput positionInput = new SnappedPositionInput(Matrix4.FromTranslation((Vector3)controlPoint.Center) * matrix)
					{
						RequestName = "Position"
					};

					CommandBatch<Command> commandBatch = new CommandBatch<Command>(4);
					CmdD3DPlaceLoopR placeLoopCmd = new CmdD3DPlaceLoopR(this._org)
					{
						AllowRender = false
					};
					CmdDeleteOcc deleteOccCmd = new CmdDeleteOcc(this._org, this._org.CurrentView, new List<BaseOccurrence>() { controlPoint }, false);
					CmdD3DAddToBundlePreservePathFullDynamic addToBundleCmd = new CmdD3DAddToBundlePreservePathFullDynamic(this._org as FlexDesigner, inPath, cylinder, new List<IOccBundle>(), previousPoint.ID, nextPoint.ID)
					{
						AllowRender = false
					};

					// The order matters because OnSubCommandFinished expects the delete step to
					// come between placement and the bundle step.
					commandBatch.AddCommand(placeLoopCmd, new[] { positionInput });
					commandBatch.AddCommand(deleteOccCmd);
					commandBatch.AddCommand(addToBundleCmd);
					this.RunCommandBatch(commandBatch);
				}
			}
		}

		private void CreateHarnessCableUnitRelations()
		{
			OccLoop loop = SelfControler<BaseOccurrence>.FindInstance(this._occLoopId) as OccLoop;
			BaseOccurrence path = SelfControler<BaseOccurrence>.FindInstance(this._occPathForLoopId);
			// Relations are taken from the path's cable unit representative; if the path or the
			// loop can no longer be found, nothing is done.
			path = path?.GetCableUnitRepresentative();
			if (path != null && loop != null)
			{
				// The loop, its leading paths and all of its leading points each receive the cable
				// unit and the harness.
				List<BaseOccurrence> associatedOccs = new List<BaseOccurrence>() { loop };
				associatedOccs.AddRange(loop.LeadingPaths);
				associatedOccs.AddRange(loop.AllLeadingPoints);

				RelationsContructor.InheritCableUnit(path, associatedOccs.ToArray());
				RelationsContructor.InheritHarness(path, associatedOccs);
			}
		}

		private bool CanSelect(BaseOccurrence occurrence)
		{
			OccNonOrientedControlPoint occCPoint = occurrence as OccNonOrientedControlPoint;
			if (occCPoint == null)
			{
				return false;
			}

			// Only the control point's first top path decides whether the point can be selected.
			IControlPath occPath = occCPoint.GetTopPath_First();
			if (occPath is OccBundle)
			{
				return true;
			}

			if (occPath is IOccCablesSubpart)
			{
				return true;
			}

			return false;
		}
	}
}
