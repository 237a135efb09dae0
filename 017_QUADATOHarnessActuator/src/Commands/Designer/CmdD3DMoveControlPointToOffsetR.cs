using System;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Common;
using System.Linq;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.GraphicsControls;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Command for changing distance of control point 
    /// from other selected control point along control path.
    /// </summary>
    [CommandRecord("CmdD3DMoveControlPointToOffsetR")]
    public class CmdD3DMoveControlPointToOffsetR : BaseRecordableCommandGraph
    {
        // Command arguments
        private const float Alpha = 1.0f;
        private readonly FlexBaseOrganizer _organizer;
        private readonly double _precision;

        private OccControlPath _controlPath;
        private OccControlPoint _cpToMeasureFrom;
        private OccControlPoint _cpToMove;
        private float _desiredDistance;

        Point3 _positionBeforeMove;

        private List<Tuple<int, int>> _cpSwapped;
        private R3DPolycylinderBendChecking _polycylinder;

        private bool _failed; 

        /// <summary>
        /// Creates a move control point by offset R command.
        /// </summary>
        /// <param name="org">Organizer.</param>
        /// <param name="precision">The point will be moved to desiredD + precision along the control path.</param>
        public CmdD3DMoveControlPointToOffsetR(FlexBaseOrganizer org, double precision = 0.000005f)
        {
            _organizer = org;
            _precision = precision;
        }

        public override void Undo()
        {
            // Undo replays the recorded swaps in reverse order, each stored with its indices
            // reversed, so every reordering is put back before the point returns to its saved
            // position.
            for (int i = _cpSwapped.Count - 1; i >= 0; i--)
            {
                var controlPoints = _controlPath.GetControlPoints(_polycylinder.ID);
                SwapControlPoints(controlPoints, _polycylinder, _cpSwapped[i].Item1, _cpSwapped[i].Item2, true);
            }

            // The point is returned to the position captured when it was selected, not to any
            // position reached during the iterations.
            new CmdD3DTransform(_organizer, _cpToMove, new Vector3(_positionBeforeMove), TransformTypeDesigner.Translation, false, false, true).Execute();

            base.Undo();
        }

        public override void Redo()
        {
            // Redo reruns the whole iterative move, so the swap list is cleared first to hold
            // only the swaps made by this run.
            _cpSwapped = new List<Tuple<int, int>>();
            MoveCpToDesiredDistance();
            base.Redo();
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            // now we will create request for first control point selection, where data request returns this element

            // in the constructor of the data request, as the first argument we use weak reference - the reference
            // to the command that is calling it. Then the command object can be reused later

            // OccurrenceRequest is generic object prepared for any recordable command data requests which
            // should determine selection of any ocurrence of some type (from their category), with some
            // special rules related to input and nested occurrences, spanned occurrences etc...

            yield return new OccurrenceRequest(this, "Occurrence",
                                               new DataRequest<BaseOccurrence[]>.InputHandler(
                                                   (cp) =>
                                                       {
                                                           if (cp.Length != 1)
                                                           {
                                                               RedPillMod.Assert(false, "dev.user", "Move command expects first control point selected as input. ");
                                                               Break();
                                                           }
                                                           _cpToMeasureFrom = cp[0] as OccControlPoint;
                                                           if (_cpToMeasureFrom == null)
                                                           {
                                                               RedPillMod.Assert(false, "dev.user", "First selected control point is null -> not a control point. ");
                                                               Break();
                                                           }
                                                       }), _organizer,
                                                           OccurrenceRequest.CreateArgs(_organizer,
                                                                                        false,
                                                                                        false,
                                                                                        CanSelectControlPoint,
                                                                                        CanSelectControlPoint));

            yield return new OccurrenceRequest(this, "Occurrence",
                                               new DataRequest<BaseOccurrence[]>.InputHandler(
                                                   (cp) =>
                                                   {
                                                       if (cp.Length != 1)
                                                       {
                                                           RedPillMod.Assert(false, "dev.user", "Move command expects second control point selected as input. ");
                                                           Break();
                                                       }
                                                       _cpToMove = cp[0] as OccControlPoint;
                                                       if (_cpToMove == null)
                                                       {
                                                           RedPillMod.Assert(false, "dev.user", "Second selected control point is null -> not a control point. ");
                                                           Break();
                                                       }
                                                       _positionBeforeMove = _cpToMove.Center;
                                                   }), _organizer,
                                                           OccurrenceRequest.CreateArgs(_organizer,
                                                                                        false,
                                                                                        false,
                                                                                        CanSelectControlPointToMove,
                                                                                        CanSelectControlPointToMove));

            yield return new OccurrenceRequest(this, "Occurrence",
                                               new DataRequest<BaseOccurrence[]>.InputHandler(
                                                   (controlPath) =>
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
                                                   }), _organizer,
                                                           OccurrenceRequest.CreateArgs(_organizer,
                                                                                        false,
                                                                                        false,
                                                                                        CanSelectControlPath,
                                                                                        CanSelectControlPath));

            // This runs when the enumerator advances past the path request, so the first selected
            // point is already known; the polycylinder containing it defines the points the
            // distance is walked along.
            _polycylinder = _controlPath.GetCylinderbyControlPoint(_cpToMeasureFrom);

            yield return new DistanceRequest(this, "DimennsionDistance",
                                            new DataRequest<float>.InputHandler(
                                                (distance) =>
                                                    {
                                                        _desiredDistance = distance;
                                                        // A new swap list is created for each distance
                                                        // entered, so Undo only reverses the swaps made for
                                                        // this move.
                                                        _cpSwapped = new List<Tuple<int, int>>();
                                                        MoveCpToDesiredDistance();
                                                        // A failed search or a loop that does not settle
                                                        // breaks the command instead of finishing it,
                                                        // leaving the point wherever the last iteration put
                                                        // it.
                                                        if (_failed)
                                                        {
                                                            Break();
                                                        }
                                                        else
                                                        {
                                                           Finish();
                                                        }
                                                    }));
        }

        protected override BaseRecordableCommand CreateClone()
        {
            // The clone only carries the organizer, so a custom precision given to this instance
            // falls back to the default in the clone.
            return new CmdD3DMoveControlPointToOffsetR(_organizer);
        }

        /// <summary>
        /// Makes sure user can only select control point as in input
        /// </summary>
        private bool CanSelectControlPoint(BaseOccurrence occ)
        {
            var cp = occ as OccControlPoint;
            if (cp != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Makes sure user can only select control point path as in input
        /// </summary>
        private bool CanSelectControlPath(BaseOccurrence occ)
        {
            var newGraph = occ as OccControlPath;
            // This relies on both points already being chosen, because the path request comes
            // after both point requests.
            if (newGraph != null && newGraph.HasControlPoint(_cpToMeasureFrom.ID) && newGraph.HasControlPoint(_cpToMove.ID))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Makes sure user can only select control point which will be moved as input
        /// </summary>
        private bool CanSelectControlPointToMove(BaseOccurrence occ)
        {
            var cp = occ as OccControlPoint;
            // The point to move must differ from the reference point and lie on the same
            // polycylinder, so the distance is measured along one continuous piece of the path.
            var path = cp != null ? cp.GetTopPath_First() as OccControlPath : null;
            if (cp != null && cp != _cpToMeasureFrom && path != null && path.HasControlPoint(_cpToMeasureFrom.ID) &&
                path.GetCylinderbyControlPoint(_cpToMeasureFrom) == path.GetCylinderbyControlPoint(cp))
            {
                return true;
            }
            return false;
        }

        // Gets point of the first selected control point from the selected path
        private void FindIndexOfControlPointInPolycylinderPoints(Point3[] points, out int pointToMeasureFrom)
        {
            pointToMeasureFrom = -1;

            // The loop does not stop at the first match, so if several interpolated points equal
            // the centre within tolerance, the last one is used.
            for (int i = 0; i < points.Length; i++)
            {
                if (points[i].EqualsWithEps(_cpToMeasureFrom.Center))
                {
                    pointToMeasureFrom = i;
                }
            }

            RedPillMod.Assert(pointToMeasureFrom >= 0, "dev.user", "Couldnt find first control point in polycylinder points. ");
        }


        //gets desired points on this segment and index of control point with which it could be swapped (in case its needed)
        private Point3 ComputeCurrentDesiredPosition(Point3[] points, List<OccControlPoint> cp, out int cpDesiredIndex, out int cpToMoveIndex, out int cpToMeasureFromIndex)
        {
            int pointToMeasureFrom;

            FindIndexOfControlPointInPolycylinderPoints(points, out pointToMeasureFrom);

            //retrieve index of control point which we will be using to move
            cpToMoveIndex = cp.IndexOf(_cpToMove);

            RedPillMod.Assert(cpToMoveIndex >= 0, "dev.user", "Couldnt find second control point in path control poinst. ");

            //retrieve index of control point from which we will measure distance
            cpToMeasureFromIndex = cp.IndexOf(_cpToMeasureFrom);

            RedPillMod.Assert(cpToMeasureFromIndex >= 0, "dev.user", "Couldnt find first control point in path control poinst. ");

            //used to tell us if start or end depends on the index above, basically it tells us direction
            int start = 1;
            if (cpToMeasureFromIndex > cpToMoveIndex)
            {
                start = -1;
            }

            //iterates through control points, through the entire path
            //until it reaches correct distance or over the bounds of the current segment of the control path
            cpDesiredIndex = cpToMeasureFromIndex + start;
            double sum = 0.0;
            double d = 0.0;

            int cpIndex = pointToMeasureFrom + start;

            while (cpIndex < points.Length && cpIndex >= 0)
            {
                // Each step adds the path's global addon to the raw chord length, so the walk
                // measures the same length that GetSegmentLength reports.
                var segmentLength =
                    _controlPath.ComputeGlobalAddonLength(Math3D.Distance(points[cpIndex - start], points[cpIndex]));
                // The target segment is the first one where the running total reaches the desired
                // distance; d is the fraction of that segment still needed. For example, sum 8,
                // segment 4 and desired 10 give d = 0.5.
                if (sum + segmentLength >= _desiredDistance)
                {
                    d = _desiredDistance - sum;
                    d /= segmentLength;
                    break;
                }

                // Passing an interpolated point that coincides with a control point moves the
                // expected slot for the moved point one control point further along the walk.
                var cpI = cp[cpDesiredIndex].Center;
                //if the next intersection is with an already present point, next control point can be one more
                if (cpI.EqualsWithEps(points[cpIndex]))
                {
                    cpDesiredIndex = cpDesiredIndex + start;
                }
                // sum the segment lengths
                sum += segmentLength;
                cpIndex += start;
            }

            // Reaching either end of the points before covering the distance means the distance is
            // longer than the path in that direction, so the command fails.
            if (cpIndex >= points.Length || cpIndex < 0)
            {
                RedPillMod.Assert(cpIndex < points.Length && !(cpIndex < 0), "dev.user", "Point index wrong, point index is outside of bounds. ");
                _failed = true;
                return new Point3();
            }

            //calculate point
            double x = (1 - d) * (points[cpIndex - start]).x + d * (points[cpIndex]).x;
            double y = (1 - d) * (points[cpIndex - start]).y + d * (points[cpIndex]).y;
            double z = (1 - d) * (points[cpIndex - start]).z + d * (points[cpIndex]).z;
            Point3 resultPoint = new Point3((float)x, (float)y, (float)z);


            // The check recomputes the length at the interpolated point, which only matches
            // exactly when the addon is linear in the chord length.
            double distance = sum + _controlPath.ComputeGlobalAddonLength(Math3D.Distance(resultPoint, points[cpIndex - start]));
            RedPillMod.Assert(Math.Abs(_desiredDistance - distance) < _precision, "dev.user", "ideal point is wrong. ");

            return resultPoint;
        }

        private void SwapControlPoints(List<OccControlPoint> cp, R3DPolycylinderBendChecking pol, int cpIndex1, int cpIndex2, bool undo = false)
        {
            if (!undo)
            {
                // The pair is stored reversed so that passing it straight back to this method
                // during Undo moves the point back to its first index.
                _cpSwapped.Add(new Tuple<int, int>(cpIndex2, cpIndex1));
            }
             
            var cpD = cp[cpIndex2];
            // The point is removed before it is inserted again at the other index, so the path's
            // relations are rebuilt for the new order.
            _controlPath.RemoveControlPoint(cpD.ID);
            _controlPath.InsertControlPointAndRelations(cpIndex1, cpD, pol);	
        }

        /// <summary>
        /// Calculates the new control point position based on selected control points and distance desired.
        /// </summary>
        private void MoveCpToDesiredDistance()
        {
            float currentD = 0;
            int iteration = 0;
            do
            {
                iteration++;
                // The loop is capped at 100 passes because each move changes the interpolated
                // points, and the distance may never settle within the precision.
                if (iteration > 100)
                {
                    RedPillMod.Assert(false, "dev.user", "Move command Iteration count too large: " + iteration + " -> divergence. ");
                    _failed = true;
                    return;
                }

                // The control points and interpolated points are read again on every pass, because
                // the previous move and any swap change them.
                var controlPoints = _controlPath.GetControlPoints(_polycylinder.ID);
                Point3[] points = _polycylinder.InterpolatedPoints;

                float sd = _controlPath.GetSegmentLength(_cpToMeasureFrom, _cpToMove);
                int indexD, indexDOld, cpI;
                
                Point3 idealPoint = ComputeCurrentDesiredPosition(points, controlPoints, out indexD, out indexDOld, out cpI);
                
                if (_failed)
                {
                    return;
                }
                

                //correct index of control point
                if (cpI > indexDOld)
                {
                    if (indexDOld > indexD)
                    {
                        indexD = indexD + 1;
                    }
                }
                else
                {
                    if (indexDOld < indexD)
                    {
                        indexD = indexD - 1;
                    }
                }



                //moving of the selected control point
                Point3 cpCenter = _cpToMove.Center;

                // An exact equal is the only early exit, so a target that differs by less than the
                // precision still triggers another move.
                if (idealPoint.Equals(_cpToMove.Center))
                {
                    return;
                }

                // With Alpha at 1 the point jumps straight to the computed position; a smaller
                // Alpha would only move it part of the way on each pass.
                new CmdD3DTransform(_organizer, _cpToMove, new Vector3(cpCenter + (Alpha * (idealPoint - cpCenter))), TransformTypeDesigner.Translation, false, false, true).Execute();
                // The order of control points is changed only after the move, when the point has
                // passed another control point along the path.
                if (indexD != indexDOld)
                {
                    SwapControlPoints(controlPoints, _polycylinder, indexDOld, indexD);
                }
                var graphicsControl = _organizer.CurrentView as GraphicsControl_New;
                if (graphicsControl != null) graphicsControl.UpdateScene(false);
                // The loop ends once the measured length along the path is within the precision of
                // the desired distance.
                currentD = _controlPath.GetSegmentLength(_cpToMeasureFrom, _cpToMove);
            } while (Math.Abs(_desiredDistance - currentD) > _precision);
        }
    }
}
