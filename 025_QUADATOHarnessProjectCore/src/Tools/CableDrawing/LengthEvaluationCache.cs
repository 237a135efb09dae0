/*
 * Caches two pair checks used when estimating cable lengths: whether two control point IDs are
 * neighbours on a control path, and whether two control points share one position so a zero length
 * between them is expected. Each query first looks up the pair in both orders, then computes the
 * answer and stores it. A repeated query for the same pair, in either order, returns the stored
 * answer for the life of the instance. The designer given to the constructor resolves point IDs to
 * occurrences.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Core;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    /// <summary>
    /// helps about backword and forward length estimation
    /// </summary>
    public class LengthEvaluationCache
    {
        /// <summary>
        /// Keyed by path ID plus both point IDs; true when the two points are consecutive on that
        /// path.
        /// </summary>
        Dictionary<string, bool> _cpathsCpointsRelations;
        /// <summary>
        /// Keyed by the two point IDs; true when both control points sit at the same 3D position.
        /// </summary>
        Dictionary<string, bool> _correctZeroLengths;
        FlexDesigner _designer;

        public LengthEvaluationCache(FlexDesigner organizer)
        {
            _cpathsCpointsRelations = new Dictionary<string, bool>();
            _correctZeroLengths = new Dictionary<string, bool>();
            _designer = organizer;
        }

        private string CreatePointsPathsKey(string controlPath, string point1, string point2)
        {
            return controlPath + "-" + point1 + "-" + point2;
        }
        private string CreateZeroLengthsKey(string point1, string point2)
        {
            return point1 + "-" + point2;
        }

        public bool HasControlPoints(BaseOccurrence controlPath, string pt1, string pt2)
        {
            string key = CreatePointsPathsKey(controlPath.ID, pt1, pt2);
            if (_cpathsCpointsRelations.TryGetValue(key, out bool val)) { return val; }
            // The answer is stored under this reversed key; since both orders are looked up above,
            // either order finds it later.
            key = CreatePointsPathsKey(controlPath.ID, pt2, pt1);
            if (_cpathsCpointsRelations.TryGetValue(key, out val)) { return val; }

            if (controlPath is IControlPath cp)
            {
                var cpoints = cp.GetAllControlPoints();
                // Only consecutive entries count: for points [A, B, C], the pair (C, B) matches at
                // i = 1, while (A, C) never matches.
                for (int i = 0; i < cpoints.Count - 1; i++)
                {
                    if ((pt1 == cpoints[i] && pt2 == cpoints[i + 1]) || (pt2 == cpoints[i] && pt1 == cpoints[i + 1]))
                    {
                        _cpathsCpointsRelations[key] = true;
                        return true;
                    }
                }
            }

            // A controlPath that is not an IControlPath is also cached as false.
            _cpathsCpointsRelations[key] = false;
            return false;
        }
        public bool IsZeroLengthCorrect(string point1, string point2)
        {
            string keyZL = CreateZeroLengthsKey(point1, point2);
            if (_correctZeroLengths.TryGetValue(keyZL, out bool val)) { return val; }
            keyZL = CreateZeroLengthsKey(point2, point1);
            if (_correctZeroLengths.TryGetValue(keyZL, out val)) { return val; }
            // With no designer, or when either ID does not resolve to an OccControlPoint, the
            // result is false.
            var cp1 = _designer?.GetOccurrenceByID(point1) as OccControlPoint;
            var cp2 = _designer?.GetOccurrenceByID(point2) as OccControlPoint;
            if (cp1 != null && cp2 != null)
            {
                var cp1pos = cp1.Translation_VH;
                var cp2pos = cp2.Translation_VH;
                if (cp1pos.Count >= 3 && cp2pos.Count >= 3)
                {
                    double diffX = cp1pos[0].NumVal - cp2pos[0].NumVal;
                    double diffY = cp1pos[1].NumVal - cp2pos[1].NumVal;
                    double diffZ = cp1pos[2].NumVal - cp2pos[2].NumVal;
                    // Squared distance is compared with 1e-10, so points at most about 1e-5 apart
                    // count as coincident, without a square root.
                    if (((diffX * diffX) + (diffY * diffY) + (diffZ * diffZ)) <= 1e-10f)
                    {
                        _correctZeroLengths[keyZL] = true;
                        return true;
                    }
                }
            }

            _correctZeroLengths[keyZL] = false;
            return false;
        }
        public FlexDesigner Designer => _designer;
    }
}
