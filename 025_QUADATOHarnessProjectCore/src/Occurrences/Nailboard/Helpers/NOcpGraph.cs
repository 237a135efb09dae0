/*
 * Builds an undirected graph of nailboard points connected by bundles. Starting from one point,
 * bundles are collected by alternating between a point's master bundles and a bundle's slaved
 * control points until no new bundle appears. Each collected bundle then contributes edges between
 * its consecutive points. Node and edge types wrap occurrences, and the edge cost is fixed at
 * zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Core;
using QUADATO.Harness.MathLib.Graph;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Helpers
{
    /// <summary>
    /// The node name is the occurrence ID, and the occurrence itself is the node's data.
    /// </summary>
    public class NOcpNode : GraphNode<BaseOccurrence>
    {
        public NOcpNode(BaseOccurrence occ) : base(occ.ID, occ)
        {
        }

        /// <summary>
        /// Resolves the occurrence from its ID through SelfControler before building the node.
        /// </summary>
        public NOcpNode(string occID) : this(SelfControler<BaseOccurrence>.FindInstance(occID))
        {
        }
    }

    public class NOcpEdge : GraphNonOrientedEdge<BaseOccurrence, NOcpNode>
    {
        /// <summary>
        /// Every edge is created with cost 0.
        /// </summary>
        public NOcpEdge(NOcpNode n1, NOcpNode n2) : base(n1, n2, 0)
        {
        }
    }

    /// <summary>
    /// A non oriented graph
    /// </summary>
    public class NOcpGraph : NonOrientedGraph<BaseOccurrence, NOcpNode, NOcpEdge>
    {
        public NOcpGraph() : base()
        { }

        /// <summary>
        /// Returns an empty graph for a null organizer. Otherwise CreateEdge is called for each
        /// adjacent pair in every bundle's MyPoints. Example: points A, B, C give A-B and B-C, and
        /// a single-point bundle gives none.
        /// </summary>
        public static NOcpGraph FromHarness(FlexBaseOrganizer org, OccNBasePoint startPoint)
        {
            NOcpGraph graph = new NOcpGraph();

            if (org == null) return graph;

            GetInvolvedPaths(org, startPoint);
            var bundles = GetInvolvedBudnles(org, startPoint);

            var connectors = bundles.SelectMany(cp => org.GetSlavedOccsIs<OccNPin, OccNPin>(cp)).SelectMany((p) => org.GetMasterOccsIs<OccNConnector, OccNConnector>(p)).Distinct().ToList();

            foreach (OccNBundle bndl in bundles)
            {
                var pList = bndl.MyPoints;
                // p1 starts at the first point; the loop advances it so each point links to the
                // one after it.
                NOcpNode p1 = pList.Count > 1 ? new NOcpNode(pList[0]) : null;
                for (int i = 1; i < pList.Count; i++)
                {
                    var p2 = new NOcpNode(pList[i]);
                    graph.CreateEdge(p1, p2);
                    p1 = p2;
                }
            }

            return graph;

        }

        /// <summary>
        /// The list grows while it is being iterated, and the index loop also visits the paths
        /// added later. The Contains check stops the expansion once no new path is found.
        /// </summary>
        private static List<OccNControlPath> GetInvolvedPaths(FlexBaseOrganizer org, OccNBasePoint startPoint)
        {
            var paths = new List<OccNControlPath>();
            paths.AddRange(GetPathsOfPoint(org, startPoint));

            for (int i = 0; i < paths.Count; i++)
            {
                var pointsOnPath = GetPointsOfPath(org, paths[i]);

                foreach (OccNControlPoint pointOnPath in pointsOnPath)
                {
                    var otherPaths = GetPathsOfPoint(org, pointOnPath);

                    foreach (OccNControlPath path in otherPaths)
                    {
                        if (!paths.Contains(path))
                        {
                            paths.Add(path);
                        }
                    }
                }
            }

            return paths;
        }

        /// <summary>
        /// Same expansion as GetInvolvedPaths but over bundles: bundles of the start point, then
        /// the control points of each bundle, then the bundles of those points.
        /// </summary>
        private static List<OccNBundle> GetInvolvedBudnles(FlexBaseOrganizer org, OccNBasePoint startPoint)
        {
            var bundles = new List<OccNBundle>();
            bundles.AddRange(GetBundleOfPoint(org, startPoint));

            for (int i = 0; i < bundles.Count; i++)
            {
                var pointsOnPath = GetPointsOfBundle(org, bundles[i]);

                foreach (OccNControlPoint pointOnBndl in pointsOnPath)
                {
                    var otherBndls = GetBundleOfPoint(org, pointOnBndl);

                    foreach (OccNBundle bndl in otherBndls)
                    {
                        if (!bundles.Contains(bndl))
                        {
                            bundles.Add(bndl);
                        }
                    }
                }
            }

            return bundles;
        }

        private static IEnumerable<OccNControlPath> GetPathsOfPoint(FlexBaseOrganizer org, OccNBasePoint point)
        {
            return org.GetMasterOccsIs<OccNControlPath, OccNControlPath>(point);
        }

        private static IEnumerable<OccNBundle> GetBundleOfPoint(FlexBaseOrganizer org, OccNBasePoint point)
        {
            return org.GetMasterOccsIs<OccNBundle, OccNBundle>(point);
        }

        private static List<OccNControlPoint> GetPointsOfPath(FlexBaseOrganizer org, OccNControlPath path)
        {
            return org.GetSlavedOccsIs<OccNControlPoint, OccNControlPoint>(path);
        }

        private static List<OccNControlPoint> GetPointsOfBundle(FlexBaseOrganizer org, OccNBundle bndl)
        {
            return org.GetSlavedOccsIs<OccNControlPoint, OccNControlPoint>(bndl);
        }

        /// <summary>
        /// Returns a fresh NOcpGraph, so the base class creates new instances of this type.
        /// </summary>
        protected override Graph<BaseOccurrence, NOcpNode, NOcpEdge> NewInstance()
        {
            return new NOcpGraph();
        }

        /// <summary>
        /// The name argument is ignored; the node takes its name from the occurrence ID.
        /// </summary>
        public override NOcpNode CreateNode(BaseOccurrence data, string name = null)
        {
            return new NOcpNode(data);
        }

        /// <summary>
        /// The cost argument is ignored, so edges keep the fixed zero cost.
        /// </summary>
        public override NOcpEdge CreateEdge(NOcpNode n1, NOcpNode n2, double? cost = null)
        {
            return new NOcpEdge(n1, n2);
        }
    }
}
