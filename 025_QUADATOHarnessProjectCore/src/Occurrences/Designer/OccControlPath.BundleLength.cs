// The length look-ups that OccControlPath.GetLengthBetweenControlPointsRealForCableDrawing
// calls (by bundle, by stored length).
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    public abstract partial class OccControlPath
    {
        /// <summary>
        /// Length between two control points measured along the parent bundles of this path.
        /// NaN when no parent bundle holds both points.
        /// </summary>
        private float GetLengthFromBundle(string cp1ID, string cp2ID)
        {
            float length = this.GetLengthByTopBundles(cp1ID, cp2ID);
            return length > 0f ? length : float.NaN;
        }

        /// <summary>
        /// Length between the two end points of this path taken from the stored path length.
        /// NaN when the points are not the ends of the path or no length is stored.
        /// </summary>
        private float GetLenFromCache(string cp1ID, string cp2ID)
        {
            var cps = this.GetAllControlPoints();
            if (cps.Count < 2 || _cachedLength <= 0f)
            {
                return float.NaN;
            }

            string first = cps.First();
            string last = cps.Last();
            bool ends = (cp1ID == first && cp2ID == last) || (cp1ID == last && cp2ID == first);
            return ends ? _cachedLength : float.NaN;
        }
    }
}
