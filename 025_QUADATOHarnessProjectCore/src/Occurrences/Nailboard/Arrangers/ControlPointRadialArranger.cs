/*
 * Finds which candidate directions around a control point are not blocked by the symbols attached
 * to it. The candidate angles come from the control point. The world-space boxes of its linked
 * symbols, minus any the caller excludes, are gathered once, and an angle is kept only if no box
 * spans it. GetFeasibleDirection falls back to a blocked candidate, then to 0, which is how
 * SpliceArranger picks a placement angle.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Arrangers
{
    internal class ControlPointRadialArranger
    {
        public ControlPointRadialArranger(OccNControlPoint controlPoint)
        {
            _controlPoint = controlPoint;
        }

        public List<float> GetFreeDirections()
        {
            return GetFreeDirections(_controlPoint);
        }


        public static List<float> GetAllDirections(OccNControlPoint cPoint)
        {
            return cPoint.GetFreeSpacesBySize();
        }

        public static List<float> GetFreeDirections(OccNControlPoint cPoint, IEnumerable<BaseGraphOcc> skipOccs = null)
        {
            var allDirections = GetAllDirections(cPoint);
            var center = cPoint.Center;
            // Materialised once, so every candidate angle is tested against the same boxes instead
            // of querying the organizer again for each angle.
            var bBoxes = GetLinkedEntities(cPoint, skipOccs).ToArray();

            return allDirections.Where(d => !IsDirectionOccuppied(d, center, bBoxes)).ToList();
        }

        public static float GetFeasibleDirection(OccNControlPoint controllingOcc, IEnumerable<BaseGraphOcc> skipOcc)
        {
            // Free directions come first in the concatenation, so the first free angle wins. With
            // none free the first candidate is returned, and with no candidates at all
            // FirstOrDefault yields 0.
            return GetFreeDirections(controllingOcc, skipOcc).Concat(GetAllDirections(controllingOcc)).FirstOrDefault();
        }

        private static IEnumerable<Rectangle> GetLinkedEntities(OccNControlPoint cPoint, IEnumerable<BaseGraphOcc> skipOccs = null)
        {
            // Only occurrences slaved through the symbol-of-control-point relation count as
            // obstacles. Those without a renderable are dropped, and each local box is mapped
            // through its renderable's net transform.
            return cPoint.ParentOrganizer
                .GetSlavedOccs(cPoint, RelationType.SymbolOfControlPoint)
                .OfType<BaseGraphOcc>()
                .Except(skipOccs.EmptyIfNull())
                .ToArray()
                .Select(go => go.GetRenderable())
                .WhereNotNull()
                .Select(rnd => rnd.GetNetTransform(false) * (Rectangle)rnd.BoundingBoxLocal);
        }

        private static bool IsDirectionOccuppied(float angle, Point3 center, IEnumerable<Rectangle> boundingBoxes)
        {
            return boundingBoxes.Any(bb => IsBoxInDirection(bb, center, angle));
        }

        private static bool IsBoxInDirection(Rectangle bBox, Point3 center, float direction)
        {
            var points = new Point3[5];
            points[0] = bBox.Center;
            for (int i = 0; i < 4; i++)
            {
                points[i + 1] = bBox[i];
            }
            var angles = points.Select(bp => Math2D.GetAngleFromXAxis(center, bp)).ToArray();
            // Angles are taken relative to the box centre direction so the span does not break at the wrap.
            var refAngle = angles[0];
            // Example: with the centre at 179° and extreme points at 175° and -177°, the relative
            // angles are -4° and +6°. A direction of -178° becomes +3° and falls inside the span.
            angles = angles.Select(a => (a - refAngle).AngleWrapToPi()).ToArray();
            direction = (direction - refAngle).AngleWrapToPi();
            var minAngle = angles.Min();
            var maxAngle = angles.Max();
            return (direction > minAngle - AngleEpsilon && direction < maxAngle + AngleEpsilon);
        }

    /// <summary>
    /// About 5 degrees (π/36 radians). It widens each box's span on both sides so near misses still
    /// count as occupied.
    /// </summary>
    private const float AngleEpsilon = 0.08726646f;
    private readonly OccNControlPoint _controlPoint;
    }
}
