/*
 * Shows floating length labels for the control paths affected by a selection. The labels are drawn
 * in the current view's window space and placed on a circle around the view centre.
 * SetUpDynamicAnnotations builds one label per qualifying path, registers it, lays the labels out
 * and subscribes to camera updates, so every camera move re-runs the layout.
 * CleanUpDynamicAnnotations removes and disposes the labels and detaches that handler, so each
 * set-up call needs a later clean-up. UpdateDynamicAnnotations refreshes the text and layout of
 * the existing labels. The layout points each label at a selected or end control point, then sorts
 * the labels by angle and pushes neighbours apart where their boxes overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class DynamicAnnotationManager
    {
        private readonly FlexBaseOrganizer _organizer;
        /// <summary>
        /// Null until set-up or clean-up first creates it, so UpdateDynamicAnnotations needs one of
        /// those calls before it, since it iterates the list without a null check.
        /// </summary>
        private List<DynamicAnnotation> _dynamicLengthAnnotations;

        /// <summary>
        /// Read afresh on each access, so clean-up removes labels from whichever view is current at
        /// that moment.
        /// </summary>
        private IGraphicsControl GraphicsControl => _organizer.CurrentView;

        public DynamicAnnotationManager(FlexBaseOrganizer organizer)
        {
            _organizer = organizer;
        }

        public void SetUpDynamicAnnotations(List<BaseGraphOcc> occList)
        {
            if (_dynamicLengthAnnotations == null)
            {
                _dynamicLengthAnnotations = new List<DynamicAnnotation>();
            }

            // Only paths flagged as having a length annotation get a label.
            var cableList = GetAffectedControlPaths(occList).Where(p => p.HasLengthAnnotation).ToList();

            if (cableList.IsEmpty())
            {
                return;
            }

            //prevent excessive number of annotations
            const int cMaxNumAnnotations = 10;
            // More than ten qualifying paths give no labels at all, rather than the first ten.
            if (cableList.Count > cMaxNumAnnotations)
            {
                return;
            }

            foreach (OccControlPath occLine in cableList)
            {
                var prop = new Property(new PropDef(UNIT_CLASS.LENGTH, "", PROP_TYPE.STRING), occLine.Length_VH);
                prop.SetUpStrVal();
                // The label colour defaults to the path's major colour, and a bundle whose
                // material has a diffuse colour uses that colour instead.
                var col = occLine.Color.Major;

                if (occLine is OccBundle bundle)
                {
                    Material material = bundle.GetMaterial();

                    if (material != null)
                    {
                        if (material.Diffuse.HasValue)
                        {
                            col = (FlexColor)material.Diffuse.Value;
                        }
                    }
                }

                //add to list and then screen space renderables
                var renderable = new R3DWindowAnnotation(GetFormatedText(occLine), Point3.Zero, GraphicsControl);
                // The font comes from the current project's settings.
                renderable.Style.ChangeFont(FlexProject.CurrentProject.Settings.LengthAnnotationsFont, false);
                renderable.Register();
                renderable.BackgroundColor = col;
                // Text is white on dark backgrounds and black otherwise; for example, a luminance
                // of 0.3 gives white and 0.7 gives black.
                renderable.TextColor = col.Luminance < 0.5 ? FlexColor.White : FlexColor.Black;
                renderable.LineColor = col;
                renderable.LineWidth = 1;
                renderable.BorderWidth = 1;
                // Position and target start at the origin, and LayoutDynamicAnnotations gives them
                // real values below.
                renderable.Target = Point3.Zero;

                GraphicsControl.WindowSpaceUniform.Add(renderable);

                // Pairs the path with its label, so that update and layout can re-read the path's
                // values later.
                _dynamicLengthAnnotations.Add(new DynamicAnnotation(occLine, renderable));
            }

            // Renders once with redraw disabled before the first layout, which reads each label's
            // bounding box.
            GraphicsControl.AllowRedraw = false;
            GraphicsControl.Render(false);
            GraphicsControl.AllowRedraw = true;

            LayoutDynamicAnnotations();

            //get notification of any camera updates and relayout renderables
            GraphicsControl.CameraUpdated += CameraChangedHandler;
        }

        public void CleanUpDynamicAnnotations()
        {
            // Lets clean-up run before any set-up, working on an empty list.
            if (_dynamicLengthAnnotations == null)
            {
                _dynamicLengthAnnotations = new List<DynamicAnnotation>();
            }

            // Removes the labels from the window-space list before disposing them, so no render
            // touches a disposed renderable.
            GraphicsControl.WindowSpaceUniform.Remove(_dynamicLengthAnnotations.Select(da => da.Renderable));
            foreach (DynamicAnnotation da in _dynamicLengthAnnotations)
            {
                da.Renderable.Dispose();
            }

            // Emptying the list makes any later layout return early until the next set-up.
            _dynamicLengthAnnotations.Clear();

            // Redraws now that the labels are gone.
            GraphicsControl.Render();

            // Unregister the event handler
            GraphicsControl.CameraUpdated -= CameraChangedHandler;
        }

        /// <summary>
        /// Re-formats each label from the path's current values, then lays them out again because
        /// the sizes of the labels can change.
        /// </summary>
        public void UpdateDynamicAnnotations()
        {
            foreach (DynamicAnnotation da in _dynamicLengthAnnotations)
            {
                da.Renderable.Text = GetFormatedText(da.Occurrence);
            }

            LayoutDynamicAnnotations();
        }

        /// <summary>
        /// Builds the name, truncated to 20 characters, followed by three spaces and the control
        /// length, and adds " / required fixed length" only for fixed-length paths; for example,
        /// "W1   120 / 150".
        /// </summary>
        private string GetFormatedText(OccControlPath occPath)
        {
            string name = occPath.Name.Truncate(20, "");
            string controlLength = occPath.Length_VH.ToValueString(UNIT_CLASS.LENGTH);
            string requiredFixedLength = occPath.RequiredFixedLength.ToValueString(UNIT_CLASS.LENGTH);

            if (!occPath.HasFixedLength)
            {
                return $"{name}   {controlLength}";
            }

            return $"{name}   {controlLength} / {requiredFixedLength}";
        }

        // called when the camera moves and the renderables need relayout
        private void CameraChangedHandler(Object sender, EventArgs e)
        {
            LayoutDynamicAnnotations();
        }

        /// <summary>
        /// Stretches the longer window axis: with aspect 2, (1,1) becomes (2,1), and with aspect
        /// 0.5, y is divided by 0.5, so (1,1) becomes (1,2).
        /// </summary>
        private Point2 CorrectWindowAspect(Point2 point, float aspect)
        {
            if (aspect > 1.0f)
            {
                point.x *= aspect;
            }
            else
            {
                point.y /= aspect;
            }

            return point;
        }

        /// <summary>
        /// Undoes CorrectWindowAspect using a = 1/aspect: with aspect 2, a is 0.5 and (2,1) returns
        /// to (1,1); with aspect 0.5, a is 2 and (1,2) returns to (1,1).
        /// </summary>
        private Point2 UncorrectWindowAspect(Point2 point, float aspect)
        {
            const int defaultAspect = 1;
            float a = defaultAspect / aspect;

            if (aspect > 1.0f)
            {
                point.x *= a;
            }
            else
            {
                point.y /= a;
            }

            return point;
        }

        /// <summary>
        /// Put the dynamic length annotations in a circle - avoiding overlap if possible
        /// </summary>
        private void LayoutDynamicAnnotations()
        {
            if (_dynamicLengthAnnotations == null ||
                _dynamicLengthAnnotations.Count == 0)
            {
                return;
            }

            // use aspect to correct some calcs for the window space
            float aspect = (float)GraphicsControl.GetWindowAspectRatio();
            const int diameterMaxRent = 2;
            // The clip box runs from -1 to 1 on each axis, a span of 2, and correcting it gives
            // the aspect-stretched span; for example, aspect 2 gives (4,2).
            Point3 roofRent = (Point3)CorrectWindowAspect(new Point2(diameterMaxRent, diameterMaxRent), aspect);

            // bounding boxes
            const int defaultDimension = 0;
            // Finds the largest width and the largest height over all labels, not the box of any
            // one label.
            float boundsMaxX = defaultDimension, boundsMaxY = defaultDimension;
            foreach (DynamicAnnotation fp in _dynamicLengthAnnotations)
            {
                Box bb = fp.Renderable.BoundingBoxLocalAnnotation;

                if (bb.Width > boundsMaxX)
                {
                    boundsMaxX = bb.Width;
                }

                if (bb.Height > boundsMaxY)
                {
                    boundsMaxY = bb.Height;
                }
            }

            // max allowed size
            Point3 reduced = (Point3)UncorrectWindowAspect(new Point2(roofRent.X - boundsMaxX, roofRent.Y - boundsMaxY), aspect);

            // The radius is half the smaller reduced span, which leaves room for the largest
            // label. For example, with aspect 1 and a largest box of 0.4 by 0.2, the spans are 1.6
            // and 1.8 and the radius is 0.8.
            var circle = new Circle2(Point2.Zero, 0.5f * Math.Min(reduced.X, reduced.Y));

            // sort the annotations
            var angleComparer = Comparer<DynamicAnnotation>.Create((da1, da2) =>
            {
                // Angles are wrapped into the range 0 to 2π before they are compared, so the sort
                // walks once around the circle by increasing angle.
                float delta1 = da1.PositionPolar.Angle.AngleWrapTo2Pi();
                float delta2 = da2.PositionPolar.Angle.AngleWrapTo2Pi();

                return Comparer<float>.Default.Compare(delta1, delta2);
            });

            foreach (DynamicAnnotation da in _dynamicLengthAnnotations)
            {
                OccControlPath controlPath = da.Occurrence;

                // A cable takes its control points from its top cable entity. A cable without one
                // is skipped, so its label is not repositioned in this pass.
                if (da.Occurrence is OccCable tubeCord)
                {
                    controlPath = tubeCord.GetTopCableEntity() as OccControlPath;

                    if (controlPath == null)
                    {
                        continue;
                    }
                }

                // Maps control-point ids to occurrences and drops any that are not control points.
                IEnumerable<OccControlPoint> occControlPointsSelected = controlPath.GetAllControlPoints()
                    .Select(id => GetOccurrenceById(id)).OfType<OccControlPoint>();

                List<OccControlPoint> occControlPoints = occControlPointsSelected.ToList();

                // The first selected control point, if any, decides where the label points.
                OccControlPoint selectedControlPoint = occControlPoints.FirstOrDefault(cp => cp.IsSelected);

                Point2 position;
                Point2 targetPosition;

                if (selectedControlPoint != null)
                {
                    targetPosition = GraphicsControl.WorldToWindow(selectedControlPoint.Center).ToPoint2();

                    // The label sits where the ray from the window centre toward the target meets
                    // the circle. When there is no intersection, FirstOrDefault yields the default
                    // point.
                    position = new Ray2(Point2.Zero, targetPosition.ToVector2().ToNormalized())
                        .Intersect(circle).FirstOrDefault();
                }
                else
                {
                    const int assignDefaultPoint = 0;
                    Point3 pos1 = Point3.Zero;
                    Point3 pos2 = Point3.Zero;

                    // With no control points, both ends stay at the world origin.
                    if (occControlPoints.Count > assignDefaultPoint)
                    {
                        pos1 = occControlPoints[0].Center;
                        pos2 = occControlPoints[occControlPoints.Count - 1].Center;
                    }

                    Vector3 target1 = GraphicsControl.WorldToWindow(pos1).ToVector3();
                    Vector3 target2 = GraphicsControl.WorldToWindow(pos2).ToVector3();
                    var ray1 = new Ray2(Point2.Zero, target1.ToVector2().ToNormalized());
                    var ray2 = new Ray2(Point2.Zero, target2.ToVector2().ToNormalized());

                    Point2 pos1Intersect = ray1.Intersect(circle).FirstOrDefault();
                    Point2 pos2Intersect = ray2.Intersect(circle).FirstOrDefault();

                    // Prefers an end that is on screen. When both are on screen, it uses the end
                    // nearer its point on the circle. When both are off screen, or only the second
                    // is on screen, it uses the second end.
                    var clipAABB = new AABB2(-Point2.Ones, Point2.Ones);
                    bool isPoint1Outside = !clipAABB.Contains(target1.ToPoint2());
                    bool isPoint2Outside = !clipAABB.Contains(target2.ToPoint2());
                    // True when the first end lies nearer its circle point than the second end
                    // lies to its own.
                    bool dir = ((Point3)target1).DistanceSquared((Point3)pos1Intersect) < ((Point3)target2).DistanceSquared((Point3)pos2Intersect);

                    if ((!isPoint1Outside && isPoint2Outside) ||
                        (!isPoint1Outside && !isPoint2Outside && dir))
                    {
                        position = pos1Intersect;
                        targetPosition = target1.ToPoint2();
                    }
                    else
                    {
                        position = pos2Intersect;
                        targetPosition = target2.ToPoint2();
                    }
                }

                // These are window-space values that have not yet been aspect-corrected; the final
                // loop corrects them.
                da.Position = position;
                da.TargetPosition = targetPosition;
            }

            //resolve any overlaps
            _dynamicLengthAnnotations.Sort(angleComparer);
            int count = _dynamicLengthAnnotations.Count;

            // Compares each label with the next one in angle order, and the last with the first. A
            // label moved here becomes the first label of the next iteration, so the shifts carry
            // forward.
            for (int i = 0; i < count; i++)
            {
            //wrap
                DynamicAnnotation da1 = _dynamicLengthAnnotations[i % count];
                DynamicAnnotation da2 = _dynamicLengthAnnotations[(i + 1) % count];
                Point2 p1 = da1.Position;
                Point2 p2 = da2.Position;

                Box bb1 = da1.Renderable.BoundingBoxLocalAnnotation;
                Box bb2 = da2.Renderable.BoundingBoxLocalAnnotation;

                // make a margin around the boxes as they overlap with their different aspect ratios
                const float factorWithRespect = 1.25f;
                // The margin is 5% of the two heights times 1.25; for example, heights of 0.1 and
                // 0.1 give 0.0125.
                float margin = 0.05f * (bb1.Height + bb2.Height) * factorWithRespect;

                AABB2 aabb1 = AABB2.CreateFromCenterHalfDimensions(p1, bb1.Width * 0.5f + margin, bb1.Height * 0.5f + margin);
                AABB2 aabb2 = AABB2.CreateFromCenterHalfDimensions(p2, bb2.Width * 0.5f + margin, bb2.Height * 0.5f + margin);

                if (aabb1.Intersects(aabb2))
                {
                    // The separation needed between the two centres is half the summed padded
                    // sizes plus the margin, taken back through UncorrectWindowAspect.
                    float deltaX = 0.5f * (aabb1.Width + aabb2.Width + margin);
                    float deltaY = 0.5f * (aabb1.Height + aabb2.Height + margin);

                    Point2 sBar = UncorrectWindowAspect(new Point2(deltaX, deltaY), aspect);

                    // Four lines offset from the first label by that separation. Where each meets
                    // the circle gives a candidate spot for the second label.
                    var lineTop = new Line2(new Point2(p1.x, p1.y + sBar.y), Vector2.UnitX);
                    var lineBot = new Line2(new Point2(p1.x, p1.y - sBar.y), Vector2.UnitX);
                    var lineRight = new Line2(new Point2(p1.x + sBar.x, p1.y), Vector2.UnitY);
                    var lineLeft = new Line2(new Point2(p1.x - sBar.x, p1.y), Vector2.UnitY);

                    var candidates = new List<Point2>();

                    candidates.Add(lineTop.Intersect(circle));
                    candidates.Add(lineBot.Intersect(circle));
                    candidates.Add(lineRight.Intersect(circle));
                    candidates.Add(lineLeft.Intersect(circle));

                    // Picks the candidate with the smallest positive angular step away from the
                    // first label. Candidates at zero or negative difference score float.MaxValue,
                    // so a move goes forward around the circle.
                    Point2 candidate = candidates.MinElement(pt =>
                    {
                        var pos = new Point2Polar(pt);
                        float delta = p1.ToPoint2Polar().Angle.GetMinimalAngleDifference(pos.Angle);

                        if (delta <= 0.0f)
                        {
                            return float.MaxValue;
                        }

                        return delta;
                    });

                    da2.Position = candidate;

                    Point2Polar polarCandidate = candidate.ToPoint2Polar();
                    // The angle the second label's new spot lies from the first label, applied
                    // below to the labels that follow.
                    float deltaAngle = p1.ToPoint2Polar().GetMinimalAngleTo(polarCandidate);

                    //adjust rest of chain
                    const int chainTwo = 2;
                    // Labels after the moved one are rotated by the same angle so the chain keeps
                    // its spacing.
                    for (int j = i + chainTwo; j < count; j++)
                    {
                        DynamicAnnotation daN = _dynamicLengthAnnotations[j % count];
                        float posAngle2 = daN.PositionPolar.Angle.AngleWrapTo2Pi();

                        //once we are done, exit
                        if (posAngle2 + deltaAngle < 2.0f * (float)Math.PI && posAngle2 > polarCandidate.Angle.AngleWrapTo2Pi())
                        {
                            // Stops at the first label that already lies beyond the new spot and
                            // would stay below 2π after the shift.
                            break;
                        }

                        // Keeps the radius and stores the shifted angle wrapped with
                        // AngleWrapToPi.
                        daN.PositionPolar = new Point2Polar(daN.PositionPolar.Radius, (posAngle2 + deltaAngle).AngleWrapToPi());
                    }
                }
            }

            //now put into world space coords
            foreach (DynamicAnnotation fp in _dynamicLengthAnnotations)
            {
                // Correcting the aspect maps the layout back to window coordinates. The target is
                // stored relative to the text position.
                fp.Renderable.TextPosition = (Point3)CorrectWindowAspect(fp.Position, aspect);
                fp.Renderable.Target = (Point3)CorrectWindowAspect(fp.TargetPosition, aspect) - fp.Renderable.TextPosition;
            }

            // Redraws once after all labels have moved.
            GraphicsControl.Render(false);
        }

        /// <summary>
        /// Get affected control paths
        /// "normal" selection - any affecteds
        /// "normal" drag selection - control paths only when the drag operation ends, ie. dont get paths till later
        /// "during a drag" - control paths only to follow the drag, so check for those and then apply as required
        /// </summary>
        private IEnumerable<OccControlPath> GetAffectedControlPaths(List<BaseGraphOcc> occList)
        {
            var relatedObjects = new List<DynamicCommandItem>();

            foreach (BaseGraphOcc occ in occList)
            {
                // Gathers the selection-related items for every occurrence; FixedLengthsHelper
                // then picks the control paths from them.
                relatedObjects.AddRange(_organizer.InvokeRelatedObjectsOcc(occ, occ.ID, RelationAction.Selection));
            }

            return FixedLengthsHelper.GetAffectedControlPaths(relatedObjects);
        }

        /// <summary>
        /// shortand get occ via id because the alternative is tedious
        /// </summary>
        private BaseOccurrence GetOccurrenceById(string id)
        {
            return _organizer.GetOccurrenceByID(id);
        }
    }
}
