/*
 * Restores the left and right main nodes of a rebuilt layout graph from the main node IDs stored
 * in its previous layout. The steps are tried in order: the direct edge between both old nodes,
 * then an edge on the route between them, then an edge from either old node to a node that sat on
 * the other side before, and last any edge of either old node. Candidate lists are sorted so that
 * higher Power is tried first. Each chosen pair is written to the graph and checked with
 * IsMainEdgeLoop, and the first pair that passes gets its positions set on its side.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.MathLib.Graph;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using static QUADATO.Harness.Common.Log;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph
{
    public class CuLayoutGraphMainEdgeRestorer
    {
        /// <summary>
        /// Graph being updated; its LeftMainNode, RightMainNode, MainEdge and main node positions
        /// are written in place.
        /// </summary>
        private CuLayoutGraph      _graph;
        /// <summary>
        /// Layout of the graph before the update; may be null, in which case Restore returns at
        /// once.
        /// </summary>
        private SubCableUnitLayout _oldGraphLayout;
        /// <summary>
        /// Orders edges by descending Power, so List.Sort puts the strongest candidate first;
        /// List.Sort is not stable, so edges with equal Power keep no defined order.
        /// </summary>
        private Comparison<CuLayoutGraphEdge> _edgeComparison;

        public CuLayoutGraphMainEdgeRestorer(CuLayoutGraph newGraph, SubCableUnitLayout oldGraphLayout)
        {
            if (newGraph == null)
            {
                throw new ArgumentNullException(nameof(newGraph), "Layout graph after update is null when attempting to restore its main edge.");
            }

            _graph = newGraph;
            _oldGraphLayout = oldGraphLayout;
            // Example: Powers 2 and 5 give 1 for (2, 5), so the edge with Power 5 sorts ahead.
            _edgeComparison = (e1, e2) =>
            {
                if (e1.Power > e2.Power)
                {
                    return -1;
                }

                if (e2.Power > e1.Power)
                {
                    return 1;
                }

                return 0;
            };
        }

        /// <summary>
        /// Returns false right away when no old layout was given; otherwise it reports whether any
        /// restoring step succeeded.
        /// </summary>
        public bool Restore()
        {
            if (_oldGraphLayout is null)
            {
                return false;
            }

            if (RestoreMainEdge())
            {
                return true;
            }

            return false;
        }

        private bool RestoreMainEdge()
        {
            // Both old main IDs must be recorded, or no step is tried.
            if (_oldGraphLayout.LeftMainNodeId is null || _oldGraphLayout.RightMainNodeId is null)
            {
                return false;
            }

            CuLayoutGraphNode leftMainNode = _graph.GetNodeByID(_oldGraphLayout.LeftMainNodeId);
            CuLayoutGraphNode rightMainNode = _graph.GetNodeByID(_oldGraphLayout.RightMainNodeId);
            // The steps that need both nodes run only when both IDs still exist in the new graph;
            // a node removed by the update leaves only the single-node steps.
            if (!(leftMainNode is null) && !(rightMainNode is null))
            {
                // When the old pair is still directly connected it is reused as it is; this step
                // sets only the main nodes and does not assign MainEdge.
                if (!(_graph.GetAllEdges(leftMainNode, rightMainNode).FirstOrDefault() is null))
                {
                    _graph.LeftMainNode = leftMainNode;
                    _graph.RightMainNode = rightMainNode;
                    // A pair rejected by IsMainEdgeLoop falls through to the route-based step.
                    if (!_graph.IsMainEdgeLoop())
                    {
                        AssignPositionToMainNodes();
                        return true;
                    }
                }
                if (CreateMainEdgeBetweenOldMainNodes(leftMainNode, rightMainNode))
                {
                    return true;
                }
            }

            // Each old node that still exists is tried alone, left first, and keeps the side it
            // had before.
            if (!(leftMainNode is null) && CreateMainEdgeFromOldMainNode(leftMainNode, DirectionEnum.Left))
            {
                return true;
            }
            if (!(rightMainNode is null) && CreateMainEdgeFromOldMainNode(rightMainNode, DirectionEnum.Right))
            {
                return true;
            }

            // Last resort: every edge of either old node whose far end is not a leading part,
            // strongest first; an edge joining both old nodes is listed twice.
            var possibleMainEdge = new List<CuLayoutGraphEdge>();
            if (!(leftMainNode is null))
            {
                possibleMainEdge.AddRange(_graph.GetAllEdges(leftMainNode)
                .Where(edge => !(edge.GetOposite(leftMainNode)?.Occurrence is OccCLeadingPartBase)));
            }
            if (!(rightMainNode is null))
            {
                possibleMainEdge.AddRange(_graph.GetAllEdges(rightMainNode)
                .Where(edge => !(edge.GetOposite(rightMainNode)?.Occurrence is OccCLeadingPartBase)));
            }
            if (possibleMainEdge.Any())
            {
                possibleMainEdge.Sort(_edgeComparison);
                foreach (var edge in possibleMainEdge)
                {
                    // Each edge is tried with the left node before the right one;
                    // CreateMainEdgeFromGivenCandidate refuses an edge that does not touch the
                    // given node.
                    if (!(leftMainNode is null) && CreateMainEdgeFromGivenCandidate(edge, leftMainNode, DirectionEnum.Left))
                    {
                        return true;
                    }
                    if (!(rightMainNode is null) && CreateMainEdgeFromGivenCandidate(edge, rightMainNode, DirectionEnum.Right))
                    {
                        return true;
                    }
                }
            }
           
            return false;
        }

        /// <summary>
        /// Uses the route between the old nodes: the first and last edges of the route become
        /// candidates, and each keeps one old node on its original side.
        /// </summary>
        private bool CreateMainEdgeBetweenOldMainNodes(CuLayoutGraphNode oldLeftMainNode, CuLayoutGraphNode oldRightMainNode)
        {
            var route = _graph.FindRoute(oldLeftMainNode, oldRightMainNode);
            // The indexes treat route[0] and the last entry as the old nodes, so more than two
            // entries means at least one node lies between them. Example: route [L, X, R] gives
            // route[1] = X and route[Count - 2] = X, so the candidates are L–X and X–R.
            if (route.Count > 2)
            {
                var mainEdgeCandidates = new List<CuLayoutGraphEdge>();
                // A neighbour that is a leading part is not used, and a null edge lookup adds no
                // candidate.
                if (!(route[1].Occurrence is OccCLeadingPartBase))
                {
                    var leftEdge = _graph.GetAllEdges(oldLeftMainNode, route[1]).SingleOrDefaultSafe();
                    if (!(leftEdge is null))
                    {
                        mainEdgeCandidates.Add(leftEdge);
                    }
                }
                if (!(route[route.Count - 2].Occurrence is OccCLeadingPartBase))
                {
                    var rightEdge = _graph.GetAllEdges(route[route.Count - 2], oldRightMainNode).SingleOrDefaultSafe();
                    if (!(rightEdge is null))
                    {
                        mainEdgeCandidates.Add(rightEdge);
                    }
                }
                mainEdgeCandidates.Sort(_edgeComparison);
                foreach (var edge in mainEdgeCandidates)
                {
                    // GetLeftRightMainNode decides which end of the edge keeps its old side.
                    var nodes = GetLeftRightMainNode(edge, oldLeftMainNode, oldRightMainNode);
                    if (!(nodes is null))
                    {
                        _graph.LeftMainNode = nodes.Item1;
                        _graph.RightMainNode = nodes.Item2;
                        if (!_graph.IsMainEdgeLoop())
                        {
                            AssignPositionToMainNodes();
                            // Unlike the direct-edge step, this step also stores the chosen edge
                            // as MainEdge.
                            _graph.MainEdge = edge;
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Matches the candidate's ends against the old left node first, then against the old right
        /// node; the matched node keeps its side and the other end takes the opposite side.
        /// Example: edge X→R with neither end equal to L gives (X, R). Returns null when neither
        /// old node is an end.
        /// </summary>
        private Tuple<CuLayoutGraphNode, CuLayoutGraphNode> GetLeftRightMainNode(
            CuLayoutGraphEdge mainEdgeCandidate, 
                CuLayoutGraphNode oldLeftMainNode, 
                    CuLayoutGraphNode oldRightMainNode)
        { 
            if (mainEdgeCandidate.From.ID == oldLeftMainNode.ID)
            {
                return new Tuple<CuLayoutGraphNode, CuLayoutGraphNode>(oldLeftMainNode, mainEdgeCandidate.To);
            }
            if (mainEdgeCandidate.To.ID == oldLeftMainNode.ID)
            {
                return new Tuple<CuLayoutGraphNode, CuLayoutGraphNode>(oldLeftMainNode, mainEdgeCandidate.From);
            }
            if (mainEdgeCandidate.From.ID == oldRightMainNode.ID)
            {
                return new Tuple<CuLayoutGraphNode, CuLayoutGraphNode>(mainEdgeCandidate.To, oldRightMainNode);
            }
            if (mainEdgeCandidate.To.ID == oldRightMainNode.ID)
            {
                return new Tuple<CuLayoutGraphNode, CuLayoutGraphNode>(mainEdgeCandidate.From, oldRightMainNode);
            }
            return null;
        }

        /// <summary>
        /// side is where oldMainNode sat before; only edges reaching a node recorded on the
        /// opposite side of the old layout qualify, so the new pair spans the two sides as before.
        /// </summary>
        private bool CreateMainEdgeFromOldMainNode(CuLayoutGraphNode oldMainNode, DirectionEnum side)
        {
            var nodesOnOtherSide = side == DirectionEnum.Left ? 
                _oldGraphLayout.RightNodes : 
                _oldGraphLayout.LeftNodes;

            var connectionToOtherSideEdges = _graph
                .GetAllEdges(oldMainNode)
                .Where(edge => nodesOnOtherSide.Contains(edge.GetOposite(oldMainNode)?.ID) && 
                    !(edge.GetOposite(oldMainNode).Occurrence is OccCLeadingPartBase))
                .ToList();
            if (connectionToOtherSideEdges.Any())
            {
                connectionToOtherSideEdges.Sort(_edgeComparison);
                foreach (var possibleMainEdge in connectionToOtherSideEdges)
                {
                    // The old node stays on its side and the far end of the edge fills the other
                    // side.
                    _graph.LeftMainNode = side == DirectionEnum.Left ? oldMainNode : possibleMainEdge.GetOposite(oldMainNode);
                    _graph.RightMainNode = side == DirectionEnum.Right ? oldMainNode : possibleMainEdge.GetOposite(oldMainNode);
                    if (!_graph.IsMainEdgeLoop())
                    {
                        AssignPositionToMainNodes();
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Finds which end of the candidate is oldMainNode and makes the other end the opposite
        /// main node; returns false when the edge does not touch oldMainNode.
        /// </summary>
        private bool CreateMainEdgeFromGivenCandidate(CuLayoutGraphEdge mainEdgeCandidate, CuLayoutGraphNode oldMainNode, DirectionEnum sideOfMainNode)
        {
            var candidate = mainEdgeCandidate.From.ID == oldMainNode.ID ?
                mainEdgeCandidate.From :
                mainEdgeCandidate.To.ID == oldMainNode.ID ?
                    mainEdgeCandidate.To :
                    null;
            if (candidate is null)
            {
                return false;
            }
            // This check always holds once candidate is found, because candidate was picked by
            // that same ID.
            if (candidate.ID == oldMainNode.ID)
            {
                _graph.LeftMainNode = sideOfMainNode == DirectionEnum.Left ? candidate : mainEdgeCandidate.GetOposite(candidate);
                _graph.RightMainNode = sideOfMainNode == DirectionEnum.Right ? oldMainNode : mainEdgeCandidate.GetOposite(candidate);
                if (!_graph.IsMainEdgeLoop())
                {
                    AssignPositionToMainNodes();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Both main nodes become the first node of their side, at row 0 and column 0; no other
        /// node's position is changed here.
        /// </summary>
        private void AssignPositionToMainNodes()
        {
            _graph.LeftMainNode.Position.Side = DirectionEnum.Left;
            _graph.LeftMainNode.Position.Row = 0;
            _graph.LeftMainNode.Position.Column = 0;
            _graph.LeftMainNode.Position.IsSideBeginNode = true;
            _graph.RightMainNode.Position.Side = DirectionEnum.Right;
            _graph.RightMainNode.Position.Row = 0;
            _graph.RightMainNode.Position.Column = 0;
            _graph.RightMainNode.Position.IsSideBeginNode = true;
        }
    }

}
