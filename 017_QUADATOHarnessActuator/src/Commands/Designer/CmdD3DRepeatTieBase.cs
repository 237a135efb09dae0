/*
 * Repeats a tie at a fixed spacing along every polycylinder of the bundle that holds it, as an
 * undoable command. CreateTies computes the positions and builds the new tie occurrences without
 * adding them anywhere. Redo then adds them to the organizer, inserts them into the bundle as
 * control points, links them and refreshes active dimensions; Undo reverses those steps. The map
 * of created ties is shared by all three, keyed first by polycylinder and then by insertion key.
 * _bundle must be set before CreateTies runs, because CreateTie sizes the renderables from the
 * bundle's radius.
 */
using System.Collections.Generic;
using System.Linq;


using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public abstract class CmdD3DRepeatTieBase : CmdD3DBaseWithOp
    {
        protected OccBundle _bundle;
        protected OccTie _tie;
        /// <summary>
        /// For each polycylinder, the new ties keyed by the control point index they are inserted
        /// at. The SortedDictionary keeps the keys ascending, and Redo inserts the ties in that
        /// order.
        /// </summary>
        protected Dictionary<R3DPolycylinderBendChecking, SortedDictionary<int,SortedOccurrences>> _createdTies;

        /// <summary>
        /// Spacing between neighbouring ties along a polycylinder.
        /// </summary>
        protected float _dist;
        protected int _count;

        public CmdD3DRepeatTieBase(FlexDesigner workspace): base(workspace, null)
        {

        }

        public override void Undo()
        {
            // Tree view updates stay suspended for the whole removal and are resumed just before
            // the final render.
            DisableTreeViewUpdate();
            base.Undo();
            _bundle.BeginEditSpecialRenderables();
            foreach (var cyl in _createdTies)
            {
                foreach (var tie in cyl.Value)
                {
                    // Each tie leaves the bundle's control points before its graphics are detached
                    // and its occurrence is removed, all inside one special-renderables edit.
                    _bundle.RemoveControlPoint(tie.Value.Occurrence.ID);
                    tie.Value.Occurrence.DetachGraphics();
                    _organizer.RemoveOccurrence(tie.Value);
                }
            }
            _bundle.EndEditSpecialRenderables();

            // Occurrences linked to the new ties, which Redo set up through SetupLinkedParts, are
            // removed in a separate step afterwards.
            _createdTies.Values
                        .SelectMany(vals => vals.Values)
                        .SelectMany(st => st.Linked)
                        .SelectMany(l => l.AllOccurrences)
                        .ForEach(_organizer.RemoveOccurrence);

            // Puts back the active dimensions that were saved before the ties were added.
            ADimHolder.RestoreOld();

            EnableTreeViewUpdate();
            RenderControl();
        }

        public override void Redo()
        {
            DisableTreeViewUpdate();
            base.Redo();
            _bundle.BeginEditSpecialRenderables();
            foreach (var cyl in _createdTies)
            {
                foreach (var tie in cyl.Value)
                {
                    OccControlPoint cp = tie.Value.Occurrence as OccControlPoint;
                    _organizer.AddOccurrence(tie.Value);
                    cp.AttachGraphics(null);
                    // Keys arrive in ascending order, so each insertion index already counts the
                    // ties inserted before it on this polycylinder (see PlaceTiesOnRend).
                    _bundle.InsertControlPointAndRelations(tie.Key, cp, cyl.Key, true);
                    _bundle.SetRadiusAtPoint(cp);
                }

                // The new ties of this polycylinder inherit the harness assignment of the template
                // tie.
                RelationsContructor.InheritHarness(_tie, cyl.Value.Values.Select(so => so.Occurrence));
            }
            _bundle.EndEditSpecialRenderables();

            // Linked parts for every new tie are set up in one batched update between BeginUpdate
            // and EndUpdate.
            var updater = new RelationsContructor(_organizer, true);
            updater.BeginUpdate();
            _createdTies.Values
                        .SelectMany(sd => sd.Values)
                        .ForEach(updater.SetupLinkedParts);

            updater.EndUpdate();
            // On the first Redo no new active dimensions are stored yet, so they are created, but
            // only when the designer has them enabled for this bundle. Later Redos restore the
            // ones stored then.
            if (ADimHolder.NewCount == 0)
            {
                if (Designer != null && Designer.ActiveDimensionsEnabled(_bundle))
                    ADimHolder.AddNewAD( _bundle.CreateActiveDimensions(), false);
            }
            else
            {
                ADimHolder.RestoreNew();
            }
            EnableTreeViewUpdate();
            RenderControl();
        }

        protected override string GetLrsKeyForDesc(int stage)
        {
            // The same description key is used at every stage.
            return "csdRepeatTie";
        }

        public override void Dispose()
        {
            // _createdTies stays null when the command never got as far as building ties.
            if (_createdTies != null)
            {
                foreach (var cylinder in _createdTies)
                {
                    foreach (var tie in cylinder.Value)
                    {
                        // Each tie is disposed with the command's undone state passed on.
                        tie.Value.Dispose(_unDone);
                    }

                    cylinder.Value.Clear();
                }
            }


            base.Dispose();
        }

        protected override CmdD3DBaseWithOp CloneCommand()
        {
            // No clone is offered for this command.
            return null;
        }

        /// <summary>
        /// Creates and positions new ties in bundle, along and on the same polycylinder as base tie.
        /// </summary>
        /// <param name="tie">Base tie</param>
        /// <param name="bundleOcc">Bundle containing tie</param>
        /// <param name="distance">Distance between ties</param>
        /// <returns>Newly created ties</returns>
        protected Dictionary<R3DPolycylinderBendChecking, SortedDictionary<int, SortedOccurrences>> CreateTies(OccTie tie, OccBundle bundleOcc, float distance)
        {
            // A copy of the bundle's polycylinders, so removing the start cylinder leaves the
            // bundle's own list untouched. Removing it keeps Add from receiving the same key
            // twice.
            List<R3DPolycylinderBendChecking> rendsToInsert = new List<R3DPolycylinderBendChecking>(bundleOcc.GetPolycylinders());
            Dictionary<R3DPolycylinderBendChecking, SortedDictionary<int,SortedOccurrences>> cylTieMap = new Dictionary<R3DPolycylinderBendChecking, SortedDictionary<int, SortedOccurrences>>();


            R3DPolycylinderBendChecking startCyl = bundleOcc.GetCylinderbyControlPoint(tie);
            rendsToInsert.Remove(startCyl);
            // On the tie's own polycylinder the spacing is anchored at the tie's control point.
            // Every other polycylinder gets ties centred along its length (startIndex -1).
            cylTieMap.Add(startCyl, PlaceTiesOnRend(bundleOcc.GetControlPointOrder(tie.ID), startCyl, distance, tie));

            foreach ( var cyl in rendsToInsert)
            {
                cylTieMap.Add(cyl, PlaceTiesOnRend(-1, cyl, distance, tie));
            }

            return cylTieMap;
        }

        /// <summary>
        /// Creates ties along the given polycylinder
        /// </summary>
        /// <param name="startIndex">Home index everything depends on</param>
        /// <param name="cyl">Polycylinder to place the ties on</param>
        /// <param name="distance"> Distance between ties </param>
        /// <param name="templateTie">Tie to copy</param>
        /// <returns>List of ties</returns>
        private SortedDictionary<int, SortedOccurrences> PlaceTiesOnRend(int startIndex, R3DPolycylinderInterpolated cyl,  float distance, OccTie templateTie)
        {
            SortedDictionary<int,SortedOccurrences>            result              = new SortedDictionary<int, SortedOccurrences>();
            int                             lowestIndex         = 0;
            //first positive direction, startpos -> end
            Point3                          outPos;
            double                          distFromStart;

            // A candidate closer than one tie width to a neighbouring polyline point is skipped.
            float minCpDistance = templateTie.Width;

            double                          startToEnd;
            double                          anchorToEnd;

            if (startIndex >= 0)
            {
                startToEnd = cyl.GetPointDistance(0, startIndex);
                anchorToEnd = cyl.GetPointDistance(startIndex, cyl.Count - 1);
                // Steps back from the anchor by whole spacings to a position below zero. For
                // example, startToEnd 25 and distance 10 give 25 - 3*10 = -5, so ties fall at 5
                // and 15 before the anchor at 25.
                distFromStart = startToEnd - ((int)(startToEnd / distance + 1) * distance);
                // When startToEnd is an exact multiple, for example 20 with distance 10, the
                // result is -10, which would put a tie at the very start. Resetting to 0 makes the
                // first tie fall at 10.
                if (distFromStart < 1e-5f - distance)
                    distFromStart = 0;
            }
            else
            {
                startToEnd = cyl.Length;
                // Centres the ties. Length 35 with distance 10 leaves a remainder of 5, so
                // distFromStart is 2.5 - 10 = -7.5 and ties fall at 2.5, 12.5, 22.5 and 32.5.
                distFromStart = 0.5d * (startToEnd - ((int)(startToEnd / distance) * distance)) - distance;
                if (distFromStart < 1e-5f - distance)
                    distFromStart = 0;
                // With anchorToEnd 0 the second loop's limit is the length, which the first loop
                // has already passed, so no second pass runs here.
                anchorToEnd = 0;

            }

            int max = cyl.Count;
            // Copy of the points, used for the spacing checks against neighbouring polyline
            // points.
            Point3[] pts = new Point3[max];

            for ( int i = 0; i < max; i++)
            {
                pts[i] = cyl[i];
            }
            // The first pass covers positions before the anchor, or the whole length when there is
            // no anchor. The 1e-5 margin keeps a position at the anchor itself out.
            while ( distFromStart + distance + 1e-5f < startToEnd)
            {
                // Passing the previous index lets the segment search resume where the last tie was
                // found, since positions only increase.
                lowestIndex = GetInsertIndex(distFromStart + distance, out outPos, lowestIndex, cyl);
                if ( !outPos.IsValid()  ||
                    (lowestIndex > 0 && Math3D.Distance( pts[lowestIndex-1],   outPos) < minCpDistance) ||
                     Math3D.Distance(pts[lowestIndex], outPos) < minCpDistance ||
                    (lowestIndex < max -1 && Math3D.Distance(pts[lowestIndex+1], outPos) < minCpDistance))
                {
                    distFromStart += distance;
                    continue;
                }

                // The segment end index plus the number of ties already placed on this
                // polycylinder gives where this tie lands once the earlier ones are inserted.
                int firstKey = lowestIndex + result.Count;

                result.Add(firstKey, CreateTie(outPos, templateTie.LibID, templateTie.LibVersion));

                distFromStart += distance;
            }
            // Steps over the anchor position, which already holds the template tie.
            distFromStart += distance;

            // Restarts the segment search at the segment that begins at the anchor point.
            lowestIndex = startIndex + 1;

            //then from start + 1 -> end + anchorToEnd
            while (distFromStart + distance < startToEnd  + anchorToEnd + 1e-5f )
            {
                lowestIndex = GetInsertIndex(distFromStart + distance, out outPos, lowestIndex, cyl);
                if ( !outPos.IsValid()           ||
                    (lowestIndex > 0   && Math3D.Distance(pts[lowestIndex-1],   outPos) < minCpDistance ) ||
                     Math3D.Distance(pts[lowestIndex], outPos) < minCpDistance   ||
                    (lowestIndex < max -1 && Math3D.Distance(pts[lowestIndex+1], outPos) < minCpDistance))
                {
                    distFromStart += distance;
                    continue;
                }

                int firstKey = lowestIndex + result.Count;

                result.Add(firstKey, CreateTie(outPos, templateTie.LibID, templateTie.LibVersion));

                distFromStart += distance;
            }
            return result;

        }

        /// <summary>
        /// Walks forward from the segment before lastIndex until a segment's cumulative length
        /// range contains distFromStart, or the last segment is reached, then interpolates the
        /// point at the remaining offset inside it. Returns the index of that segment's end point,
        /// which is the index a new point takes there.
        /// </summary>
        int GetInsertIndex( double distFromStart, out Point3 pos, int lastIndex, R3DPolycylinderInterpolated cyl)
        {
            pos = Point3.Invalid;
            // Starting one segment back covers a position that lies in the segment ending at
            // lastIndex.
            int currentIndex = lastIndex > 0 ? lastIndex - 1 : 0;
            double cylStart = cyl.GetPointDistance(0, currentIndex);
            double fromCylStart = cyl.GetPointDistance(currentIndex, currentIndex + 1) + cylStart;
            while((distFromStart < cylStart || distFromStart > fromCylStart) && currentIndex < cyl.Count - 2)
            {
                currentIndex++;
                cylStart = fromCylStart;
                fromCylStart += cyl.GetPointDistance(currentIndex, currentIndex + 1);
            }

            if ( currentIndex < cyl.Count - 1)
                pos = cyl.GetInterpolatedPt(currentIndex, distFromStart - cylStart);

            return ++currentIndex;
        }

        /// <summary>
        /// Creates a tie occurrence from the template's library entry and version and attaches its
        /// control point renderable at pos. The size ratio setting acts as a percentage of the
        /// bundle radius: radius 4 with ratio 50 gives 4 * 0.01 * 50 = 2.
        /// </summary>
        SortedOccurrences CreateTie(Point3 pos, string libID, int libVersion)
        {
            SortedOccurrences result = _organizer.OccurrenceFactory.CreateOccurrenceFromLibrary(libID, libVersion,
                                                                        Designer, false, QUADATO.Harness.Core.LibEntities.Enums.LinkType.Optional, false);

            (result.Occurrence as OccControlPoint).CreateAttachRenderable(pos, _bundle.Radius * 0.01f * ((FlexDesigner)_organizer).Settings.ControlPointSizeRatio);
            return result;
        }

    }
}
