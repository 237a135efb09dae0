/*
 * Lays out a sub cable unit again after an update so that its drawing follows the old unit's
 * stored layout wherever it can. RestoreSubCableUnitPosition takes the old graph and old positions
 * from the old unit's stored layouter and builds a fresh layout graph from the new unit's
 * occurrences. It then restores or assigns the main edge, lays out the sides, and calls the base
 * LayoutGraph with main-node positions taken from the old layout. During that layout, the
 * overridden CalculateNodesVerticalOrientation reads _oldGraph and _oldPositions, so both must be
 * set before LayoutGraph runs.
 */
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    public class CableDrawingUpdateLayouter : CableDrawingLayouter
    {
        /// <summary>
        /// Old graph and positions used to keep surviving nodes in their previous vertical order;
        /// while _oldGraph is null, vertical orientation falls back to the base layouter.
        /// </summary>
        private CuLayoutGraph _oldGraph;
        private CuLayoutGraphPositionsHolder _oldPositions;

        public CableDrawingUpdateLayouter(FlexCableDrawing organizer) : base(organizer)
        {
        }

        public CuLayoutGraph OldGraph
        {
            get { return _oldGraph; }
            set { _oldGraph = value; }
        }

        public CuLayoutGraphPositionsHolder OldPositions
        {
            get { return _oldPositions; }
            set { _oldPositions = value; }
        }

        /// <summary>
        /// Falls back to the default main-node positions when there is no old layout or either old
        /// main node has no ID. If only one stored position is valid, the other is placed one
        /// HorizontalStep away on the same y. For example, right stored at (100, 20) with
        /// HorizontalStep 50 gives left (50, 20). If neither is valid, a computed default pair is
        /// used.
        /// </summary>
        private MainEdgeNodePositions RestoreMainEdgePositions(CableDrawingOldLayoutWorker oldLayout)
        {
            if (oldLayout == null ||
                oldLayout.OldGraph?.LeftMainNode?.ID == null ||
                oldLayout.OldGraph?.RightMainNode?.ID == null)
            {
                return new MainEdgeNodePositions()
                {
                    LeftMainNodePosition = DefaultLeftMainNodePosition,
                    RightMainNodePosition = DefaultRightMainNodePosition
                };
            }

            Point2 positionLeftMainNode = oldLayout.OldPositions.GetStoredPosition(oldLayout.OldGraph.LeftMainNode);
            Point2 positionRightMainNode = oldLayout.OldPositions.GetStoredPosition(oldLayout.OldGraph.RightMainNode);

            if (positionLeftMainNode.IsInvalid() && positionRightMainNode.IsInvalid())
            {
                MainEdgeNodePositions mainEdgeDefaultPosition = CalculateMainEdgeDefaultPosition();

                positionLeftMainNode = mainEdgeDefaultPosition.LeftMainNodePosition;
                positionRightMainNode = mainEdgeDefaultPosition.RightMainNodePosition;
            }
            else if (positionLeftMainNode.IsInvalid())
            {
                positionLeftMainNode = positionRightMainNode - new Vector2(HorizontalStep, 0f);
            }
            else if (positionRightMainNode.IsInvalid())
            {
                positionRightMainNode = positionLeftMainNode + new Vector2(HorizontalStep, 0f);
            }

            return new MainEdgeNodePositions()
            {
                LeftMainNodePosition = positionLeftMainNode,
                RightMainNodePosition = positionRightMainNode
            };
        }

        /// <summary>
        /// These fields must be filled first, because the LayoutGraph call below invokes the
        /// override that reads them.
        /// </summary>
        public void RestoreSubCableUnitPosition(
            FlexCableDrawing organizer,
            MatchingOldAndNewSubCableUnit matchingOldAndNewSubCableUnit)
        {
            _oldGraph = matchingOldAndNewSubCableUnit.OldSubCableUnit.StoredLayout.Layouter.OldGraph;
            _oldPositions = matchingOldAndNewSubCableUnit.OldSubCableUnit.StoredLayout.Layouter.OldPositions;

            CuLayoutGraph layoutGraph = CuLayoutGraph.CreateLayoutGraph(
                matchingOldAndNewSubCableUnit.NewSubCableUnit.Occurrences(_organizer),
                matchingOldAndNewSubCableUnit.NewSubCableUnit.CableUnitId, true);

            CuLayoutGraphMainEdgeRestorer mainEdgeRestorer =
                new CuLayoutGraphMainEdgeRestorer(layoutGraph,
                    matchingOldAndNewSubCableUnit.OldSubCableUnit.StoredLayout);
            // If the old main edge cannot be matched onto the new graph, it is assigned from
            // scratch, as for a new unit.
            if (!mainEdgeRestorer.Restore())
            {
                layoutGraph.AssignMainEdge(organizer);
            }

            layoutGraph.LayoutSides(organizer);
            layoutGraph.AssignSidesToNodes(organizer, true);

            CableDrawingOldLayoutWorker oldLayout =
                matchingOldAndNewSubCableUnit.OldSubCableUnit.StoredLayout.Layouter;

            MainEdgeNodePositions mainEdgeNodePositions = RestoreMainEdgePositions(oldLayout);
            LayoutGraph(layoutGraph, true, _organizer, mainEdgeNodePositions.LeftMainNodePosition,
                mainEdgeNodePositions.RightMainNodePosition);
            // Runs only after LayoutGraph, so the old layout worker receives the fully positioned
            // new graph.
            oldLayout.AssignOldLayout(layoutGraph);
        }

        /// <summary>
        /// Only nodes that also exist in the old graph get special handling. Far nodes that were
        /// already successors of the old node keep their old top-to-bottom order. New far nodes are
        /// then added alternately at the top and the bottom: with survivors A,B and new X,Y,Z the
        /// order becomes Z,X,A,B,Y. surroundingFarNodes is rewritten in place, so the caller sees
        /// the new order as well.
        /// </summary>
        protected override List<NodeVerticalOrientation> CalculateNodesVerticalOrientation(CuLayoutGraph graph,
            CuLayoutGraphNode node, Occurrences.CableDrawing.Enums.DirectionEnum dir,
            List<CuLayoutGraphNode> surroundingFarNodes)
        {
            CuLayoutGraphNode oldNode = _oldGraph?.GetNodeByID(node.ID);
            if (oldNode == null)
            {
                return base.CalculateNodesVerticalOrientation(graph, node, dir, surroundingFarNodes);
            }

            List<CuLayoutGraphNode> newFarNodes = surroundingFarNodes.ToList();
            List<CuLayoutGraphNode> oldFarNodes = oldNode.Successors.ToList();

            List<CuLayoutGraphNode> repetitiveFarNodes = newFarNodes
                .Where(newNode => oldFarNodes.Any(ancientNode => ancientNode.ID == newNode.ID))
                .ToList();
            List<CuLayoutGraphNode> newlyAddedFarNodes = newFarNodes.Except(repetitiveFarNodes, new CuLayoutGraphNodeIDComparer()).ToList();

            // Sorts in descending y, so the node with the largest stored y comes first; List.Sort
            // is not stable, so nodes with equal y may come out in any order.
            oldFarNodes.Sort((node1, node2) =>
            {
                Point2 pos1 = _oldPositions.GetStoredPosition(node1);
                Point2 pos2 = _oldPositions.GetStoredPosition(node2);

                if (pos1.y > pos2.y)
                    return -1;

                if (pos2.y > pos1.y)
                    return 1;

                return 0;
            });

            // Every node here was selected because its ID occurs in oldFarNodes, so neither index
            // is ever -1.
            repetitiveFarNodes.Sort((node1, node2) =>
            {
                int index1 = FindNodeIndex(oldFarNodes, node1.ID);
                int index2 = FindNodeIndex(oldFarNodes, node2.ID);

                if (index1 < index2)
                {
                    return -1;
                }

                if (index2 < index1)
                {
                    return 1;
                }

                return 0;
            });

            bool insertTop = true;

            foreach (CuLayoutGraphNode newlyAddedNode in newlyAddedFarNodes)
            {
                int insertPos = insertTop ? 0 : repetitiveFarNodes.Count;
                repetitiveFarNodes.Insert(insertPos, newlyAddedNode);

                insertTop = !insertTop;
            }
            
            // An empty second list is passed, so the orientation is derived only from the ordered
            // far nodes.
            var newOrientations = CreateVerticallySortedNodesList(repetitiveFarNodes, new List<System.Tuple<CuLayoutGraphNode, int>>());

            surroundingFarNodes.Clear();
            foreach (CuLayoutGraphNode item in newOrientations.Select(item => item.GraphNode))
            {
                surroundingFarNodes.Add(item);
            }

            return newOrientations;
        }

        /// <summary>
        /// Linear search by ordinal string equality; returns the index of the first match, or -1
        /// when the ID is absent or the sequence is empty.
        /// </summary>
        public static int FindNodeIndex(IEnumerable<CuLayoutGraphNode> nodes, string nodeID)
        {
            int currentIndex = 0;

            foreach (CuLayoutGraphNode node in nodes)
            {
                if (node.ID == nodeID)
                {
                    return currentIndex;
                }

                currentIndex++;
            }

            return -1;
        }
    }
}
