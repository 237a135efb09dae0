/*
 * Holds the result of an occurrence update: the occurrences, a change status and, in the subclass,
 * an overall layout graph. It also decides whether two control points of a control path are
 * visible to each other, based on that path's parent control paths. The analyzer builds its lookup
 * tables on the first visibility query and reuses them afterwards. A point pair is hidden when one
 * parent holds both points, or when the parents between them form a chain joined at their end
 * points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    public class OccUpdateResult
    {
        private List<BaseOccurrence> _occs;
        private CableUnitChangeStatus _changed;

        public OccUpdateResult(IEnumerable<BaseOccurrence> occs, CableUnitChangeStatus changed)
        {
            // Copies the given occurrences, so later changes to the caller's sequence do not reach
            // this result.
            _occs = new List<BaseOccurrence>(occs);
            _changed = changed;
        }

        public List<BaseOccurrence> Occurrences
        {
            // Returns a fresh copy on every read, so changes to the returned list leave the stored
            // occurrences as they were.
            get { return new List<BaseOccurrence>(_occs); }
        }

        public CableUnitChangeStatus Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }
    }

    public class OccUpdateResultWithGraph : OccUpdateResult
    {
        private CuLayoutGraph _overallGraph;

        public OccUpdateResultWithGraph( IEnumerable<BaseOccurrence> occs, CableUnitChangeStatus changed,
            CuLayoutGraph overallGraph) : base( occs, changed)
        {
            _overallGraph = overallGraph;
        }

        public CuLayoutGraph OverallGraph
        {
            get { return _overallGraph; }
        }
    }

    internal class CpathParentsAnalyzer
    {
        private OccCControlPath _evaluatedPath;
        private List<OccCControlPath> _parents;
        /// <summary>
        /// Maps each parent's ID to its control points, in the order GetPathControlPoints returned
        /// them.
        /// </summary>
        private Dictionary<string, List<OccCPoint>> _parentsToCpoints;
        /// <summary>
        /// Reverse lookup from the joined point IDs (see CreateHash) back to the parent that owns
        /// that point sequence.
        /// </summary>
        private Dictionary<string, OccCControlPath> _cPointsToParents;

        public CpathParentsAnalyzer(OccCControlPath evaluatedPath)
        {
            _evaluatedPath = evaluatedPath;
        }

        /// <summary>
        /// The checks run in a fixed order: null points, leading-part pairing, a shared parent,
        /// then a chain of parents. The first check that reaches a verdict returns it.
        /// </summary>
        public bool IsVisibleBetween(OccCPoint point1, OccCPoint point2)
        {
            // The tables are built only on the first call, so changes made to the parents after
            // that call are not seen.
            if (!IsInitialized)
            {
                Initialize();
            }

            // A missing point cannot be judged, so the pair counts as visible.
            if (point1 == null || point2 == null)
            {
                return true;
            }

            if (_evaluatedPath as OccCVirtualPath == null)
            {
                // On a non-virtual path, a leading-part end node paired with a leading-part base
                // object, in either order, is not visible.
                if (point1 as OccCLeadingPartEndNode != null && point2 as OccCLeadingPartBase != null ||
                    point1 as OccCLeadingPartBase != null && point2 as OccCLeadingPartEndNode != null)
                {
                    return false;
                }
            }
            //are they visible in the parent cpath?         
            if (_parents.Any(delegate(OccCControlPath parent)
                {
                    // A parent hides the pair when its point list contains both points.
                    List<OccCPoint> parentPoints;
                    return (_parentsToCpoints.TryGetValue(parent.ID, out parentPoints) &&
                        parentPoints.Contains(point1) && parentPoints.Contains(point2));
            }))
            {
                return false;
            }

            // Each point takes the first parent list among the dictionary values that contains it.
            // A point found in no parent leaves its list null, and the chain test is then skipped.
            List<OccCPoint> cpoints1 = _parentsToCpoints.Values.FirstOrDefault(delegate(List<OccCPoint> cpoints) { return cpoints.Contains(point1); });
            List<OccCPoint> cpoints2 = _parentsToCpoints.Values.FirstOrDefault(delegate(List<OccCPoint> cpoints) { return cpoints.Contains(point2); });
          
            if (cpoints1 != null && cpoints2 != null)
            {
                string hash1 = CreateHash(cpoints1);
                string hash2 = CreateHash(cpoints2);

                // This lookup recovers the owning parent. Every stored list was hashed into this
                // table by Initialize.
                OccCControlPath cpathParent1 = _cPointsToParents[hash1];
                OccCControlPath cpathParent2 = _cPointsToParents[hash2];

                bool validSubgraph = true;

                // Walks consecutive parents from the lower to the higher owner index. Example:
                // point1 owned by parent 0 and point2 by parent 2 means the pairs (0,1) and (1,2)
                // are checked.
                for (int i = Math.Min(_parents.IndexOf(cpathParent1), _parents.IndexOf(cpathParent2)); 
                    i < Math.Max(_parents.IndexOf(cpathParent2), _parents.IndexOf(cpathParent1));
                    ++i)
                {
                    List<OccCPoint> cpoints = _parentsToCpoints[_parents[i].ID];
                    List<OccCPoint> cpointsNext = _parentsToCpoints[_parents[i + 1].ID];
                    
                    string firstCpointID = cpoints[0].ID;
                    string lastCpointID = cpoints[cpoints.Count - 1].ID;

                    string nextFirstCpointID = cpointsNext[0].ID;
                    string nextLastCpointID = cpointsNext[cpointsNext.Count - 1].ID;

                    // Two neighbouring parents connect when either end point ID of one equals
                    // either end point ID of the other. A single unconnected pair breaks the
                    // chain.
                    if (firstCpointID != nextFirstCpointID && firstCpointID != nextLastCpointID &&
                        lastCpointID != nextFirstCpointID && lastCpointID != nextLastCpointID)
                    {
                        validSubgraph = false;
                        break;
                    }
                }

                // A fully connected chain between the two owners hides the pair, just as a single
                // shared parent does.
                if (validSubgraph)
                {
                    return false;
                }
            }

            return true;
        }

        private void Initialize()
        {
            // Keeps the parent order from GetParentCpaths, because the chain walk uses indexes
            // into this list.
            _parents = _evaluatedPath.GetParentCpaths();
            _parentsToCpoints = new Dictionary<string, List<OccCPoint>>();
            _cPointsToParents = new Dictionary<string, OccCControlPath>();

            foreach (OccCControlPath parent in _evaluatedPath.GetParentCpaths())
            {
                List<OccCPoint> points = parent.GetPathControlPoints();
                // Add throws on a duplicate key. Two parents with the same ID, or with the same
                // sequence of point IDs, therefore raise an exception here.
                _parentsToCpoints.Add(parent.ID, points);
                string hash = CreateHash(points);
                _cPointsToParents.Add(hash, parent);
            }
        }

        /// <summary>
        /// Joins the point IDs with no separator. For example, the ID lists "1","23" and "12","3"
        /// both give "123".
        /// </summary>
        private string CreateHash(List<OccCPoint> points)
        {
            if (points != null)
            {
                StringBuilder retVal = new StringBuilder();
                points.ForEach(delegate(OccCPoint cpoint) { retVal.Append(cpoint.ID); });
                return retVal.ToString();
            }
            return String.Empty;
        }

        public OccCControlPath EvaluatedCpath
        {
            get { return _evaluatedPath; }
        }

        private bool IsInitialized
        {
            // True only when the evaluated path is set and Initialize has assigned all three
            // tables.
            get { return _evaluatedPath != null && _parents != null && _parentsToCpoints != null && _cPointsToParents != null; }
        }
    }
}
