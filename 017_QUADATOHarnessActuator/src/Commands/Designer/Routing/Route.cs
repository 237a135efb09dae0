/*
 * Holds one candidate route as an ordered list of bundles with its two end points, plus a length
 * that ComputeLen sums from the bundles' full lengths.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    /// <summary>
    /// Sequence of bundles leading from one control point to another
    /// </summary>
    public class Route
    {
        private float _Length;
        public List<IOccBundle> Bundles;
        public OccOrientedControlPoint From;
        public OccOrientedControlPoint To;

        public Route()
        {
            Bundles = new List<IOccBundle>();
        }

        /// <summary>
        /// Length is cached: it is 0 until ComputeLen runs and goes stale if Bundles change
        /// afterwards.
        /// </summary>
        public void ComputeLen()
        {
            _Length = 0f;
            foreach (IOccBundle bundle in Bundles)
            {
                _Length += bundle.ComputeFullLength();
            }
        }

        public float Length
        {
            get { return _Length; }
        }

        public override string ToString()
        {
            // From and To must be set before calling.
            return string.Format("{0}->{1} [{2}]", From.Name, To.Name, Length);
        }
    }
}
