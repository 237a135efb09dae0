/*
 * Holds an ordered route of layout graph nodes and works out two facts from it on first use,
 * caching each one. The first is the drawn length, summed from the 2D segments between consecutive
 * nodes' control points. The second is whether every step follows a successor edge. Nothing
 * changes the node list after construction, so the cached values stay valid.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph
{
    public class CuLayoutRoute : IEnumerable<CuLayoutGraphNode>
    {
        private List<CuLayoutGraphNode> _nodes;
        /// <summary>
        /// NaN means either not yet computed or the last computation found a gap.
        /// </summary>
        private float _length;
        /// <summary>
        /// Null until ExtendsFromMainEdge is first read.
        /// </summary>
        private bool? _extendsFromMainEdge;

        public CuLayoutRoute()
        {
            _nodes = new List<CuLayoutGraphNode>();
            _length = float.NaN;
        }

        public CuLayoutRoute(IEnumerable<CuLayoutGraphNode> nodes) : this()
        {
            // The nodes are copied, so later changes to the source sequence do not reach the route
            // or its cached values.
            _nodes = nodes.ToList();
        }

        /// <summary>
        /// Two consecutive points with no segment between them make the whole length NaN, and that
        /// result is not cached, so a later call tries again. Nodes A, B and C with segments of 10
        /// and 5 give 15, which is stored. A route of zero or one node has length 0.
        /// </summary>
        public float CalculateLength(FlexCableDrawing cableDrawing)
        {
            if (_length.IsValid())
                return _length;

            float length = 0;
            List<OccCPoint> controlPoints = this.Select(graphNode =>
                CableDrawingUtilities.GetPointForLayoutNode(graphNode.ID, cableDrawing))
                .ToList();
            for (int i = 0; i < controlPoints.Count - 1; i++)
            {
                OccCPoint pt1 = controlPoints[i];
                OccCPoint pt2 = controlPoints[i + 1];
                OccCSegment seg = CableDrawingUtilities.SegmentFindSegmentsBetween(pt1, pt2).FirstOrDefault();
                if (seg != null)
                {
                    length += seg.Length;
                }
                else
                {
                    return float.NaN;
                }
            }

            _length = length;
            return _length;
        }

        public int Count
        {
            get { return _nodes.Count; }
        }

        /// <summary>
        /// True when each node is followed by a node listed among its successors; a route of fewer
        /// than two nodes is true. The first pair whose next node is not a successor makes it
        /// false, and either answer is cached.
        /// </summary>
        public bool ExtendsFromMainEdge
        {
            get
            {
                if (!_extendsFromMainEdge.HasValue)
                {
                    for (int i = 0; i < Count - 1; i++)
                    {
                        if (this[i].Successors.All(successor => successor.ID != this[i + 1].ID))
                        {
                            _extendsFromMainEdge = false;
                            return _extendsFromMainEdge.Value;
                        }
                    }
                    _extendsFromMainEdge = true;
                }

                return _extendsFromMainEdge.Value;
            }
        }

        /// <summary>
        /// Out-of-range indices throw with a 1-based item number in the message, so index 3 is
        /// reported as the 4th item.
        /// </summary>
        public CuLayoutGraphNode this[int index]
        {
            get
            {
                if (index >= 0 && index < _nodes.Count)
                {
                    return _nodes[index];
                }
                else
                {
                    throw new ArgumentOutOfRangeException("index", index, 
                        string.Format("CuLayoutGraphRoute does not have {0}th item.", index + 1));
                }
            }
        }

        #region IEnumerable<CuLayoutGraphNode> Members

        public IEnumerator<CuLayoutGraphNode> GetEnumerator()
        {
            return _nodes.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _nodes.GetEnumerator();
        }

        #endregion
    }
}
