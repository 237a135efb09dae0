using System;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings {

    /// <summary>
    /// Processor class for changing graphical representation of two dimensional loops.
    /// </summary>
    public class LoopRenderableProcessor {
        /// <summary>
        /// Root renderable of provided loop.
        /// </summary>
        private readonly IRenderable _rootRend;
        /// <summary>
        /// Number of points which represents outer shape of stitched loop.
        /// </summary>
        private readonly int _outerPoints;
        /// <summary>
        /// Number of points which represents inner shape of stitched loop.
        /// </summary>
        private readonly int _innerPoints;
        /// <summary>
        /// Type of loop.
        /// </summary>
        private readonly LoopDrawingType _drawingType;
        /// <summary>
        /// Life-cycle environment of given loop.
        /// </summary>
        private readonly LayerManager.DrawingEnvironment _drawingEnvironment;

        /// <summary>
        /// <see cref="LoopRenderableProcessor"/> constructor.
        /// </summary>
        /// <param name="rootRend"> Direct <see cref="IRenderable"/> representation of a loop. </param>
        /// <param name="drawingType"> Specified <see cref="LoopDrawingType"/>. </param>
        /// <param name="drawingEnvironment"> Specified <see cref="LayerManager.DrawingEnvironment"/>. </param>
        /// <param name="outerPoints"> Count of outer points. </param>
        /// <param name="innerPoints"> Count of inner points. </param>
        public LoopRenderableProcessor(IRenderable rootRend, LoopDrawingType drawingType, LayerManager.DrawingEnvironment drawingEnvironment, int outerPoints, int innerPoints) {
            // The root renderable is required because every lookup below searches its children.
            if (rootRend != null) {
                _rootRend = rootRend;
                _drawingType = drawingType;
                _outerPoints = outerPoints;
                _innerPoints = innerPoints;
                _drawingEnvironment = drawingEnvironment;
            }
            else {
                throw new ArgumentNullException("rootRend", "Renderable of a loop has not been provided.");
            }
        }

        /// <summary>
        /// Sets graphical line width for loop in outline mode.
        /// </summary>
        /// <param name="width"> Graphical line width. </param>
        public void SetPolygonWidth(ValueHolder width) {
            R2DPolygon loopOutline = GetOutlinePolygon();
            // The polygon width is applied only in the cable drawing environment; the circle width
            // is applied in every environment.
            if (loopOutline != null && _drawingEnvironment == LayerManager.DrawingEnvironment.CableDrawing) {
                loopOutline.DoNotIgnoreZoomable = true;
                loopOutline.ZoomableLineWidth = true;
                loopOutline.Width_VH = width;
            }

            var loopOutlineCircle = GetOutlineCircle();
            if (loopOutlineCircle != null) {
                loopOutlineCircle.DoNotIgnoreZoomable = true;
                loopOutlineCircle.ZoomableLineWidth = true;
                // The circle takes only the numeric value, so the unit in the holder is ignored
                // here.
                loopOutlineCircle.Width = (float) width.NumVal;
            }
        }

        /// <summary>
        /// Sets graphical color for loop in outline mode.
        /// </summary>
        /// <param name="color"> Graphical color. </param>
        public void SetPolygonColor(FlexColor color) {
            R2DPolygon loopOutline = GetOutlinePolygon();
            R2DCircle loopOutlineCircle = GetOutlineCircle();
            if (loopOutline != null) {
                loopOutline.Color = color;
            }

            if (loopOutlineCircle != null) {
                loopOutlineCircle.Color = color;
            }
        }

        /// <summary>
        /// Sets loop fill.
        /// </summary>
        /// <param name="fill"> <see cref="FlexFill"/> with fill settings. </param>
        public void SetFill(FlexFill fill) {
            R2DPolygon loopOutline = GetOutlinePolygon();
            if (loopOutline != null) {
                // The fill object is assigned only when enabled; disabling keeps the previous fill
                // and just switches it off.
                if (fill.Enable) {
                    loopOutline.FillEnable = true;
                    loopOutline.Fill = fill;
                }
                else {
                    loopOutline.FillEnable = false;
                }
            }
        }
        /// <summary>
        /// 'mirrors' the drawing of loop across axis defined by provided position.
        /// </summary>
        /// <param name="position"> Requested position of loop. </param>
        public void SetPosition(LoopPosition position) {
            // Mirroring is its own inverse, so applying it when already in place would flip the
            // loop back.
            if (Position == position) {
                return;
            }

            if (_drawingType == LoopDrawingType.Wire) {
                R2DCircle circle = GetOutlineCircle();
                R2DCircle topCircle = GetTopCircle();
                R2DCircle bottomCircle = GetBottomCircle();
                if (circle != null && topCircle != null && bottomCircle != null) {
                    Point3 center = circle.Center;
                    // Negating Y mirrors each circle across the X axis.
                    circle.Center = new Point3(center.X, -1 * center.Y, center.Z);
                    center = topCircle.Center;
                    topCircle.Center = new Point3(center.X, -1 * center.Y, center.Z);
                    center = bottomCircle.Center;
                    bottomCircle.Center = new Point3(center.X, -1 * center.Y, center.Z);
                }
            }
            else {
                R2DPolygon polygon = GetOutlinePolygon();
                R2DCircle topCircle = GetTopCircle();
                R2DCircle bottomCircle = GetBottomCircle();
                // The polygon is mirrored only when both marker circles are present.
                if (polygon != null && topCircle != null && bottomCircle != null) {
                    Matrix4 matrix = Matrix4.FromScale(new Vector3(1f, -1f, 1f));
                    Point3List transformedPolygonPoints = polygon.Points.ToTransformed(matrix);
                    polygon.Points = transformedPolygonPoints;
                    // Marker positions follow the point order: a quarter and just under half of
                    // the list. For 40 points these are indices 10 and 19.
                    topCircle.Center = transformedPolygonPoints[transformedPolygonPoints.Count / 4];
                    bottomCircle.Center = transformedPolygonPoints[transformedPolygonPoints.Count / 2 - 1];
                }
            }
        }

        /// <summary>
        /// Sets loop graphical representation outer and inner diamater
        /// </summary>
        /// <param name="outerDiameter">New loop outer diameter.</param>
        /// <param name="innerDiameter">New loop inner diameter.</param>
        public void SetDiameters(float outerDiameter, float innerDiameter) {
            if (_drawingType == LoopDrawingType.Wire) {
                R2DCircle wireOutlineCircle = GetOutlineCircle();
                if (wireOutlineCircle != null) {
                    wireOutlineCircle.Radius = 0.5f * outerDiameter;
                    // Keeps the circle on its current side of the X axis, touching the origin. For
                    // a diameter of 10 the center becomes (0, 5) or (0, -5).
                    wireOutlineCircle.Center = (Point3)(wireOutlineCircle.Center.Y > 0 ? 0.5f * outerDiameter * Vector3.UnitY : 0.5f * outerDiameter * Vector3.NegativeUnitY);
                }
            }
            else {
                LoopOutlines loopOutlines = LoopGetOutlines();
                R2DPolygon loopOutlinesPolygon = GetOutlinePolygon();
                R2DCircle loopOutlineCircle = GetTopCircle();
                // Nothing changes unless the polygon splits into the expected outer and inner
                // point counts.
                if (loopOutlinesPolygon != null && loopOutlines != null && loopOutlines.IsValid) {
                    Point3List scaledOuterOutline = ChangeRadiusForOutlinePoints(loopOutlines.OuterOutline, 0.5f * outerDiameter);
                    Point3List scaledInnerOutline = ChangeRadiusForOutlinePoints(loopOutlines.InnerOutline, 0.5f * innerDiameter);
                    var centered = Center(scaledOuterOutline, scaledInnerOutline, 0.5f * outerDiameter, 0.5f * innerDiameter);
                    Point3List joinedOutlinePointsCentered = JoinOutlinePoints(centered.Item1, centered.Item2);
                    if (loopOutlineCircle != null) {
                        // The top marker goes to the middle point of the new outer outline.
                        loopOutlineCircle.Center = centered.Item1[centered.Item1.Count / 2];
                    }
                    loopOutlinesPolygon.Points = joinedOutlinePointsCentered;
                }
            }
        }

        /// <summary>
        /// Gets position of loop.
        /// </summary>
        /// <returns><see cref="LoopPosition.Above"/> or <see cref="LoopPosition.Bellow"/> depending on direction of loops drawing</returns>
        public LoopPosition Position {
            get {
                R2DCircle topCircle = GetTopCircle();
                R2DCircle bottomCircle = GetBottomCircle();
                if (topCircle != null && bottomCircle != null) {
                    // Centers are compared after applying each circle's transform, so a
                    // transformed circle reports its drawn position.
                    Point3 topCenter = topCircle.Transform.Matrix * topCircle.Center;
                    Point3 bottomCenter = bottomCircle.Transform.Matrix * bottomCircle.Center;
                    if (topCenter.y > bottomCenter.y) {
                        return LoopPosition.Above;
                    }

                    return LoopPosition.Bellow;
                }

                // Without both marker circles the loop is reported as above.
                return LoopPosition.Above;
            }
        }

        /// <summary>
        /// Centers provided outer and inner outlines.
        /// </summary>
        /// <param name="outerOutline"> Outer outline </param>
        /// <param name="innerOutline"> Inner outline. </param>
        /// <param name="outerRadius"> Current outer radius. </param>
        /// <param name="innerRadius"> Current inner radius. </param>
        /// <returns> Tuple of transformled outer and inner outline. </returns>
        private Tuple<Point3List, Point3List> Center(Point3List outerOutline, Point3List innerOutline, float outerRadius, float innerRadius) {
            // The center comes from the outer outline only, so both outlines move by the same
            // offset and stay aligned.
            Point2 outlineCenter = GetCenterForOutlinePoints(outerOutline);
            Point3[] transformedOuterOutlinesPoints = outerOutline.ToArray();
            Point3[] transformedInnerOutlinesPoints = innerOutline.ToArray();
            Math3D.TranslatePoints(transformedOuterOutlinesPoints, -outlineCenter.ToVector3());
            Math3D.TranslatePoints(transformedInnerOutlinesPoints, -outlineCenter.ToVector3());
            if (_drawingType == LoopDrawingType.Wire) {
                // After moving to the origin, the outline is shifted along its former center
                // direction. For wire loops the shift equals the outer radius.
                Math3D.TranslatePoints(transformedOuterOutlinesPoints, outerRadius * outlineCenter.ToVector3().ToNormalized());
                Math3D.TranslatePoints(transformedInnerOutlinesPoints, outerRadius * outlineCenter.ToVector3().ToNormalized());
            }
            else {
                // Other loops shift by the mid radius. For radii 6 and 4 that is 4 + 0.5 * 2 = 5.
                Math3D.TranslatePoints(transformedOuterOutlinesPoints, (innerRadius + 0.5f * (outerRadius - innerRadius)) * outlineCenter.ToVector3().ToNormalized());
                Math3D.TranslatePoints(transformedInnerOutlinesPoints, (innerRadius + 0.5f * (outerRadius - innerRadius)) * outlineCenter.ToVector3().ToNormalized());
            }

            return new Tuple<Point3List, Point3List>(transformedOuterOutlinesPoints.ToPoint3List(), transformedInnerOutlinesPoints.ToPoint3List());
        }

        /// <summary>
        /// Gets <see cref="R2DCircle"/> representing outer circle of wire type loop.
        /// </summary>
        /// <returns> <see cref="R2DCircle"/> or null if not found. </returns>
        private R2DCircle GetOutlineCircle() {
            return _rootRend.ChildrenFlat()
                .OfType<R2DCircle>()
                .FirstOrDefault(circle => circle.Name == "outline_circle");
        }

        /// <summary>
        /// Gets <see cref="R2DPolygon"/> representing loop.
        /// </summary>
        /// <returns> <see cref="R2DPolygon"/> or null if not found. </returns>
        private R2DPolygon GetOutlinePolygon() {
            // Expects a single polygon under the root; other results are left to
            // SingleOrDefaultSafe.
            return _rootRend.ChildrenFlat().OfType<R2DPolygon>().SingleOrDefaultSafe();
        }

        /// <summary>
        /// Gets <see cref="R2DCircle"/> representing top drawing circle.
        /// </summary>
        /// <returns> <see cref="R2DCircle"/> or null if not found. </returns>
        private R2DCircle GetTopCircle() {
            return _rootRend.ChildrenFlat()
                .OfType<R2DCircle>()
                .FirstOrDefault(circle => circle.Name == "top_circle");
        }

        /// <summary>
        /// Gets <see cref="R2DCircle"/> representing bottom drawing circle.
        /// </summary>
        /// <returns> <see cref="R2DCircle"/> or null if not found. </returns>
        private R2DCircle GetBottomCircle() {
            return _rootRend.ChildrenFlat()
                .OfType<R2DCircle>()
                .FirstOrDefault(circle => circle.Name == "bottom_circle");
        }


        /// <summary>
        /// Gets deconstructed loops points.
        /// </summary>
        /// <returns> <see cref="LoopOutlines"/>. </returns>
        public LoopOutlines LoopGetOutlines() {
            R2DPolygon polygon = GetOutlinePolygon();
            if (polygon != null) {
                Point3List loopPolygonPoints = polygon.Points;
                // The polygon holds the outer points first and then the inner points; any other
                // count yields empty, invalid outlines.
                if (loopPolygonPoints.Count == _outerPoints + _innerPoints) {
                    return new LoopOutlines() {
                        OuterOutline = loopPolygonPoints.GetRange(0, _outerPoints).ToPoint3List(),
                        InnerOutline = loopPolygonPoints.GetLast(_innerPoints).ToPoint3List()
                    };
                }
            }

            return new LoopOutlines();
        }

        /// <summary>
        /// Joins provided outline points into one list of points.
        /// </summary>
        /// <param name="outlinePoints1"> List of points which represents first part of outline. </param>
        /// <param name="outlinePoints2"> List of points which represents second part of outline. </param>
        /// <returns> Joined <see cref="Point3List"/>. </returns>
        public Point3List JoinOutlinePoints(Point3List outlinePoints1, Point3List outlinePoints2) {
            Point3List joinedOutlinePoints = new Point3List(outlinePoints1);
            joinedOutlinePoints.AddRange(outlinePoints2);
            return joinedOutlinePoints;
        }


        /// <summary>
        /// Gets approximate outline center from list of points.
        /// </summary>
        /// <param name="outlinePoints"> List of points.</param>
        /// <returns><see cref="Point2"/> Center.</returns>
        public Point2 GetCenterForOutlinePoints(Point3List outlinePoints) {
            if (outlinePoints != null && outlinePoints.Count > 1) {
                // Assumes the first point and the middle point are opposite each other, so their
                // midpoint approximates the center.
                return Math2D.GetCenterPoint(outlinePoints[0], outlinePoints[outlinePoints.Count / 2]).ToPoint2();
            }

            // Fewer than two points give no center, which makes radius changes return the input
            // unchanged.
            return Point2.Invalid;
        }

        /// <summary>
        /// Scales outline points to given new outline radius.
        /// </summary>
        /// <param name="outlinePoints"> Outline points. </param>
        /// <param name="newRadius"> New radius. </param>
        /// <returns> Transformed <see cref="Point3List"/>.</returns>
        public Point3List ChangeRadiusForOutlinePoints(Point3List outlinePoints, float newRadius) {
            Point2 center = GetCenterForOutlinePoints(outlinePoints);
            if (center.IsValid()) {
                float currentRadius = GetRadiusForOutlinePoints(outlinePoints);
                // A near-zero radius would make the scaling factor blow up, so the points are
                // returned unchanged.
                if (currentRadius.IsCloseToZero()) {
                    return outlinePoints;
                }

                // For a current radius of 4 and a new radius of 6, points scale by 1.5 about the
                // center.
                float scalingFactor = newRadius / currentRadius;
                Point3[] transformedOutlinePoints = outlinePoints.ToArray();
                // Translating to the origin first makes the scaling happen about the outline
                // center rather than the drawing origin.
                Math3D.TranslatePoints(transformedOutlinePoints, -center.x, -center.y, 0f);
                Math3D.ScalePoints(transformedOutlinePoints, scalingFactor, scalingFactor, 1f);
                Math3D.TranslatePoints(transformedOutlinePoints, center.x, center.y, 0f);
                return new Point3List(transformedOutlinePoints);
            }

            return outlinePoints;
        }

        /// <summary>
        ///  Gets radius from list of points.
        /// </summary>
        /// <param name="outlinePoints"> List of outline points.</param>
        /// <returns> Radius.</returns>
        public float GetRadiusForOutlinePoints(Point3List outlinePoints) {
            if (outlinePoints != null && outlinePoints.Count > 1) {
                // Half the distance from the first point to the middle point, matching the center
                // estimate above.
                return 0.5f * Math2D.GetPointPointDistance(outlinePoints[0], outlinePoints[outlinePoints.Count / 2]);
            }

            return 0f;
        }
    }
}
