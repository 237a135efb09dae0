/*
 * Builds undirected graphs over harness control points for path finding. RouteGraph costs each
 * edge by a bundle's full length or by the straight distance between two point centers. It tags
 * bundle edges with the bundle ID and runs A* with a rule that keeps a route from switching
 * between virtual leading paths of different leading parts. OcpGraph.FromHarness starts at one
 * control point, gathers every control path reachable through shared points, links the points of
 * each path and chains the pins of each touched connector at zero cost. DivideToSubtrees then
 * splits such a graph into the branches that hang off a chosen node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Log = QUADATO.Harness.Common.Log;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.MathLib.Graph;
using QUADATO.Harness.MathLib.Graph.Algorithms;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Occurrences.HarnessPathGraph
{
    // graph interofduccing new data types RouteGraph.Node for additional attributions for graph nodes wit data ocp
    public class RouteGraph : NonOrientedGraph<OccControlPoint, RouteGraph.Node, RouteGraph.Edge>
    {
        #region Graph Data Types
        public class Edge : GraphNonOrientedEdge<OccControlPoint, Node>
        {
            /// <summary>
            /// ID of the bundle this edge stands for. It is null for edges made from two points or
            /// through CreateEdge, and CanUseEdge lets such edges pass unchecked.
            /// </summary>
            public string BundleID { get; set; }
            public Edge(Node endPoint1, Node endPoint2, IOccBundle b)
                : this(endPoint1, endPoint2, b.ComputeFullLength())
            {
                BundleID = b.ID;
            }
            public Edge(Node endPoint1, Node endPoint2, double cost)
                : base(endPoint1, endPoint2, cost)
            {
                BundleID = null;
            }
        }
        public class Node : GraphNode<OccControlPoint>
        {
            /// <summary>
            /// The node name falls back to the control point's own name when none is given, and the
            /// point's ID goes to the base as well.
            /// </summary>
            public Node(OccControlPoint cp, string name = null)
                : base((name ?? cp.Name), cp, cp.ID)
            {
            }
        }
        #endregion

        #region ctor
        public RouteGraph()
        { }
        #endregion

        #region Graph override
        protected override Graph<OccControlPoint, Node, Edge> NewInstance()
        {
            return new RouteGraph();
        }
        public override Node CreateNode(OccControlPoint data, string name = null)
        {
            return new Node(data, name);
        }
        public override Edge CreateEdge(Node n1, Node n2, double? cost)
        {
            // A missing cost becomes 0, so such an edge adds nothing to a route's length.
            return new Edge(n1, n2, cost ?? 0);
        }
        #endregion

        #region private methods
        /// <summary>
        /// Returns null and logs a verbose message for a null bundle, a bundle shorter than 1e-5 or
        /// one lacking a real endpoint, so callers must check the result. Otherwise the edge joins
        /// the real endpoints with the full length as cost. The bundle ID is set afterwards because
        /// the point-based AddEdge takes no bundle.
        /// </summary>
        public Edge AddEdge(IOccBundle b)
        {
            if (b == null)
            {
                return null;
            }
            b.GetRealEndPoints(out var endPoint1, out var endPoint2);
            double length = b.ComputeFullLength();
            if (length < 1e-5 || endPoint1 == null || endPoint2 == null)
            {
                Log.WriteVerbose("Found suspicious bundle '{0}' (no endpoints or zero length)".FormatMe(b.ToString()));
                return null;
            }
            Edge result = AddEdge(endPoint1, endPoint2, length);
            result.BundleID = b.ID;
            return result;
        }
        public Edge AddEdge(OccControlPoint ep1, OccControlPoint ep2)
        {
            return AddEdge(ep1, ep2, GetDistance(ep1, ep2));
        }
        /// <summary>
        /// A*
        /// </summary>
        public System.Collections.Generic.List<Edge> AStarAlgorithm(Node start, Node goal)
        {
            // Center distance serves as the heuristic, and CanUseEdge can veto a step from one
            // edge to the next.
            return AStarAlgorithm(start, goal, GetDistance, CanUseEdge);
        }

        /// <summary>
        /// Returns 0 when a node or its point is missing, so the heuristic gives no estimate for
        /// that pair instead of failing.
        /// </summary>
        private double GetDistance(Node n1, Node n2)
        {
            if (n1 == null || n1.Object == null ||
                n2 == null || n2.Object == null)
            {
                return 0;
            }
            return GetDistance(n1.Object, n2.Object);
        }

        private bool CanUseEdge(AStar<Edge, Node, OccControlPoint>.CanUseEdgeData data)
        {
            // Any step where the previous or the wanted edge has no bundle ID is allowed.
            if (data == null ||
                data.PrevEdge == null ||
                data.PrevEdge.BundleID == null ||
                data.DesiredEdge == null ||
                data.DesiredEdge.BundleID == null)
            {
                return true;
            }

            var bundle1 = SelfControler<BaseOccurrence>.FindInstance(data.PrevEdge.BundleID) as IOccBundle;
            var bundle2 = SelfControler<BaseOccurrence>.FindInstance(data.DesiredEdge.BundleID) as IOccBundle;

            // Forbids only a step from one virtual leading path straight onto another whose
            // leading part differs. An edge on part A's path followed by one on part B's path
            // returns false. Two edges of part A's path, or a virtual path followed by an ordinary
            // bundle, return true.
            if (bundle1.ObjectIs<OccVirtualLeadingPath>() &&
                bundle2.ObjectIs<OccVirtualLeadingPath>() &&
                (((OccVirtualLeadingPath)bundle1).LeadingPart.ID != ((OccVirtualLeadingPath)bundle2).LeadingPart.ID))
            {
                return false;
            }
            return true;
        }
        public static double GetDistance(OccControlPoint ep1, OccControlPoint ep2)
        {
            return Math3D.DistanceD(ep1.Center, ep2.Center);
        }
        #endregion
    }
    // other graph
    public class OcpNode : GraphNode<OccControlPoint>
    {
        public OcpNode(OccControlPoint occ)
            :base(occ.ID, occ)
        { }

        public OcpNode(string occID)
            :this(SelfControler<BaseOccurrence>.FindInstance(occID) as OccControlPoint)
        { }
    }
    public class OcpEdge : GraphNonOrientedEdge<OccControlPoint, OcpNode>
    {
        public OcpEdge(OcpNode n1, OcpNode n2)
            : this(n1,n2, Math3D.Distance(n1.Object.Center, n2.Object.Center))
        { }
        public OcpEdge(OcpNode n1, OcpNode n2, float cost)
            : base(n1, n2, cost)
        { }
    }
    public class OcpGraph : NonOrientedGraph<OccControlPoint, OcpNode, OcpEdge>
    {
        #region static
        /// <summary>
        /// A null organizer yields an empty graph. Connectors are the masters of pins slaved to the
        /// involved paths, deduplicated before their pin chains are added.
        /// </summary>
        public static OcpGraph FromHarness(FlexBaseOrganizer org, OccControlPoint startPoint)
        {
            OcpGraph result = new OcpGraph();
            if (org == null)
            {
                return result;
            }
            List<IControlPath> paths = GetInvolvedPaths(org, startPoint);
            List<OccConnector> conns = paths
                .SelectMany(cp => org.GetSlavedOccsIs<OccPin, OccPin>((BaseOccurrence)cp))
                .SelectMany(p => org.GetMasterOccsIs<OccConnector, OccConnector>(p))
                .Distinct().ToList();

            List<string> ids;
            OcpNode node, node2;

            foreach (IControlPath cp in paths)
            {
                if (cp.ObjectIs<OccControlPath>())
                {
                    var polyIDs = ((OccControlPath)cp).GetPolycylinderIDs();
                    foreach (string polyID in polyIDs)
                    {
                        ids = ((OccControlPath)cp).GetControlPointIDs(polyID);
                        // IDs are linked in order, so [a, b, c] gives edges a-b and b-c, each
                        // costed by center distance. With fewer than two IDs the loop never runs,
                        // so the null node is never used.
                        node = ids.Count > 1 ? new OcpNode(ids[0]) : null;
                        for (int i = 1; i < ids.Count; i++)
                        {
                            node2 = new OcpNode(ids[i]);
                            result.AddEdge(new OcpEdge(node, node2));
                            node = node2;
                        }
                    }
                }
                else if (cp.ObjectIs<OccFlatCable>())
                {
                    // Each key point is joined to every flat point listed under it, which gives a
                    // star rather than a chain.
                    var flats = ((OccFlatCable)cp).GetAllFlatPoints(out var cableID, false);
                    foreach (var item in flats)
                    {
                        node = new OcpNode(item.Key);
                        foreach (var data in item.Value)
                        {
                            node2 = new OcpNode(data.PointOccID);
                            result.AddEdge(new OcpEdge(node, node2));
                        }
                    }
                }
                else if (cp.ObjectIs<OccVirtualLeadingPath>())
                {
                    ((OccVirtualLeadingPath)cp).GetRealEndPoints(out OccOrientedControlPoint ep1, out OccOrientedControlPoint ep2);
                    // A virtual leading path adds a single edge between its real endpoints.
                    OcpNode n1 = new OcpNode(ep1.ID);
                    OcpNode n2 = new OcpNode(ep2.ID);

                    result.AddEdge(new OcpEdge(n1, n2));
                }
            }

            foreach (OccConnector conn in conns)
            {
                ids = org.GetSlavedOccsIs<OccPin>(conn).Select(p => p.ID).ToList();
                // The pins of one connector are chained at cost 0, so crossing a connector from
                // pin to pin adds no length to a route.
                node = ids.Count > 1 ? new OcpNode(ids[0]) : null;
                for (int i = 1; i < ids.Count; i++)
                {
                    node2 = new OcpNode(ids[i]);
                    result.AddEdge(new OcpEdge(node, node2, 0));
                    node = node2;
                }
            }
            return result;
        }
        static List<IControlPath> GetInvolvedPaths(FlexBaseOrganizer org, OccControlPoint startPoint)
        {
            List<IControlPath> result = new List<IControlPath>();
            result.AddRange(GetPathsOfPoint(org, startPoint));
            // The list grows while it is walked by index, which gives a breadth-first closure: the
            // points of each path pull in every path sharing one of them. Contains keeps each path
            // once, so the loop ends when no new path appears.
            for (int i = 0; i < result.Count; i++)
            {
                var points = GetPointsOfPath(org, result[i]);
                foreach (OccControlPoint point in points)
                {
                    foreach (IControlPath cp in GetPathsOfPoint(org, point))
                    {
                        if (!result.Contains(cp))
                        {
                            result.Add(cp);
                        }
                    }
                }
            }
            return result;
        }
        static IEnumerable<IControlPath> GetPathsOfPoint(FlexBaseOrganizer org, OccControlPoint point)
        {
            return org.GetMasterOccsIs<IControlPath, IControlPath>(point);
        }
        static List<OccControlPoint> GetPointsOfPath(FlexBaseOrganizer org, IControlPath path)
        {
            return org.GetSlavedOccsIs<OccControlPoint, OccControlPoint>(path as BaseOccurrence);
        }
        #endregion
        /// <summary>
        /// Splits the graph at root: each branch leaving root (root itself left out) becomes a graph
        /// of its own, and every node of a branch maps to its branch. Nodes are matched by ID, so a
        /// new node of the same point finds its branch.
        /// </summary>
        public Dictionary<OcpNode, TGraph> DivideToSubtrees<TGraph>(OcpNode root) where TGraph : OcpGraph
        {
            // Works on a copy, so removing root leaves this graph intact.
            var rest = Copy();
            rest.RemoveNode(root);
            var result = new Dictionary<OcpNode, TGraph>(new NodeIDComparer());
            // With root gone, each connected component is one branch. Cast throws
            // InvalidCastException if a component is not a TGraph.
            foreach (TGraph branch in rest.GetConnectedComponents(false).Cast<TGraph>())
            {
                foreach (OcpNode node in branch.GetNodes())
                {
                    result[node] = branch;
                }
            }
            return result;
        }

        private class NodeIDComparer : IEqualityComparer<OcpNode>
        {
            /// <summary>
            /// Nodes are equal by ID alone, so distinct node objects for the same point share one
            /// entry. Two null IDs also count as equal, and a null ID hashes to 0.
            /// </summary>
            public bool Equals(OcpNode x, OcpNode y) => x?.ID == y?.ID;

            public int GetHashCode(OcpNode node) => node.ID?.GetHashCode() ?? 0;
        }

        #region Graph<OccControlPoint, OcpNode, OcpEdge>
        protected override Graph<OccControlPoint, OcpNode, OcpEdge> NewInstance()
        {
            return new OcpGraph();
        }
        public override OcpNode CreateNode(OccControlPoint data, string name = null)
        {
            return new OcpNode(data);
        }

        public override OcpEdge CreateEdge(OcpNode n1, OcpNode n2, double? cost)
        {
            // The edge cost is always recomputed as the distance between the two point centers.
            return new OcpEdge(n1, n2);
        }
        #endregion
    }
}
