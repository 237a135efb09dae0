/*
 * Builds and queries an undirected layout graph for one cable unit. CreateLayoutGraph turns
 * control points, leading parts, grommets, special components, connectable objects and pins into
 * nodes, then joins them along wires, cables, twists, bundles, cable elements and leading-part
 * links; each edge is weighted by an EdgePower made from segment length and outside diameter.
 * Flatten merges parallel edges between the same pair. AssignPredecessors picks a main edge,
 * splits the nodes into a left and a right side by Dijkstra distance, and orients every node
 * outward from the two main nodes by walking control paths in waves. Most later queries read those
 * predecessor sets, sides, Dijkstra distances or A* routes; routes are cached per node pair in
 * _routesByNodes, so any method that removes an edge, even briefly, clears that cache.
 */
using QUADATO.Harness.Common.StringComparer;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.MathLib.Graph;
using QUADATO.Harness.MathLib.Graph.Converters.DOT;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Tools.Designer.CableUnitValidation;
using QUADATO.Harness.StdProviders;
using EnumerableExtension = QUADATO.Harness.Common.Extensions.EnumerableExtension;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.ProjectCore.CableUnitGraph
{
    public class CuLayoutGraph : CuGraph<CuLayoutGraphNode, CuLayoutGraphEdge, CuLayoutGraphEdge>
    {
        protected string _id;
        protected string _cableUnitID;
        /// <summary>
        /// Route cache filled by FindRoute, keyed by start node and then end node instance, not by
        /// ID. Nothing clears it automatically, so every temporary edge removal in this class
        /// clears it both before searching again and after restoring the edge.
        /// </summary>
        Dictionary<CuLayoutGraphNode, Dictionary<CuLayoutGraphNode, List<CuLayoutGraphNode>>> _routesByNodes;
        /// <summary>
        /// Set only by Flatten. GetMainEdge checks it: an unflattened graph computes its main edge
        /// on a flattened clone, while a flattened graph goes straight to the base algorithm, which
        /// also keeps that clone from recursing.
        /// </summary>
        private bool _flattened;

        public CuLayoutGraph() : base()
        {
            // Each instance gets a fresh GUID, so every clone has a different ID from the graph it
            // was copied from.
            _id = Guid.NewGuid().ToString();
            _cableUnitID = string.Empty;
            _routesByNodes = new Dictionary<CuLayoutGraphNode, Dictionary<CuLayoutGraphNode, List<CuLayoutGraphNode>>>();
            _flattened = false;
        }

        public CuLayoutGraphEdge MainEdge { get; set; }
        public CuLayoutGraphNode LeftMainNode { get; set; }
        public CuLayoutGraphNode RightMainNode { get; set; }
        /// <summary>
        /// Guard for ComputeSideForNodes. AssignMainEdge resets it to false so that sides are
        /// recomputed for the new main edge, and ComputeSideForNodes sets it once every node has a
        /// side.
        /// </summary>
        public bool SidesComputed { get; set; }
        public string ID
        {
            get { return _id.ToString(); }
        }
        public bool IsEmpty
        {
            get
            {
                // The graph is empty only when both the node and the edge collections are missing
                // or hold nothing; a graph with isolated nodes but no edges is not empty.
                if ((_nodes == null || _nodes.Count <= 0) &&
                    (_edges == null || _edges.Count <= 0))
                    return true;
                return false;
            }
        }
        public FlexCableDrawing CableDrawing { get; set; }

        public string CableUnitID
        {
            get
            {
                return _cableUnitID;
            }

            set
            {
                _cableUnitID = value;
            }
        }

        protected override Graph<IIDentifiable, CuLayoutGraphNode, CuLayoutGraphEdge> NewInstance()
        {
            return new CuLayoutGraph();
        }

        public override CuLayoutGraphNode CreateNode(IIDentifiable data, string name = null)
        {
            return new CuLayoutGraphNode();
        }

        public override CuLayoutGraphEdge CreateEdge(CuLayoutGraphNode n1, CuLayoutGraphNode n2, double? cost)
        {
            CuLayoutGraphNode node1, node2;
            // Both endpoints are looked up by ID, so nodes from another graph instance such as a
            // clone may be passed, and the edge is bound to this graph's own node objects. A
            // missing ID throws instead of creating an edge to an unknown node.
            node1 = GetNodeByID(n1.ID);

            if (node1 == null)
            {
                throw new Exception($"Graph node {n1.ID} could not be found");
            }

            node2 = GetNodeByID(n2.ID);

            if (node2 == null)
            {
                throw new Exception($"Graph node {n2.ID} could not be found");
            }

            return new CuLayoutGraphEdge(node1, node2, cost);
        }

        protected override bool DoesNDictContainEdge(CuLayoutGraphEdge edge, CuLayoutGraphNode node)
        {
            // Matches by endpoint IDs in either direction, so the neighbour set treats edges as
            // undirected: A→B counts as present when B→A is stored.
            return _nDict[node].Any(innerEdge =>
                (innerEdge.From.ID == edge.From.ID) && (innerEdge.To.ID == edge.To.ID) ||
                (innerEdge.From.ID == edge.To.ID) && (innerEdge.To.ID == edge.From.ID)
            );
        }

        protected override void RemoveFromNDict(CuLayoutGraphEdge edge, CuLayoutGraphNode node)
        {
            var toID = edge.To.ID;
            var fromID = edge.From.ID;

            // The predicate compares only endpoint IDs, so every edge in this node's set that
            // joins the same pair, in either direction, is removed together with the given one.
            _nDict[node].RemoveWhere(innerEdge =>
                    (innerEdge.From.ID == fromID) && (innerEdge.To.ID == toID) ||
                    (innerEdge.From.ID == toID) && (innerEdge.To.ID == fromID)
                );
        }

        public virtual List<CuLayoutGraphEdge> GetAllEdges(CuLayoutGraphNode node1, CuLayoutGraphNode node2)
        {
            // Compares node objects by reference and ignores direction, so nodes from a clone or
            // another instance never match here; GetAllEdgesByID below compares IDs for that case.
            return _edges.Where(Edge => ((Edge.To == node1) && (Edge.From == node2)) || ((Edge.From == node1) && (Edge.To == node2))).ToList();

        }

        public virtual List<CuLayoutGraphEdge> GetAllEdgesByID(CuLayoutGraphNode node1, CuLayoutGraphNode node2)
        {
            return _edges.Where(Edge => (Edge.To.ID == node1.ID) && (Edge.From.ID == node2.ID) ||
                                        (Edge.From.ID == node1.ID) && (Edge.To.ID == node2.ID)
                                       ).ToList();

        }

        public virtual void Flatten()
        {
            // Merges each group of parallel edges into one edge per node pair. The visited list
            // makes each unordered pair examined once: for nodes A and B, the pair is handled
            // while A is the outer node and skipped when B is, because A is then already visited.
            List<CuLayoutGraphNode> visited = new List<CuLayoutGraphNode>();

            foreach (CuLayoutGraphNode node in GetNodes())
            {
                visited.Add(node);

                foreach (CuLayoutGraphNode nextNode in GetNodes())
                {
                    if(!visited.Contains(nextNode))
                    {
                        CuLayoutGraphEdge[] allEdges = GetAllEdges(node, nextNode).ToArray();
                        // Only pairs with two or more edges change; a single edge keeps its own
                        // power, cost and ID.
                        if (allEdges.Length > 1)
                        {
                            EdgePower power = new EdgePower();
                            List<string> componentNames = new List<string>();
                            List<string> componentIDs = new List<string>();

                            int oppositeToNextNode = 0;
                            foreach (CuLayoutGraphEdge edge in allEdges)
                            {
                                if (edge.Power != null)
                                    power.Add(edge.Power);
                                componentNames.Add(edge.Name);
                                componentIDs.Add(edge.EdgeId);

                                // Each original edge is removed before the replacement is added,
                                // so during this loop the pair temporarily has fewer edges.
                                RemoveEdge(edge, false);

                                // Counts edges pointing from nextNode back to node, which decides
                                // the direction of the merged edge.
                                if (edge.From.ID == nextNode.ID)
                                {
                                    oppositeToNextNode++;
                                }
                            }

                            CuLayoutGraphEdge replacementEdge;
                            // The majority direction wins, and a tie goes to node→nextNode.
                            // Example: three edges, two of which start at nextNode, give 3 - 2 =
                            // 1, which is less than 2, so the merged edge runs nextNode→node.
                            if (allEdges.Length - oppositeToNextNode >= oppositeToNextNode)
                                replacementEdge = AddEdge(node, nextNode, 1);
                            else
                                replacementEdge = AddEdge(nextNode, node, 1);
                            // The merged edge has cost 1, the sum of all non-null powers, and the
                            // names and IDs of every edge it replaces, so callers can still map it
                            // back to the paths it stands for.
                            replacementEdge.Power = power;
                            replacementEdge.ComponentNames = componentNames;
                            replacementEdge.ComponentIDs = componentIDs;
                        }
                    }
                }
            }
            // Marks the graph so that GetMainEdge stops building a flattened clone for it.
            _flattened = true;
        }

        public List<CuLayoutGraphNode> GetSurroundingNodes(CuLayoutGraphNode node)
        {
            List<CuLayoutGraphNode> foundNodes = new List<CuLayoutGraphNode>();

            // One entry is added per incident edge, so a pair joined by parallel edges yields the
            // same neighbour more than once.
            foreach (var edge in GetEdgesFrom(node))
            {
                if (edge.From.ID != node.ID)
                    foundNodes.Add(edge.From);
                if (edge.To.ID != node.ID)
                    foundNodes.Add(edge.To);
            }

            return foundNodes;
        }

        public List<Tuple<CuLayoutGraphNode, int>> GetSurroundingVisitedNodes(CuLayoutGraphNode node, ISet<string> visitedNodes, int deep, 
                                                                              CuLayoutGraphNode stopNode)
        {
            // A new finder, and with it a fresh set of nodes met during the search, is made for
            // every call.
            SurroundingVisitedNodesFinder finder = new SurroundingVisitedNodesFinder(this);

            return finder.GetSurroundingVisitedNodes(node, visitedNodes, deep, stopNode);
        }

        public List<CuLayoutGraphNode> GetSurroundingFarNodes(CuLayoutGraphNode node, CuLayoutGraphNode refNode,
                                                              FlexCableDrawing organizer)
                                                              
        {
            // Leading-part end nodes, leading parts and grommets get special handling before the
            // general search. The occurrence comes from the node or, failing that, from the
            // CableDrawing property; the organizer argument is not used for this lookup.
            var nodeOcc = GetOccurrenceForNode(node, CableDrawing);
            if (nodeOcc is OccCLeadingPartEndNode || nodeOcc is OccCLeadingPart || nodeOcc is OccCGrommet) // non-splice node at the beginning / end of lp / grommet
            {
                var refOcc = GetOccurrenceForNode(refNode, CableDrawing);
                // From an end node whose reference is not itself a leading part or grommet, the
                // far side is the leading part the end node belongs to. If that part has no node
                // in this graph, the general search below runs instead.
                if (nodeOcc is OccCLeadingPartEndNode leadingPartEnd && !(refOcc is OccCLeadingPartBase))
                {
                    CuLayoutGraphNode leadingPartNode = GetNodeByID(leadingPartEnd.LeadingPart?.ID);
                    if (leadingPartNode != null)
                        return new List<CuLayoutGraphNode>() { leadingPartNode };
                }
                else if(nodeOcc is OccCLeadingPartEndNode && (refOcc is OccCLeadingPart || refOcc is OccCGrommet))
                {
                    // Coming from a leading part or grommet, the far side is every neighbour
                    // except leading parts or grommets whose end nodes include this node.
                    List<CuLayoutGraphNode> surroundingNodes = GetSurroundingNodes(node);
                    surroundingNodes.RemoveWhere(item =>
                    {
                        if (item.Occurrence is OccCLeadingPartBase lPart)
                        {
                            return lPart.EndNodes.Any(nd => nd.ID == nodeOcc.ID);
                        }
                        return false;
                    });
                    return surroundingNodes;
                }
            }

            List<CuLayoutGraphNode> foundNodes = new List<CuLayoutGraphNode>();
            
            // General case: a neighbour is far when the subtree search from it never reaches
            // refNode; node is marked visited first, so the search cannot walk back through it.
            // Example: in a chain R-N-X-E with N as node and R as refNode, X is far because the
            // walk from X reaches only E.
            foreach(var near in GetSurroundingNodes(node))
            {
                if (near != refNode)
                {
                    var nears = new List<CuLayoutGraphNode>();
                    nears.Add(node);
                    if (!GetAllSubnodesR(near, refNode, nears, organizer).Contains(refNode))
                        foundNodes.Add(near);
                }
            }

            return foundNodes;
        }

        public List<CuLayoutGraphNode> GetSurroundingNearNodes(CuLayoutGraphNode node, CuLayoutGraphNode refNode,
                                                               FlexCableDrawing organizer)
        {
            List<CuLayoutGraphNode> foundNodes = new List<CuLayoutGraphNode>();
            
            // A neighbour is near when refNode can be reached from it without passing node.
            // refNode itself is skipped, so a refNode that is a direct neighbour is never
            // returned.
            foreach (var near in GetSurroundingNodes(node))
            {
                if (near != refNode)
                {
                    List<CuLayoutGraphNode> nears = new List<CuLayoutGraphNode>();
                    nears.Add(node);
                    if (GetAllSubnodesR(near, refNode, nears, organizer).Contains(refNode))
                        foundNodes.Add(near);
                }
            }

            return foundNodes;
        }



        private List<CuLayoutGraphNode> GetAllSubnodesR(CuLayoutGraphNode starNode, CuLayoutGraphNode stopNode, List<CuLayoutGraphNode> visitedNodes, FlexCableDrawing orgaznier)
        {
            List<CuLayoutGraphNode> foundNodes = new List<CuLayoutGraphNode>();
            // End points stop the walk: starting at one returns just that node, so a neighbour
            // that is an end point never counts as leading to stopNode.
            if (starNode.IsEndPoint(orgaznier))
            {
                foundNodes.Add(starNode);
                return foundNodes;
            }

            foreach (CuLayoutGraphNode node in GetSurroundingNodes(starNode))
            {
                // stopNode is reported but not entered. visitedNodes is shared across the whole
                // recursion, so each node is added and expanded once.
                if (node.ID != stopNode.ID && !visitedNodes.Contains(node))
                {
                    foundNodes.Add(node);
                    visitedNodes.Add(node);
                 
                    if (!(node.IsEndPoint(orgaznier)))
                    {
                        // The recursion passes the current start as the new stop node. The
                        // original stopNode is then reported like any other node when reached
                        // deeper, and that is enough for the Contains checks in the callers.
                        foundNodes.AddRange(GetAllSubnodesR(node, starNode, visitedNodes, orgaznier));
                    }
                }
                if (node.ID == stopNode.ID)
                    foundNodes.Add(node);
            }

            return foundNodes;
        }

        public BaseOccurrence GetOccurrenceForNode(CuLayoutGraphNode node, FlexCableDrawing cableDrawing)
        {
            // The node's own Occurrence is preferred; the drawing is searched by node ID only when
            // none is attached, and null is returned when neither source is available.
            if (node?.Occurrence != null)
                return node.Occurrence;
            if (node != null && cableDrawing != null)
                return cableDrawing.GetOccurrenceByID(node.ID);
            return null;
        }

        public int GetConnectedComponentIndex(string id)
        {
            if(id.IsNullOrEmpty())
            {
                return -1;
            }
            
            // Components are recomputed on every call, and each one gets this graph's CableUnitID
            // before use.
            var connectedGraphs = GetConnectedComponents(false);
            connectedGraphs.OfType<CuLayoutGraph>().ForEach(connGraph => connGraph.CableUnitID = CableUnitID);

            // Components without any edge are dropped before numbering, so indexes count only
            // components that have at least one edge. Example: components [single node, A-B, C-D]
            // give A-B index 0 and C-D index 1.
            var connectedComponents = connectedGraphs.Where(g => g.GetAllEdges().Any()).Select(g => g.GetNodes().ToList()).ToList();
            for (int i = 0; i < connectedComponents.Count; i++)
            {
                var cc = connectedComponents[i];
                // An ID matches either a node of the component or the EdgeId of an edge leaving
                // one of its nodes. An empty ID, or no match anywhere, returns -1.
                if (cc.SingleOrDefault(component => component.ID == id) != null)
                {
                    return i;
                }
                foreach (var component in cc)
                {
                    if (GetEdgesFrom(component).FirstOrDefault(e => e.EdgeId == id) != null)
                        return i;
                }
            }
            return -1;
        }

        public Dictionary<int, CuLayoutGraph> GetConnectedComponentSubgraphs()
        {
            Dictionary<int, CuLayoutGraph> ccSubgraphs = new Dictionary<int, CuLayoutGraph>();

            var connectedGraphs = GetConnectedComponents(false);
            foreach (var graph in connectedGraphs.OfType<CuLayoutGraph>())
            {
                graph.CableUnitID = CableUnitID;

                // The sub cable unit index comes from the first node that carries an occurrence.
                // Components with no occurrence or with a negative index are left out, and two
                // components with the same index make Dictionary.Add throw.
                var occ = graph.GetNodes().Select(node => node.Occurrence).WhereNotNull().FirstOrDefault();
                if (occ != null)
                {
                    var indexSubCU = CableDrawingUtilities.GetSubCableUnitIndex(occ);
                    // FromGraph flattens the component and assigns its predecessors in place,
                    // using this graph's drawing.
                    if (indexSubCU >= 0)
                        ccSubgraphs.Add(indexSubCU, FromGraph(CableDrawing, graph, true));
                }
            }

            return ccSubgraphs;
        }

        public void AssignMainEdge(FlexCableDrawing organizer)
        {
            // The chosen edge's From node becomes the left main node and its To node the right
            // one. Both are placed at row 0, column 0 and flagged as the first node of their side.
            CuLayoutGraphEdge mainEdge = GetMainEdge(organizer);
            if (mainEdge != null)
            {
                MainEdge = mainEdge;
                LeftMainNode = mainEdge.From;
                LeftMainNode.Position.Side = DirectionEnum.Left;
                LeftMainNode.Position.Row = 0;
                LeftMainNode.Position.Column = 0;
                LeftMainNode.Position.IsSideBeginNode = true;
                RightMainNode = mainEdge.To;
                RightMainNode.Position.Side = DirectionEnum.Right;
                RightMainNode.Position.Row = 0;
                RightMainNode.Position.Column = 0;
                RightMainNode.Position.IsSideBeginNode = true;
                // Splice node types are computed only after the main nodes are set. SidesComputed
                // is cleared so that the next ComputeSideForNodes assigns sides for the new main
                // edge.
                ComputeTypeForSpliceNodes(organizer);
                SidesComputed = false;
            }
            else
                Log.WriteVerbose("CuLayoutGraph.ComputeMainEdge: NOT FOUND !");
        }

        public void ComputeTypeForSpliceNodes(FlexCableDrawing organizer)
        {
            GetNodes().Where(node => node is CuLayoutGraphSpliceNode).ForEach(spliceNode => ((CuLayoutGraphSpliceNode)spliceNode).ComputeGraphType(this, organizer));
        }

        public List<CuLayoutGraphNode> GetChildrenForSide(CuLayoutGraphNode node, CuLayoutGraphNode stopNode, DirectionEnum side)
        {
            List<CuLayoutGraphNode> children = new List<CuLayoutGraphNode>();
            // Each end point of the side, in the order of GetSortedEndNodes, gets a full Dijkstra
            // run. The end point belongs under node when node is strictly closer to it than
            // stopNode; a node it cannot reach counts as double.MaxValue.
            foreach (CuLayoutGraphNode endNode in GetSortedEndNodes(side))
            {
                Dictionary<CuLayoutGraphNode, Pair<CuLayoutGraphNode, double>> dijkstraResult = Dijkstra(endNode);
                double distanceToNode = double.MaxValue;
                double distanceToStopNode = double.MaxValue;
                if (dijkstraResult.ContainsKey(node))
                    distanceToNode = dijkstraResult[node].Second;
                if (dijkstraResult.ContainsKey(stopNode))
                    distanceToStopNode = dijkstraResult[stopNode].Second;

                // Example: distances of 4 to node and 6 to stopNode add the end point. Equal
                // distances, or neither node reachable, leave it out.
                if (distanceToNode < distanceToStopNode)
                {
                    children.Add(endNode);
                }
            }
            return children;
        }

        public bool IsNodeWithoutPredecessorsAndSuccessors(BaseOccurrence occ)
        {
            if (occ == null)
                return false;

            // The occurrence is mapped to its layout occurrence before the lookup. A null
            // occurrence or no matching node returns false.
            string id = occ.GetLayoutOccurrence().ID;
            var node = GetNodeByID(id);
            if (node == null)
                return false;
            else
                return !node.PredecessorsAll.Any() || !node.SuccessorsAll.Any();
        }

        public List<CuLayoutGraphNode> GetNodesForSide(DirectionEnum side, bool includeStartNode)
        {
            List<CuLayoutGraphNode> nodes = null;
            if (includeStartNode)
            {
                nodes = GetNodes().Where(node => node.Position.Side == side).ToList();
            }
            else
            {
                // Excluding start nodes drops the main nodes, which AssignMainEdge flags as side
                // begin nodes.
                nodes = GetNodes().Where(node => node.Position.Side == side && !node.Position.IsSideBeginNode).ToList();
            }
            return nodes;
        }

        public void ComputeSideForNodes()
        {
            // Runs once per main edge; AssignMainEdge, or resetting SidesComputed, is needed for a
            // recomputation.
            if (SidesComputed)
                return;

            foreach (CuLayoutGraphNode node in GetNodes())
            {
                node.Position.Side = ComputeSide(node);
            }
            SidesComputed = true;
        }

        public void LayoutSides(FlexCableDrawing organizer)
        {
            // Main positions stored in the drawing take precedence, and a new main edge is chosen
            // only when nothing could be restored. Sides are computed last because ComputeSide
            // needs both main nodes.
            if(organizer.ReStoreGraphMainPositions(this))
                ComputeTypeForSpliceNodes(organizer);
            else
                AssignMainEdge(organizer);
            ComputeSideForNodes();
        }

        public void AssignSidesToNodes(FlexCableDrawing cableDrawing, bool update)
        {
            foreach (CuLayoutGraphNode node in GetNodes())
            {
                // Only nodes whose occurrence implements ICableDrawingOccurrence and provides an
                // occurrence with a side are updated.
                var occ = cableDrawing.GetOccurrenceByID(node.ID) as ICableDrawingOccurrence;
                if (occ != null)
                {
                    var oc = occ.GetOccWithSide();
                    if (oc != null)
                    {
                        // The change test is made before the side is assigned, so UpdateSide runs
                        // only for an update call in which the side really changed.
                        bool setDirty = update && oc.Side != node.Position.Side;
                        oc.Side = node.Position.Side;
                        if (setDirty)
                            oc.UpdateSide();
                    }
                }
            }
        }

        public bool AreOnSamePath(BaseOccurrence occMain, BaseOccurrence occToCheck1, BaseOccurrence occToCheck2)
        {
            if (occMain == null || occToCheck1 == null || occToCheck2 == null)
                return false;

            string id = occMain.GetLayoutOccurrence().ID;
            string id1 = occToCheck1.GetLayoutOccurrence().ID;
            string id2 = occToCheck2.GetLayoutOccurrence().ID;

            CuLayoutGraphNode mainNode = GetNodeByID(id);
            CuLayoutGraphNode nodeToCheck1 = GetNodeByID(id1);
            CuLayoutGraphNode nodeToCheck2 = GetNodeByID(id2);

            if (mainNode == null || nodeToCheck1 == null || nodeToCheck2 == null)
                return false;

            // True only when both nodes are among all successors of the main node. Any null
            // argument, or a node missing from the graph, returns false.
            return mainNode.SuccessorsAll.Contains(nodeToCheck1) && mainNode.SuccessorsAll.Contains(nodeToCheck2);
        }

        public bool AreOnSamePath(BaseOccurrence occMain, BaseOccurrence occToCheck)
        {
            if (occMain == null || occToCheck == null)
                return false;

            string id = occMain.GetLayoutOccurrence().ID;
            string idToCheck = occToCheck.GetLayoutOccurrence().ID;

            CuLayoutGraphNode mainNode = GetNodeByID(id);
            CuLayoutGraphNode nodeToCheck = GetNodeByID(idToCheck);

            if (mainNode == null || nodeToCheck == null)
                return false;

            return mainNode.SuccessorsAll.Contains(nodeToCheck);
        }

        public bool AreOnSameBranchNew(string node1ID, string node2ID)
        {
            if (node1ID.IsNullOrEmpty() || node2ID.IsNullOrEmpty())
                return false;

            // Both IDs are resolved through SelfControler to their layout occurrences first, so
            // callers may pass any occurrence ID.
            node1ID = SelfControler<BaseOccurrence>.FindInstance(node1ID).GetLayoutOccurrence().ID;
            node2ID = SelfControler<BaseOccurrence>.FindInstance(node2ID).GetLayoutOccurrence().ID;

            CuLayoutGraphNode node1 = GetNodeByID(node1ID);
            CuLayoutGraphNode node2 = GetNodeByID(node2ID);

            if (node1 == null || node2 == null)
                return false;

            // Two nodes share a branch when either one is an ancestor of the other in the
            // predecessor relation.
            return node1.PredecessorsAll.Contains(node2) || node2.PredecessorsAll.Contains(node1);
        }

        public override CuLayoutGraphEdge GetMainEdge(FlexBaseOrganizer organizer)
        {
            CuLayoutGraphEdge mainEdge = null;
            // An unflattened graph may hold parallel edges, so the main edge is chosen on a
            // flattened clone. The clone's AssignMainEdge calls GetMainEdge again, and since
            // Flatten has set the clone's _flattened flag, that call goes straight to the base
            // algorithm.
            if (!_flattened)
            {
                CuLayoutGraph flattened = Clone();
                flattened.Flatten();
                flattened.AssignMainEdge(organizer as FlexCableDrawing);
                // SingleOrDefaultSafe is used because flattened edges can share or lack an EdgeId.
                // If the clone found no main edge, flattened.MainEdge is null and no edge is
                // mapped here.
                mainEdge = flattened.MainEdge == null ? null : GetAllEdges().Where(edge => edge.EdgeId == flattened.MainEdge.EdgeId).SingleOrDefaultSafe();

                // Fallback when the clone's main edge could not be mapped by EdgeId: take the
                // edges of this graph that join the clone's two main nodes, matched by ID in
                // either direction.
                if (mainEdge == null && flattened.LeftMainNode != null && flattened.RightMainNode != null)
                {
                    // switch order of nodes. sometimes the found route has wrong direction
                    var leftMainNode = GetNodes().FirstOrDefault(node => node.ID == flattened.LeftMainNode.ID);
                    var rightMainNode = GetNodes().FirstOrDefault(node => node.ID == flattened.RightMainNode.ID);
                    if (leftMainNode != null && rightMainNode != null)
                    {
                        var edges = GetAllEdges().Where(edge => (edge.From.ID == leftMainNode.ID) && (edge.To.ID == rightMainNode.ID) ||
                                        (edge.From.ID == rightMainNode.ID) && (edge.To.ID == leftMainNode.ID)).ToList();

                        // The edges are sorted ascending with GetEdgeComparison, so the first one
                        // has the smallest power among them.
                        edges.Sort(GetEdgeComparison());
                        mainEdge = edges.FirstOrDefault();
                    }
                }

                if (mainEdge != null)
                    return mainEdge;
            }
            
            // Reached for flattened graphs, and whenever the clone gave no usable edge.
            return base.GetMainEdge(organizer);
        }

        public bool AreOnSameBranch(string node1id, string node2id, FlexCableDrawing cableDrawing)
        {
            if (node1id.IsNullOrEmpty() || node2id.IsNullOrEmpty())
                return false;

            var node1 = GetNodeByID(node1id);
            var node2 = GetNodeByID(node2id);

            if (node1 == null || node2 == null)
                return false;

            // Both routes lead to the left main node; if either node lies on the other's route,
            // they share a branch. LeftMainNode must already be assigned, otherwise both routes
            // are empty.
            var route1 = FindRoute(node1, LeftMainNode);
            var route2 = FindRoute(node2, LeftMainNode);
            if (route1.Contains(node2) || route2.Contains(node1))
                return true;

            CuLayoutGraphEdge modifiedEdge = null;
            try
            {
                // When one node is an end point, the edge to the next node on its route is taken
                // out. The route must then leave through another neighbour, and the membership
                // test is repeated. Only node1 is tried when both nodes are end points.
                if (node1.IsEndPoint(cableDrawing) && route1.Count > 1)
                {
                    modifiedEdge = GetAllEdges(node1, route1[1]).FirstOrDefault();
                }
                else if (node2.IsEndPoint(cableDrawing) && route2.Count > 1)
                {
                    modifiedEdge = GetAllEdges(node2, route2[1]).FirstOrDefault();
                }

                if (modifiedEdge != null)
                {
                    // The cache is cleared so the new search does not return the routes stored for
                    // the full graph.
                    RemoveEdge(modifiedEdge, false);
                    _routesByNodes.Clear();

                    var newRoute1 = FindRoute(node1, LeftMainNode);
                    var newRoute2 = FindRoute(node2, LeftMainNode);
                    if (newRoute1.Contains(node2) || newRoute2.Contains(node1))
                        return true;
                }
            }
            finally
            {
                // The edge is restored and the cache cleared again in finally, so the graph and
                // the cache are back in their earlier state even after the early return true.
                if (modifiedEdge != null)
                {
                    AddEdge(modifiedEdge);
                    _routesByNodes.Clear();
                }
            }

            return false;
        }

        public string GetCloserMainEdgeNode(BaseOccurrence occInGraph)
        {
            BaseOccurrence occInLayoutGraph = occInGraph.GetLayoutOccurrence();
            var occInLayoutGraphNode = GetNodeByID(occInLayoutGraph.ID);
            // Returns the ID of the main node with the shorter route, and the To node on equal
            // lengths. Example: routes of 3 nodes to From and 5 to To return the From ID. MainEdge
            // must be set.
            var routeToLeft = FindRoute(occInLayoutGraphNode, MainEdge.From);
            var routeToRight = FindRoute(occInLayoutGraphNode, MainEdge.To);
            if (routeToLeft.Count >= routeToRight.Count)
                return MainEdge.To.ID;
            return MainEdge.From.ID;
        }

        public bool IsFurtherFromCenter(BaseOccurrence further, BaseOccurrence closer)
        {
            further = further.GetLayoutOccurrence();
            closer = closer.GetLayoutOccurrence();
            return IsFurtherFromCenter(further.ID, closer.ID, further.ParentOrganizer as FlexCableDrawing);
        }

        public bool IsFurtherFromCenter(string furtherNodeId, string closerNodeId, FlexCableDrawing cDrawing)
        {
            if (furtherNodeId.IsNullOrEmpty() || closerNodeId.IsNullOrEmpty())
                return false;

            // The two main nodes count as further from each other in either order, before any side
            // check. LeftMainNode and RightMainNode must be set.
            if ((LeftMainNode.ID == furtherNodeId && RightMainNode.ID == closerNodeId) ||
                (LeftMainNode.ID == closerNodeId && RightMainNode.ID == furtherNodeId))
                return true;

            // Nodes on different sides, or on no side, cannot be compared and give false.
            if (!AreOnSameSide(furtherNodeId, closerNodeId))
                return false;

            var furtherNode = GetNodeByID(furtherNodeId);
            var closerthNode = GetNodeByID(closerNodeId);

            if (furtherNode == null || closerthNode == null)
                return false;

            // Ancestry decides first, compared by ID: a node whose predecessors include the other
            // node is the one further out.
            if (furtherNode.PredecessorsAll.Contains(closerthNode, new CuLayoutGraphNodeIDComparer()))
                return true;
            if (closerthNode.PredecessorsAll.Contains(furtherNode, new CuLayoutGraphNodeIDComparer()))
                return false;

            bool furtherIsEndNode = furtherNode.IsEndPoint(cDrawing);
            bool closerIsEndNode = closerthNode.IsEndPoint(cDrawing);

            var routesFurther = FindRoutes(furtherNode, cDrawing);
            var routesCloser = FindRoutes(closerthNode, cDrawing);

            // An end point is further only when the other node lies on one of its two routes to
            // the left main node, either the plain route or the one from FindRouteSpecial.
            if (furtherIsEndNode)
            {
                if (routesFurther.Item1.Contains(closerthNode))
                    return true;
                else if (routesFurther.Item2 != null && routesFurther.Item2.Contains(closerthNode))
                    return true;
                
                return false;
            }

            // Mirror case: an end point that is the closer node loses only when the further node
            // lies on one of its routes.
            if (closerIsEndNode)
            {
                if (routesCloser.Item1.Contains(furtherNode))
                    return false;
                else if (routesCloser.Item2 != null && routesCloser.Item2.Contains(furtherNode))
                    return false;
                
                return true;
            }

            // Otherwise the longer of each node's two route lengths is compared. Example: further
            // has routes of 5 and 3 nodes and closer has 4 and 4, so 5 > 4 gives true; equal
            // maxima give false.
            return Math.Max(routesFurther.Item1.Count, routesFurther.Item2 != null ? routesFurther.Item2.Count : 0) > Math.Max(routesCloser.Item1.Count, routesCloser.Item2 != null ? routesCloser.Item2.Count : 0);
        }

        public bool IsFurtherFromCenterSpecial(string furtherNodeId, string closerNodeId, FlexCableDrawing cDrawing)
        {
            return IsFurtherFromCenter(furtherNodeId, closerNodeId, cDrawing);
        }

        public bool AreOnSameSide(string point1, string point2)
        {
            if (point1.IsNullOrEmpty() || point2.IsNullOrEmpty())
                return false;

            // IDs are mapped to their layout occurrences before the side lookup, so callers may
            // pass any occurrence ID.
            point1 = SelfControler<BaseOccurrence>.FindInstance(point1).GetLayoutOccurrence().ID;
            point2 = SelfControler<BaseOccurrence>.FindInstance(point2).GetLayoutOccurrence().ID;

            var side1 = GetSideForNode(point1);
            if (side1 == DirectionEnum.Unset)
                return false;

            if(side1 != GetSideForNode(point2))
                return false;
            
            return true;
        }

        public bool? IsOnOutwardDirection(string nodeId, FlexCableDrawing organizer)
        {
            if (nodeId.IsNullOrEmpty())
                return null;

            // An even number of end-point turns on the route to the main node counts as outward. A
            // node missing from the graph yields -1, and -1 % 2 is -1 in C#, so the result is
            // false rather than null.
            return GetDirectionChangesToMainEdge(nodeId, organizer) % 2 == 0; 
        }

        public  bool? IsOnOutwardDirection(BaseOccurrence occurrence, FlexCableDrawing organizer)
        {
            if (occurrence != null)
            {
                var id = occurrence.GetLayoutOccurrence().ID;
                return IsOnOutwardDirection(id, organizer);
            }

            return null;
        }

        public DirectionEnum GetSideForNode(string nodeId)
        {
            // Left is checked first, and a node with no side returns Unset. Each call scans all
            // nodes up to twice.
            if (GetNodesForSide(DirectionEnum.Left, true).FirstOrDefault(node => node.ID == nodeId) != null)
                return DirectionEnum.Left;
            if (GetNodesForSide(DirectionEnum.Right, true).FirstOrDefault(node => node.ID == nodeId) != null)
                return DirectionEnum.Right;
            return DirectionEnum.Unset;
        }

        public CuLayoutGraphNode GetMainNode(string nodeId)
        {
            var side = GetSideForNode(nodeId);
            if (side == DirectionEnum.Right)
                return RightMainNode;
            if (side == DirectionEnum.Left)
                return LeftMainNode;

            return null;
        }

        public CuLayoutGraphNode GetOtherMainNode(string nodeId)
        {
            // Returns null for any ID that is not one of the two main nodes. Both main nodes must
            // be set.
            if (LeftMainNode.ID == nodeId)
                return RightMainNode;
            if (RightMainNode.ID == nodeId)
                return LeftMainNode;

            return null;
        }

        public bool IsPartOfRoutesEndingOnSameNode(BaseOccurrence routeEndPointOcc, BaseOccurrence pointToCheckOcc)
        {
            string id = routeEndPointOcc?.GetLayoutOccurrence()?.ID;
            string pointToCheckId = pointToCheckOcc?.GetLayoutOccurrence()?.ID;
            var endNode1 = GetNodeByID(id);
            // The node of the first occurrence must exist in the graph; the check is by ID among
            // all of its predecessors.
            return endNode1.PredecessorsAll.Any(n => n.ID == pointToCheckId);
        }

        public bool IsPointOnParallelRoute(BaseOccurrence pointOnMyRoute, BaseOccurrence pointToCheckOcc)
        {
           
            string pointToCheckId = pointToCheckOcc?.GetLayoutOccurrence()?.ID;
            string id = pointOnMyRoute?.GetLayoutOccurrence()?.ID;
            var endNode1 = GetNodeByID(id);
            // Exact negation of IsPartOfRoutesEndingOnSameNode, with the first argument in the
            // role of the route end point.
            return !endNode1.PredecessorsAll.Any(n => n.ID == pointToCheckId);
        }

        public DirectionEnum GetSideForNode(BaseOccurrence occ)
        {
            if (occ != null)
            {
                var id = occ.GetLayoutOccurrence().ID;
                return GetSideForNode(id);
            }

            return DirectionEnum.Unset;
        }

        public bool IsNodeFirstLevelEnd(string nodeId, FlexCableDrawing organizer)
        {
            // Zero end points after the first node of the route marks a first-level node. A node
            // missing from the graph gives -1 and therefore false.
            return GetDirectionChangesToMainEdge(nodeId, organizer) == 0;
        }

        public bool IsEdgeMainEdge(string node1Id, string node2Id)
        {
            // The order of the two IDs is ignored. Both main nodes must be set.
            return (LeftMainNode.ID == node1Id && RightMainNode.ID == node2Id) ||
                   (LeftMainNode.ID == node2Id && RightMainNode.ID == node1Id);
        }

        public bool IsEdgeMainEdge(BaseOccurrence node1, BaseOccurrence node2)
        {
            var layoutNode1 = node1.GetLayoutOccurrence();
            var layoutNode2 = node2.GetLayoutOccurrence();
            return IsEdgeMainEdge(layoutNode1?.ID, layoutNode2?.ID);
        }

        public void AssignPredecessors(FlexCableDrawing cDrawing)
        {
            CableDrawing = cDrawing;
            // Every node is pointed at this graph before the early return, so node-level queries
            // work even when the graph has no edges.
            AssignMeToNodes();
            
            if (!GetNodes().Any() || !GetAllEdges().Any())
            {
                return;
            }

            var nodesIdComparer = new CuLayoutGraphNodeIDComparer();

            // Without main nodes, a main edge and sides are computed here. SidesComputed is then
            // put back to its earlier value, so a later LayoutSides still computes sides itself.
            if (LeftMainNode == null || RightMainNode == null)
            {
                var arrangeExecuted = SidesComputed;
                AssignMainEdge(cDrawing);
                ComputeSideForNodes();
                SidesComputed = arrangeExecuted;
            }

            // When CableUnitID resolves to a known occurrence, only control paths belonging to
            // that cable unit are followed; otherwise all of them are.
            var masterCuFound = SelfControler<BaseOccurrence>.FindInstance(CableUnitID) != null;
            Dictionary<string, CuLayoutGraphNodesList> pathsAndNodes = new Dictionary<string, CuLayoutGraphNodesList>();
            var comparer = new CuLayoutGraphNodeIDComparer();
            var startNodes = new Nodes(CableDrawing);
            // The walk starts at the two main nodes. Nodes keeps each ID only once, which
            // guarantees that the do-while loop ends.
            startNodes.AddRange(LeftMainNode, RightMainNode);
            // IDs of the control paths already followed. The local functions below share this set,
            // so no path is walked twice.
            HashSet<string> usedCpaths = new HashSet<string>();

            // Old relations are dropped first, because every step below only adds predecessors.
            ClearPredecessorsAndSuccessors();
            var firstWave = true;
            do
            {
                // Snapshot of the queue before this wave drains it. It is used below to skip paths
                // whose outward end was already queued.
                var startNodesBackup = startNodes.Clone();
                // The first wave takes every queued node; later waves take one category per wave,
                // special components before connectors. ToNodesList reads the queue fully first,
                // which clears it, so nodes queued in the loop body wait for the next wave.
                foreach (var node in (firstWave) ? startNodes.GetAll().ToNodesList() : startNodes.GetCurrent().ToNodesList())
                {
                    var occ = cDrawing.GetOccurrenceByID(node.ID);
                    HashSet<OccCControlPath> cpaths;

                    // Connectable objects follow the non-jumper wires on their pins. Special
                    // components follow all their control paths in the first wave and only their
                    // starting control paths later. Other points follow their own control paths.
                    // Each set removes duplicates by occurrence ID.
                    if (occ is OccCConnectableObject conn)
                    {
                        if (masterCuFound)
                        {
                            cpaths = conn.GetPins(true).SelectMany(pin => pin.ConnectedControlPaths.OfType<IOccCWire>()).Where(cpath =>
                            {
                                return cpath.GetCableUnit()?.ID == _cableUnitID;
                            }).WhereNot(cpath => cpath.IsJumper).Cast<OccCControlPath>().ToHashSet(new OccurrenceIDComparer());
                        }
                        else
                        {
                            cpaths = conn.GetPins(true).SelectMany(pin => pin.ConnectedControlPaths.OfType<IOccCWire>()).WhereNot(cpath => cpath.IsJumper).Cast<OccCControlPath>().ToHashSet(new OccurrenceIDComparer());
                        }

                    }
                    else if (occ is OccCSpecialComponentBase specComponent)
                    {
                        if (masterCuFound)
                        {
                            cpaths = !firstWave ? specComponent.StartingControlPaths.Where(cpath =>
                            {
                                return cpath.GetCableUnit()?.ID == _cableUnitID;
                            }).ToHashSet(new OccurrenceIDComparer()) : specComponent.ControlPaths.Where(cpath =>
                            {
                                return cpath.GetCableUnit()?.ID == _cableUnitID;
                            }).ToHashSet(new OccurrenceIDComparer());
                        }
                        else
                        {
                            cpaths = firstWave ? specComponent.ControlPaths.ToHashSet(new OccurrenceIDComparer()) : specComponent.StartingControlPaths.ToHashSet(new OccurrenceIDComparer());
                        }
                    }
                    else
                    {
                        cpaths = (occ as OccCPoint).ControlPaths.ToHashSet(new OccurrenceIDComparer());
                    }



                    // At a main node, paths that run from one main node to the other are dropped,
                    // since they follow the main edge instead of leading outward.
                    if (((IEqualityComparer<CuLayoutGraphNode>)comparer).Equals(node, LeftMainNode) || ((IEqualityComparer<CuLayoutGraphNode>)comparer).Equals(node, RightMainNode))
                    {
                        cpaths.RemoveWhere(cpath =>
                        {
                            CuLayoutGraphNodesList pathNodes = ControlPointsToNodes(cpath.GetPathControlPoints());
                            return (pathNodes[0].ID == LeftMainNode.ID && pathNodes[pathNodes.Count - 1].ID == RightMainNode.ID) ||
                                   (pathNodes[0].ID == RightMainNode.ID && pathNodes[pathNodes.Count - 1].ID == LeftMainNode.ID);
                        });
                    }
                    else
                    {
                        // At other nodes, paths already followed are dropped; after the first
                        // wave, so are paths whose outward end was queued before this wave.
                        cpaths.RemoveWhere(cpath => usedCpaths.Contains(cpath.ID));
                        cpaths.RemoveWhere(cpath =>
                        {
                            List<CuLayoutGraphNode> outwards = GetPointsOutwards(GetPathNodes(cpath), node);
                            return !firstWave && startNodesBackup.ContainsNode(outwards[outwards.Count - 1]);
                        });
                    }

                    var leadingParts = new HashSet<CuLayoutGraphNode>();
                    foreach (var cpath in cpaths)
                    {
                        // The path is marked as used before it is walked, so meeting it again from
                        // another node, in this wave or a later one, skips it.
                        usedCpaths.Add(cpath.ID);

                        CuLayoutGraphNodesList nodes = null;
                        // Node lists are cached per path ID, and the same list object is reused by
                        // GetPathNodes and the local functions.
                        if (!pathsAndNodes.ContainsKey(cpath.ID))
                        {
                            List<OccCPoint> points = cpath.GetPathControlPoints();
                            nodes = ControlPointsToNodes(points);
                            pathsAndNodes.Add(cpath.ID, nodes);
                        }
                        else
                        {
                            nodes = pathsAndNodes[cpath.ID];
                        }


                        List<List<CuLayoutGraphNode>> branches = new List<List<CuLayoutGraphNode>>();
                        // A main node walks only the outward part of the path. A plain control
                        // point in the middle of a path sends the walk both ways. Any other node
                        // walks the whole path in its stored order.
                        if ((node == LeftMainNode) || (node == RightMainNode))
                        {
                            branches.Add(GetPointsOutwards(nodes, node));
                        }
                        else
                        {
                            // Exact type test, so subclasses of OccCControlPoint are not split.
                            if (occ.GetType() == typeof(OccCControlPoint))
                            {
                                foreach (var item in SplitControlPathNodes(nodes, node))
                                    branches.Add(item);
                            }
                            else
                                branches.Add(nodes);
                        }

                        // A branch with fewer than two nodes has no step to orient.
                        branches.RemoveWhere(item => item.Count < 2);
                        foreach (var branch in branches)
                        {
                            // Each node on the branch takes the previous node as its predecessor.
                            // Example: branch [M, A, B] gives A the predecessor M and B the
                            // predecessor A, and B is then offered to the queue.
                            var lastNode = branch[0];
                            for (int i = 1; i < branch.Count; ++i)
                            {
                                var currentlyAssignedNode = branch[i];
                                if (LeadingPartPredicate(currentlyAssignedNode))
                                    leadingParts.Add(currentlyAssignedNode);

                                currentlyAssignedNode?.AddPredecessor(lastNode);
                                lastNode = currentlyAssignedNode;
                            }
                            // The branch end is queued for a later wave; Nodes.AddNode decides
                            // whether the node is accepted and into which category.
                            startNodes.AddNode(branch[branch.Count - 1]);
                        }
                        // Called after each path with the leading parts collected so far. Wires
                        // already marked used are skipped, so repeated calls handle only new
                        // wires.
                        AssignWhatLPShouldBeConnectedAndEraseUsedCp(leadingParts);
                    }
                }

                firstWave = false;

            } while (startNodes.HasAny);
            ConnectRemainingControlPaths();
            AssignSuccessors();

            AttachUnconnectedNodes();

            CuLayoutGraphNodesList GetPathNodes(OccCControlPath cpath)
            {
                // Builds and caches a path's node list on first use.
                if (!pathsAndNodes.ContainsKey(cpath.ID))
                {
                    CuLayoutGraphNodesList pathNodes = ControlPointsToNodes(cpath.GetPathControlPoints());
                    pathsAndNodes.Add(cpath.ID, pathNodes);
                    return pathNodes;
                }
                return pathsAndNodes[cpath.ID];
            }

            void AssignWhatLPShouldBeConnectedAndEraseUsedCp(HashSet<CuLayoutGraphNode> leadingParts)
            {
                foreach (var leadingPart in leadingParts)
                {
                    // The cached occurrence is used when present; otherwise the node is looked up
                    // in CableDrawing.
                    if ((leadingPart.Occurrence ?? leadingPart.GetOccurrence(CableDrawing)) is OccCLeadingPartBase leadingPartOcc)
                    {
                            foreach (var wire in leadingPartOcc.AllWires.WhereNot(wire => usedCpaths.Contains(wire.ID))) // we pull the wires from LP, it might not be assigned yet
                            {
                                var nodes = GetPathNodes(wire);
                                // Position of the leading part on the wire, found by ID. When it
                                // is first or absent, the wire is left unused for later passes.
                                int indexInNodes = nodes.IndexOf(leadingPart, nodesIdComparer);
                                if (indexInNodes > 0)
                                {
                                    // Orientation spreads outward from the leading part. Example:
                                    // wire nodes [A, B, LP, C] give B the predecessor LP, A the
                                    // predecessor B, and C the predecessor LP.
                                    for (int i = indexInNodes; i >= 1; --i)
                                    {
                                        nodes[i - 1].AddPredecessor(nodes[i]); // wire is on the left side of the LP
                                    }
                                    for (int i = indexInNodes; i < nodes.Count - 1; ++i)
                                    {
                                        nodes[i + 1].AddPredecessor(nodes[i]); // wire is on the right side of the LP
                                    }

                                    usedCpaths.Add(wire.ID);
                                }
                            }
                    }
                }
            }

            void ConnectRemainingControlPaths()
            {
                try
                {
                    // Control paths of this cable unit that no wave reached are oriented here,
                    // starting from relations their nodes already have.
                    var remainingPaths = CableDrawing.GetOrganizerOccurrences().OfType<OccCControlPath>()
                        .WhereNot(cpath => usedCpaths.Contains(cpath.ID))
                        .Where(cpath => cpath.GetCableUnit()?.ID == CableUnitID)
                        .ToHashSet();

                    foreach (var remainingPath in remainingPaths)
                    {
                        var pathNodes = GetPathNodes(remainingPath);
                        // Paths with any point that has no node are skipped.
                        if (pathNodes.Any(pathNode => pathNode == null))
                            continue;

                        for (int index = 0; index < pathNodes.Count - 1; index++)
                        {
                            // Finds the first node of the path that already has a predecessor on
                            // the same path. That pair fixes the path's direction, and the loop
                            // stops after handling it; the last node is never used for this.
                            var knownPredecessor = pathNodes[index].Predecessors.FirstOrDefault(predecessor => pathNodes.Contains(predecessor, nodesIdComparer));
                            if (knownPredecessor == null)
                                continue;

                            // A predecessor further along the path means the flow runs toward the
                            // start here. Example: [P0, P1, P2, P3] with P1 preceded by P2 makes
                            // P1 the predecessor of P0 and P2 the predecessor of P3, each only if
                            // that node has no predecessor yet.
                            if (pathNodes.IndexOf(knownPredecessor, nodesIdComparer) > index)
                            {
                                for (int j = index; j >= 1; j--)
                                {
                                    if (!pathNodes[j - 1].Predecessors.Any())
                                        pathNodes[j - 1].AddPredecessor(pathNodes[j]);
                                }
                                for (int j = index + 1; j < pathNodes.Count - 1; j++)
                                {
                                    if (!pathNodes[j + 1].Predecessors.Any())
                                        pathNodes[j + 1].AddPredecessor(pathNodes[j]);
                                }
                            }
                            else
                            {
                                // A predecessor earlier in the path means the flow continues
                                // toward the end from index, and back toward the start from
                                // index-1, again only into nodes that have no predecessor yet.
                                for (int j = index; j < pathNodes.Count - 1; j++)
                                {
                                    if (!pathNodes[j + 1].Predecessors.Any())
                                        pathNodes[j + 1].AddPredecessor(pathNodes[j]);
                                }
                                for (int j = index - 1; j >= 1; j--)
                                {
                                    if (!pathNodes[j - 1].Predecessors.Any())
                                        pathNodes[j - 1].AddPredecessor(pathNodes[j]);
                                }
                            }
                            break;
                        }
                    }
                }
                catch
                {
                }
            }

            void AttachUnconnectedNodes()
            {
                foreach (var isolatedNode in GetNodes())
                {
                    // A node with no relation at all, other than a main node, takes as
                    // predecessors all of its edge neighbours that already have predecessors.
                    // Nodes attached earlier in this loop count as such for nodes visited later.
                    if (!isolatedNode.Predecessors.Any() && !isolatedNode.Successors.Any() && isolatedNode != LeftMainNode && isolatedNode != RightMainNode)
                    {
                        foreach (var neighbour in GetAllEdges(isolatedNode).Select(edge => edge.GetOposite(isolatedNode)))
                        {
                            if (neighbour.Predecessors.Any())
                            {
                                neighbour.AddSuccessor(isolatedNode);
                                isolatedNode.AddPredecessor(neighbour);
                            }
                        }
                    }
                }
            }
        }

        public IEnumerable<CuLayoutGraphNode> AllSuccessors([NotNull] CuLayoutGraphNode start)
        {
            // Breadth-first walk over Successors, level by level, yielding each node ID once.
            // start is never yielded, even when a cycle leads back to it. The sequence is lazy, so
            // relations are read while it is enumerated.
            var startNodes = new CuLayoutGraphNodesList() { start };
            var yieldedNodes = new HashSet<string>();

            while (startNodes.Count > 0)
            {
                var currentStartNodes = new CuLayoutGraphNodesList(startNodes);
                startNodes.Clear();

                foreach (var node in currentStartNodes)
                {
                    foreach (var successors in node.Successors)
                    {
                        var shouldYield = !yieldedNodes.Contains(successors.ID) && start.ID != successors.ID;
                        if (!shouldYield)
                            continue;

                        yieldedNodes.Add(successors.ID);
                        startNodes.Add(successors);
                        yield return successors;
                    }
                }
            }
        }


        public IEnumerable<CuLayoutGraphNode> AllSuccessorsWithoutLPEndNodes([NotNull] CuLayoutGraphNode start)
        {
            var yieldedNodes = new HashSet<string>();

            foreach (var node in AllSuccessors(start))
            {
                // A leading-part end node is replaced by the leading part that follows it, if any.
                if (node.OccType != null && node.OccType == OCC_TYPE.cLEADINTPARTENDNODE)
                {
                    var successor = node.Successors.FirstOrDefault(succ => succ.OccType != null && succ.OccType == OCC_TYPE.cLEADINGPART);
                    if (successor != null)
                        yield return successor;
                }
                else if (node.OccType != null && node.OccType == OCC_TYPE.cLEADINGPART)
                {
                    // A leading part is replaced by the nodes two successor steps beyond it, past
                    // its end nodes. Only these nodes are checked against yieldedNodes.
                    foreach (var successor in node.Successors)
                    {
                        foreach (var successor2 in successor.Successors)
                        {
                            if (!yieldedNodes.Contains(successor2.ID))
                            {
                                yieldedNodes.Add(successor2.ID);
                                yield return successor2;
                            }
                        }
                    }
                }
                else
                    yield return node;

                
            }
        }

        public IEnumerable<CuLayoutGraphNode> AllPredecessors([NotNull] CuLayoutGraphNode start)
        {
            // Same walk as AllSuccessors but over Predecessors; start is not excluded and is
            // yielded if a cycle reaches it.
            var startNodes = new CuLayoutGraphNodesList() { start };
            var yieldedNodes = new HashSet<string>();

            while (startNodes.Count > 0)
            {
                var currentStartNodes = new CuLayoutGraphNodesList(startNodes);
                startNodes.Clear();

                foreach (var node in currentStartNodes)
                {
                    foreach (var predecessor in node.Predecessors)
                    {
                        if (yieldedNodes.Contains(predecessor.ID))
                            continue;

                        yieldedNodes.Add(predecessor.ID);
                        startNodes.Add(predecessor);
                        yield return predecessor;
                    }
                }
            }
        }

        private void ClearPredecessorsAndSuccessors()
        {
            foreach (var node in GetNodes())
            {
                node.ClearPredecessors();
                node.ClearSuccessors();
            }
        }

        private void AssignSuccessors()
        {
            // Mirrors the predecessor relation: each node becomes a successor of each of its
            // predecessors.
            foreach (var origin in GetNodes())
            {
                foreach (var predecessor in origin.Predecessors)
                {
                    predecessor.AddSuccessor(origin);
                }
            }
        }

        private List<CuLayoutGraphNode> GetPointsOutwards(List<CuLayoutGraphNode> nodes, CuLayoutGraphNode node)
        {
            // For a main node, returns the part of the path that starts at it and leads away from
            // the other main node. An empty list means the path has no outward part, which
            // includes the case where the node is not on the path.
            if (node == LeftMainNode || node == RightMainNode)
            {
                int pos = nodes.FindIndex(point => point.ID == node.ID);
                if (pos < 0)
                    return new List<CuLayoutGraphNode>();
                string backID = node == LeftMainNode ? RightMainNode.ID : LeftMainNode.ID;
                int posBackNode = nodes.FindIndex(point => point.ID == backID);
                // The other main node comes after this one, which is not first, so the outward
                // part is the prefix, reversed. Example: [X, Y, L, Z, R] for L gives [L, Y, X].
                if (posBackNode > pos && pos > 0)
                {
                    nodes = nodes.GetRange(0, pos + 1);
                    nodes.Reverse();
                }
                else if (posBackNode >= 0 && pos > 0)
                {
                    // The other main node comes before this one, so the outward part is the suffix
                    // from this node. Example: [R, A, L, B] for L gives [L, B].
                    nodes = nodes.GetRange(pos, nodes.Count - pos);
                }
                else
                {
                    // A node at either end with the other main node inside the path has nothing
                    // outward. With no other main node, a node in the last position reverses the
                    // whole path, and any other position keeps the suffix from the node.
                    if (pos == 0 && posBackNode > pos) // no way back
                        return new List<CuLayoutGraphNode>();
                    else if (pos == nodes.Count - 1 && posBackNode >= 0 && posBackNode < pos) // no way back
                        return new List<CuLayoutGraphNode>();
                    else if (pos == nodes.Count - 1)
                    {
                        // Reverse works in place on the list passed in, which can be a list cached
                        // per path.
                        nodes.Reverse();
                    }
                    else
                    {
                        nodes = nodes.GetRange(pos, nodes.Count - pos);
                    }
                }
            }
            else if(nodes[nodes.Count - 1]?.ID == node.ID)
            {
                // A non-main node at the end of the path reverses the list in place, so the result
                // starts at that node.
                nodes.Reverse();
            }

            return nodes;
        }

        /// <summary>
        /// Splits the path at splitAtNode into two branches that both begin at the split node's
        /// side. The first part runs back from the split node to the path start. The second part starts at
        /// the split node. If the split node is at an end or missing, the whole path is returned
        /// unchanged.
        /// </summary>
        private IEnumerable<List<CuLayoutGraphNode>> SplitControlPathNodes(CuLayoutGraphNodesList nodes, CuLayoutGraphNode splitAtNode)
        {
            // Example: [A, B, C, D, E] split at C yields [C, B, A] and [C, D, E]; split at A or E,
            // it yields the path once, unchanged.
            int middlePos = nodes.IndexOf(splitAtNode, new CuLayoutGraphNodeIDComparer());
            if (middlePos > 0 && middlePos < nodes.Count - 1)
            {
                List<CuLayoutGraphNode> firstPart = nodes.GetRange(0, middlePos + 1);
                firstPart.Reverse();
                yield return firstPart;
                yield return nodes.GetRange(middlePos, nodes.Count - middlePos);
            }
            else
            {
                yield return nodes;
            }
        }

        private CuLayoutGraphNodesList GetControlPathNodes(OccCControlPath controlPath)
        {
            List<OccCPoint> points = controlPath.GetPathControlPoints();
            List<CuLayoutGraphNode> nodesList = new CuLayoutGraphNodesList();
            foreach (var item in points)
            {
                BaseOccurrence occ = item.GetLayoutOccurrence();
                // A point without a node adds null here, whereas ControlPointsToNodes skips such
                // points.
                var node = GetNodeByID(occ.ID);                
                nodesList.Add(node);
            }
            return nodesList as CuLayoutGraphNodesList;
        }

        private CuLayoutGraphNodesList ControlPointsToNodes(List<OccCPoint> points)
        {
            CuLayoutGraphNodesList nodesList = new CuLayoutGraphNodesList();
            foreach (OccCPoint controlPoint in points)
            {
                var o = controlPoint.GetLayoutOccurrence();
                // Points are mapped through their layout occurrence. Points without a node are
                // skipped, so the result can be shorter than the point list.
                var node = GetNodeByID(o.ID);

                if (node == null)
                {
                    // Assemblies that are not assembly symbols get no node in CreateLayoutGraph,
                    // while their connection pins do, so such a point falls back to the pin's own
                    // node.
                    if(o is OccCConnectableObject conn && conn.IsAssembly)
                    {
                        if(controlPoint is OccCPin pin && pin.IsConnectionPin)
                        {
                            node = GetNodeByID(controlPoint.ID);
                        }
                    }
                }

                if (node != null)
                    nodesList.Add(node);
            }

            return nodesList;
        }

        public CuLayoutGraphNodesList DbgNodesSorted
        {
            get
            {
                var lst = GetNodes().ToNodesList();

                // Debug view that sorts nodes by name with the text-number comparer from the
                // common library.
                IComparer<string> cmp = QUADATO.Harness.Common.StringComparer.StringComparer.TextNumberComparer(CultureInfo.CurrentCulture, new char[0], true, false);
                lst.Sort((n1, n2) => cmp.Compare(n1.Name, n2.Name));
                return lst;
            }
        }

        protected override IEnumerable<IMainEdgeCalculationEdge<CuLayoutGraphEdge>> GetMainEdgeCandidates(FlexBaseOrganizer organizer)
        {
            // Edges touching a leading part or grommet are never main-edge candidates. The rest
            // are returned strongest power first, by an ascending sort followed by a reverse.
            var list = GetAllNonLeadingPartEdges(organizer).WhereNotNull().ToList();
            list.Sort(GetEdgeComparison());
            list.Reverse();
            return list;
        }


        protected override Comparison<IMainEdgeCalculationEdge<CuLayoutGraphEdge>> GetEdgeComparison()
        {
            return (e1, e2) =>
            {
                // The order uses only the power comparison operators; when neither power is
                // greater, the edges compare as equal.
                if (e1.Instance.Power > e2.Instance.Power)
                    return 1;
                else if (e2.Instance.Power > e1.Instance.Power)
                    return -1;
                else
                    return 0;
            };
        }

        protected override IEnumerable<CuLayoutGraphEdge>[] GetCycles()
        {
            // Cycles are searched on a flattened clone, so parallel edges between one pair, which
            // Flatten merges, do not show up as cycles.
            var flatGraph = Clone();
            flatGraph.Flatten();
            return flatGraph.FindCycles().ToArray();
        }

        protected override bool IsAllowedCycle(IEnumerable<CuLayoutGraphEdge> cycle, IMainEdgeCalculationEdge<CuLayoutGraphEdge> edge)
        {
            // A cycle is allowed for a candidate only if it does not contain that candidate,
            // compared with _edgeComparer.
            return !cycle.Contains(edge.Instance, _edgeComparer);
        }

        private DirectionEnum ComputeSide(CuLayoutGraphNode node)
        {
            DirectionEnum side = DirectionEnum.Unset;

            // Without both main nodes, no side can be assigned.
            if (LeftMainNode == null || RightMainNode == null)
                return DirectionEnum.Unset;

            if (node.ID == LeftMainNode.ID)
            {
                return DirectionEnum.Left;
            }
            if (node.ID == RightMainNode.ID)
            {
                return DirectionEnum.Right;
            }

            var dictAll = Dijkstra(node);
            double distanceRight = double.MaxValue;
            if (dictAll.ContainsKey(LeftMainNode) && dictAll.ContainsKey(RightMainNode))
            {
                double distanceLeft = dictAll[LeftMainNode].Second;
                distanceRight = dictAll[RightMainNode].Second;

                // Ties go to Right, and a node that cannot reach both main nodes stays Unset.
                // Example: distances of 2 to left and 5 to right give Left, while 3 and 3 give
                // Right.
                if (distanceLeft < distanceRight)
                {
                    side = DirectionEnum.Left;
                }
                else
                {
                    side = DirectionEnum.Right;
                }
            }
            return side;
        }

        private Tuple<List<CuLayoutGraphNode>, List<CuLayoutGraphNode>> FindRoutes(CuLayoutGraphNode node, FlexCableDrawing cDrawing)
        {
            // Item1 is the plain route to the left main node and Item2 is the route that avoids
            // turning at an end point; both start from node.
            var route1 = FindRoute(node, LeftMainNode);
            var route2 = FindRouteSpecial(node, LeftMainNode, cDrawing);

            return new Tuple<List<CuLayoutGraphNode>, List<CuLayoutGraphNode>>(route1, route2);
        }
            
        public List<CuLayoutRoute> FindRoutes(BaseOccurrence occ1, BaseOccurrence occ2) // a temporary hack - multiple routes on the same graph. temporary until we find all bugs caused by the graph containing only 1 route
        {
            var layoutOcc1 = occ1.GetLayoutOccurrence();
            var layoutOcc2 = occ2.GetLayoutOccurrence();

            var node1 = GetNodeByID(layoutOcc1.ID);
            var node2 = GetNodeByID(layoutOcc2.ID);

            return FindRoutes(node1, node2);
        }

        public List<CuLayoutRoute> FindRoutes(CuLayoutGraphNode node1, CuLayoutGraphNode node2) // a temporary hack - multiple routes on the same graph. temporary until we find all bugs caused by the graph containing only 1 route
        {
            List<List<CuLayoutGraphNode>> nodesAllRoutes = new List<List<CuLayoutGraphNode>>();

            // Works on a clone, so removing edges never touches this graph or its route cache.
            var graph = Clone();
            var route = graph.FindRoute(node1, node2);

            while (route != null && route.Count > 1) 
            {
                nodesAllRoutes.Add(route);
                // After each route, the edge from node1 to the route's second node is removed and
                // the search is repeated, so each route starts through a different neighbour.
                // Example: three edges from node1, each leading on to node2, give up to three
                // routes.
                var edgeToRemove = graph.GetEdgesFrom(node1).FirstOrDefault(edge => edge.IsBetween(route[0], route[1]));
                if (edgeToRemove == null) break;
                graph.RemoveEdge(edgeToRemove, false);
                graph._routesByNodes.Clear();
                route = graph.FindRoute(node1, node2);
            }

            return nodesAllRoutes.Select(rt => new CuLayoutRoute(rt)).ToList();
        }

        private int GetDirectionChangesToMainEdge(string nodeId, FlexCableDrawing organizer)
        {
            var node = GetNodeByID(nodeId);
            if (node == null)
                return -1;

            var mainNode = GetSideForNode(nodeId) == DirectionEnum.Left ? LeftMainNode : RightMainNode;
            // The route goes to the main node of the node's own side; a node on no side uses the
            // right main node.
            var route = FindRoute(node, mainNode);
            int changes = 0;
            for (int i = 0; i < route.Count; i++)
            {
                // Each end point after the first node of the route counts as one change of
                // direction. Example: route [N, E1, C, E2, M] with E1 and E2 as end points gives
                // 2.
                if (i > 0 && route[i].IsEndPoint(organizer))
                    changes++;
            }

            return changes;

        }

        private IEnumerable<CuLayoutGraphEdge> GetAllNonLeadingPartEdges(FlexBaseOrganizer organizer)
        {
            foreach (var edge in GetAllEdges())
            {
                // Occurrences are looked up through the organizer by node ID instead of being
                // taken from the nodes.
                var fromOcc = organizer.GetOccurrenceByID(edge.From.ID);
                var toOcc = organizer.GetOccurrenceByID(edge.To.ID);

                if (fromOcc is OccCLeadingPartBase || toOcc is OccCLeadingPartBase)
                    continue;

                yield return edge;
            }
        }

        private void AssignMeToNodes()
        {
            foreach (var node in GetNodes())
            {
                node.Graph = this;
            }
        }

        /// <summary>
        /// Shift all X positions of nodes including or behind the given node in the direction given by 'shift' param.
        /// </summary>
        /// <param name="node"> Reference node, positions of other nodes will be compared to this one </param>
        /// <param name="shift"> Will shift nodes left if negative, right if positive </param>
        /// <param name="organizer"> Flex cable drawing </param>
        public void MoveNodes(CuLayoutGraphNode node, float shift, FlexCableDrawing organizer)
        {
            IEnumerable<CuLayoutGraphNode> nodes;
            // refX is read once. The filter is lazy, so each node is tested against refX just
            // before it is moved, and the reference node always moves too.
            var refX = node.GetPosition(organizer).x;

            if (shift < 0)
            {
                nodes = GetNodes().Where(n => n.GetPosition(organizer).x <= refX);
            }
            else
            {
                nodes = GetNodes().Where(n => n.GetPosition(organizer).x >= refX);
            }

            foreach (var n in nodes)
            {
                Point3 p = n.GetPosition(organizer).ToPoint3();
                p.X = p.X + shift;
                n.SetPosition(organizer, p, LeadingPartEndNodeMovementMode.DoNotMove);
            }
        }

        public List<CuLayoutGraphNode> FindRoute(CuLayoutGraphNode start, CuLayoutGraphNode end)
        {
            if (start == null || end == null)
                return new List<CuLayoutGraphNode>();

            // Cache hit in stored order.
            if(_routesByNodes.ContainsKey(start) && _routesByNodes[start].ContainsKey(end))
            {
                return _routesByNodes[start][end];
            }
            // A route cached for (end, start) is returned as stored, so it runs from end to start.
            // Callers that use only membership or Count are not affected by its orientation.
            if (_routesByNodes.ContainsKey(end) && _routesByNodes[end].ContainsKey(start))
            {
                return _routesByNodes[end][start];
            }

            List<CuLayoutGraphNode> foundNodes = new List<CuLayoutGraphNode>();

            if (start.ID != end.ID)
            {
                // A* with a zero heuristic, which makes it a plain shortest-path search over edge
                // costs. An unreachable target returns an empty list that is not cached.
                var nodesAll = AStarAlgorithm(start, end, (node1, node2) => 0);

                if (nodesAll == null || nodesAll.Count == 0)
                    return new List<CuLayoutGraphNode>();

                // The edge list becomes a node sequence: the first edge is oriented from start,
                // and each following edge adds the endpoint that is not the current last node.
                // Example: edges (A,B) and (C,B) from A give [A, B, C].
                if (nodesAll[0].From.ID == start.ID)
                {
                    foundNodes.Add(nodesAll[0].From);
                    foundNodes.Add(nodesAll[0].To);
                }
                else
                {
                    foundNodes.Add(nodesAll[0].To);
                    foundNodes.Add(nodesAll[0].From);
                }

                for (int i = 1; i < nodesAll.Count; i++)
                {
                    if (nodesAll[i].From.ID == foundNodes[foundNodes.Count - 1].ID)
                    {
                        foundNodes.Add(nodesAll[i].To);
                    }
                    else
                    {
                        foundNodes.Add(nodesAll[i].From);
                    }
                }
            }
            else
            {
                // start equal to end by ID gives a one-node route.
                foundNodes.Add(start);
            }

            if (!_routesByNodes.ContainsKey(start))
            {
                _routesByNodes.Add(start, new Dictionary<CuLayoutGraphNode, List<CuLayoutGraphNode>>());
            }
            // The result list itself is stored and returned, so changing it changes the cached
            // route.
            _routesByNodes[start].Add(end, foundNodes);

            return foundNodes;
        }


        public List<CuLayoutGraphNode> FindRoute(BaseOccurrence start, BaseOccurrence end)
        {
            var occ1 = start.GetLayoutOccurrence();
            var occ2 = end.GetLayoutOccurrence();

            // When an occurrence has no layout occurrence, its own ID is used for the lookup.
            // Either node missing returns an empty list.
            var node1 = occ1 != null ? GetNodeByID(occ1.ID) : GetNodeByID(start.ID);
            var node2 = occ2 != null ? GetNodeByID(occ2.ID) : GetNodeByID(end.ID);

            if (node1 != null && node2 != null)
                return FindRoute(node1, node2);

            return new List<CuLayoutGraphNode>();
        }

        // DO NOT USE ON  FlattenGraph - EDGES ARE MISSING AFTER REARANGE 
        public CuLayoutGraph Clone()
        {
            CuLayoutGraph clone = new CuLayoutGraph();

            // Nodes are created only for edge endpoints, so nodes without edges are not copied.
            // Each copy is a plain CuLayoutGraphNode with ID, name, type and position.
            // Occurrences, the splice and end node subclasses, CableUnitID, CableDrawing and
            // SidesComputed are not carried over.
            foreach (CuLayoutGraphEdge edge in GetAllEdges().ToList())
            {
                CuLayoutGraphNode cloneFrom = clone.GetNodeByID(edge.From.ID);
                if (cloneFrom == null)
                {
                    var from = edge.From;
                    cloneFrom = new CuLayoutGraphNode(from.ID, from.Name, from.NodeType);
                    cloneFrom.Position = new LayoutPos()
                    {
                        Column = edge.From.Position.Column,
                        IsSideBeginNode = edge.From.Position.IsSideBeginNode,
                        Row = edge.From.Position.Row,
                        Side = edge.From.Position.Side
                    };

                    clone.AddNode(cloneFrom);
                }

                CuLayoutGraphNode cloneTo = clone.GetNodeByID(edge.To.ID);
                if (cloneTo == null)
                {
                    var to = edge.To;
                    cloneTo = new CuLayoutGraphNode(to.ID, to.Name, to.NodeType);
                    cloneTo.Position = new LayoutPos()
                    {
                        Column = edge.To.Position.Column,
                        IsSideBeginNode = edge.To.Position.IsSideBeginNode,
                        Row = edge.To.Position.Row,
                        Side = edge.To.Position.Side
                    };
                    clone.AddNode(cloneTo);
                }

                // Edges keep their power, cost and EdgeId and get their own copies of the
                // component lists.
                CuLayoutGraphEdge cloneEdge = new CuLayoutGraphEdge(cloneFrom, cloneTo, edge.Power, edge.Cost) { EdgeId = edge.EdgeId };
                cloneEdge.ComponentIDs = new List<string>(edge.ComponentIDs);
                cloneEdge.ComponentNames = new List<string>(edge.ComponentNames);
                clone.AddEdge(cloneEdge);
            }

            if (LeftMainNode != null && RightMainNode != null)
            {
                var left = clone.GetNodeByID(LeftMainNode.ID);
                var right = clone.GetNodeByID(RightMainNode.ID);
                // The main nodes are matched by ID, and the main edge is looked up between them
                // inside the clone.
                clone.MainEdge = clone.GetAllEdges(left, right).SingleOrDefaultSafe();
                clone.LeftMainNode = left;
                clone.RightMainNode = right;
            }

            // Predecessors are copied by ID, skipping any that have no node in the clone, and
            // successors are then rebuilt from them.
            foreach (CuLayoutGraphNode node in GetNodes())
            {
                CuLayoutGraphNode node2 = clone.GetNodeByID(node.ID);
                if (node2 != null)
                {
                    foreach (var predecessor in node.Predecessors)
                    {
                        var predecessor2 = clone.GetNodeByID(predecessor.ID);
                        if (predecessor2 != null)
                            node2.AddPredecessor(predecessor2);
                    }
                }
            }

            clone.AssignSuccessors();

            foreach(var node in clone.GetNodes())
            {
                // Every cloned node points at the clone rather than at this graph.
                node.Graph = clone;
            }
            return clone;
        }

        public List<CuLayoutGraphNode> FindRouteSpecial(BaseOccurrence start, BaseOccurrence end)
        {
            var nodes = GetNodes(start, end);
            if (nodes.Item1 == null || nodes.Item2 == null)
                return new List<CuLayoutGraphNode>();

            return FindRouteSpecial(nodes.Item1, nodes.Item2, start.ParentOrganizer as FlexCableDrawing);
        }

        /// <summary>
        /// Finds a route that avoids turning at an end point. It removes the edge leading into the
        /// first end point on the plain route and searches again. The edge is put back in finally
        /// even after an early return. If the edge is removed, the route cache is cleared before the
        /// second search, since FindRoute caches by node pair.
        /// </summary>
        public List<CuLayoutGraphNode> FindRouteSpecial(CuLayoutGraphNode start, CuLayoutGraphNode end, FlexCableDrawing cDrawing)
        {
            if (cDrawing == null)
                return new List<CuLayoutGraphNode>();

            CuLayoutGraphEdge modifiedEdge = null;
            try
            {
                var route = FindRoute(start, end);

                // The first end point on the plain route, counting start, decides which edge is
                // removed.
                var isEndPoint = route.FirstOrDefault(node => node.IsEndPoint(cDrawing));
                if (isEndPoint != null)
                {
                    var endPointIdx = route.IndexOf(isEndPoint);
                    CuLayoutGraphNode otherNode = null;
                    // The edge taken out joins the end point to its predecessor on the route, or
                    // to its successor when the end point is the start. When that successor is
                    // end, or the route has one node, the plain route is returned unchanged.
                    if (endPointIdx > 0)
                        otherNode = route[route.IndexOf(isEndPoint) - 1];
                    else if (route.Count > 1)
                    {
                        otherNode = route[1];
                        if (otherNode == end)
                            return route;
                    }
                    else
                        return route;

                    modifiedEdge = GetEdgesFrom(isEndPoint).FirstOrDefault(edge => edge.From == otherNode || edge.To == otherNode);
                    RemoveEdge(modifiedEdge, false);
                    _routesByNodes.Clear();

                    var routeSecond = FindRoute(start, end);
                    // If the graph without that edge still connects start and end, the new route
                    // is returned; otherwise the plain route is.
                    if (routeSecond.Count > 0)
                        return  routeSecond;
                }

                return route;
            }
            finally
            {
                if (modifiedEdge != null)
                {
                    // The edge is re-added only if it is missing, and the cache is then cleared so
                    // that no route computed without the edge survives.
                    if(!_edges.Contains(modifiedEdge))
                        AddEdge(modifiedEdge);
                    _routesByNodes.Clear();
                }
            }
        }

        private Tuple<CuLayoutGraphNode, CuLayoutGraphNode> GetNodes(BaseOccurrence start, BaseOccurrence end)
        {
            var occ1 = start.GetLayoutOccurrence();
            var occ2 = end.GetLayoutOccurrence();

            var node1 = occ1 != null ? GetNodeByID(occ1.ID) : GetNodeByID(start.ID);
            var node2 = occ2 != null ? GetNodeByID(occ2.ID) : GetNodeByID(end.ID);

            return new Tuple<CuLayoutGraphNode, CuLayoutGraphNode>(node1, node2);
        }

        public List<CuLayoutGraphNode> GetSortedEndNodes(DirectionEnum side)
        {
            var endNodes = GetEndnodes(side);
            // Ascending by LinePower, which GetEndnodes has just set to the Dijkstra distance from
            // the side's main node.
            endNodes.Sort((node1, node2) => EdgePower.CompareTo(node1.LinePower, node2.LinePower));
            return endNodes;
        }

        public List<CuLayoutGraphNode> GetEndnodes(DirectionEnum side)
        {
            CuLayoutGraphNode mainNode = (side == DirectionEnum.Left ? LeftMainNode : RightMainNode);
            List<CuLayoutGraphNode> endNodes = new List<CuLayoutGraphNode>();
            // Only end-point nodes on the given side count; the main nodes are excluded as side
            // begin nodes.
            foreach (CuLayoutGraphNode node in GetNodes().Where(node => node.NodeType == LayoutNodeTypeEnum.Endpoint && node.Position.Side == side && !node.Position.IsSideBeginNode))
            {
                endNodes.Add(node);
            }

            var dictAll = Dijkstra(mainNode);
            foreach (CuLayoutGraphNode node in endNodes)
            {
                // LinePower is reset for every end node, and nodes the main node cannot reach keep
                // an empty EdgePower.
                node.LinePower = new EdgePower();
                if (dictAll.ContainsKey(node))
                    node.LinePower.SetLength((float)dictAll[node].Second);
            }

            return endNodes;
        }

        /// <summary>
        /// Checks whether graph main edge creates a cycle. If is, then graph is loop.
        /// </summary>
        /// <returns></returns>
        public bool IsMainEdgeLoop()
        {
            // LeftMainNode and RightMainNode must be set.
            CuLayoutGraph clone = Clone();
            var leftClone = clone.GetNodeByID(LeftMainNode.ID);
            var rightClone = clone.GetNodeByID(RightMainNode.ID);

            CuLayoutGraphEdge cloneMainEdge = null;
            if (leftClone != null && rightClone != null)
            {
                // The edge between the main nodes is looked up by ID in this graph, using the
                // cloned nodes.
                cloneMainEdge = GetAllEdgesByID(leftClone, rightClone).FirstOrDefault();
            }

            if (cloneMainEdge != null)
            {
                clone.RemoveEdge(cloneMainEdge, false);

                // If the main nodes stay connected after the main edge is removed from the clone,
                // the main edge closes a cycle.
                var routeMain = clone.FindRoute(leftClone, rightClone);

                if (routeMain.Any())
                    return true;
                else
                    return false;
            }

            // A main edge that cannot be found also counts as a loop.
            return true;
        }

        private void RemoveSingleNodes()
        {            
            foreach (CuLayoutGraphNode node in GetNodes().ToList()) // Cannot modify a collection while enumerating it
            {
                if (!node.Edges.Any())
                    RemoveNode(node);
            }
        }
        #region CableUnitGraphBuilder

        /// <summary>
        /// A simple helper class to evade two pairs of Item1 and Item2 everywhere.
        /// </summary>
        private class NodeWithIndex
        {
            public CuLayoutGraphNode Node;

            /// <summary>
            /// Index in the original list of points. Used to check the order of edges.
            /// </summary>
            public int Index;

            public NodeWithIndex(CuLayoutGraphNode node, int index)
            {
                Node = node;
                Index = index;
            }
        }

        /// <summary>
        /// Creates layout graph for list of occurrences.
        /// </summary>
        /// <param name="occs"> List of occurrences </param>
        /// <param name="cableUnitID"> Examined graph sub cu id(!= main cu's id)</param>
        /// <param name="flatten"> optional flatten parameter for flattening created graph</param>
        /// <returns></returns>
        public static CuLayoutGraph CreateLayoutGraph(List<BaseOccurrence> occs, string cableUnitID, bool flatten = true)
        {
            CuLayoutGraph graph = new CuLayoutGraph();

            #region Layer helper functions

            // Most occurrence kinds become plain nodes of type ControlPoint. Special components
            // become splice nodes, and connectable objects, end points and pins become end nodes.
            void AssCont(OccCControlPoint node)
            {
                graph.AddNode(new CuLayoutGraphNode(node.ID, node.Name, LayoutNodeTypeEnum.ControlPoint, node.Type));
            }

            void AssContOcc(OccCLeadingPartEndNode node)
            {
                graph.AddNode(new CuLayoutGraphNode(node.ID, node.Name, LayoutNodeTypeEnum.ControlPoint, node.Type));
            }

            void AssignLPending(OccCLeadingPart node)
            {
                graph.AddNode(new CuLayoutGraphNode(node.ID, node.Name, LayoutNodeTypeEnum.ControlPoint, node.Type));
            }

            void AssignGrommet(OccCGrommet node)
            {
                graph.AddNode(new CuLayoutGraphNode(node.ID, node.Name, LayoutNodeTypeEnum.ControlPoint, node.Type));
            }
            
            void AssLoop(OccCLoop node)
            {
                graph.AddNode(new CuLayoutGraphNode(node.ID, node.Name, LayoutNodeTypeEnum.ControlPoint, node.Type));
            }

            void AssLabel(OccCLabel node)
            {
                graph.AddNode(new CuLayoutGraphNode(node.ID, node.Name, LayoutNodeTypeEnum.ControlPoint, node.Type));
            }

            void AssTie(OccCTie node)
            {
                graph.AddNode(new CuLayoutGraphNode(node.ID, node.Name, LayoutNodeTypeEnum.ControlPoint, node.Type));
            }

            void AssClip(OccCClip node)
            {
                graph.AddNode(new CuLayoutGraphNode(node.ID, node.Name, LayoutNodeTypeEnum.ControlPoint, node.Type));
            }

            void AssSpecComp(OccCSpecialComponentBase node)
            {
                graph.AddNode(new CuLayoutGraphSpliceNode(node.ID, node.Name, node.Type));
            }

            void AssConnObj(OccCConnectableObject node)
            {
                graph.AddNode(new CuLayoutGraphEndNode(node.ID, node.Name, node.Type));
            }

            void AssEndPt(OccCControlPoint node)
            {
                graph.AddNode(new CuLayoutGraphEndNode(node.ID, node.Name, node.Type));
            }

            void AssPin(OccCPin node)
            {
                graph.AddNode(new CuLayoutGraphEndNode(node.ID, node.Name, node.Type));
            }

            IEnumerable<Tuple<NodeWithIndex, NodeWithIndex>> ProcessPath([NotNull, ItemNotNull] IEnumerable<string> pointIDs)
            {
                // Materialised once because the list is indexed repeatedly.
                var pointsLocal = pointIDs as List<string> ?? pointIDs.ToList();
                // The walk starts at the first ID that has a node; leading IDs without nodes are
                // ignored.
                int nodeIter = pointsLocal.IndexOfFirst(cpID => graph.GetNodeByID(cpID) != null);
                if (nodeIter < 0)
                    yield break;

                // Yields each pair of consecutive IDs that have nodes, with their indexes, and
                // skips IDs in between that have none. Example: IDs [a, x, b, c] with no node for
                // x yield (a,0)-(b,2) and then (b,2)-(c,3).
                while (nodeIter < pointsLocal.Count - 1)
                {
                    var nextIter = nodeIter + 1;
                    var orig = graph.GetNodeByID(pointsLocal[nodeIter]);
                    var next = graph.GetNodeByID(pointsLocal[nextIter]);

                    bool firstPassed = false;
                    while (next == null && nextIter < pointsLocal.Count)
                    {
                        next = graph.GetNodeByID(pointsLocal[nextIter++]);
                        firstPassed = true;
                    }
                    // nextIter was incremented past the node that was found, so it is stepped back
                    // to that node's index.
                    if (firstPassed)
                        nextIter--;

                    // When no later ID has a node, the walk ends.
                    if (next == null)
                        yield break;

                    yield return new Tuple<NodeWithIndex, NodeWithIndex>(new NodeWithIndex(orig, nodeIter), new NodeWithIndex(next, nextIter));

                    nodeIter = nextIter;
                }
            }

            void AddEdge(CuLayoutGraphNode node1, CuLayoutGraphNode node2, string name, string id, float length, double obesity, double cost)
            {
                // Power combines segment length and outside diameter. The edge carries the path's
                // name and ID, and its component list starts with that ID alone.
                var edgePower = new EdgePower(length, obesity);
                var edge = graph.CreateEdge(node1, node2, cost);
                edge.Power = edgePower;
                edge.Name = name;
                edge.EdgeId = id;
                edge.ComponentIDs = new List<string>() { id };
                graph.AddEdge(edge);
            }
            #endregion

            // Stored directly on the field, with null turned into an empty string.
            graph._cableUnitID = cableUnitID ?? string.Empty;
            // The drawing comes from the first occurrence owned by a FlexCableDrawing; without
            // one, predecessors are not assigned.
            var organizer = occs.FirstOrDefault(occ => occ.ParentOrganizer is FlexCableDrawing)?.ParentOrganizer as FlexCableDrawing;

            ///Create nodes from occurrences
            //NOTE: Only these types of occurrences are used in layout graph
            occs.OfType<OccCControlPoint>().Where(n => !n.IsEndPoint && !(n is OccCPin) && !n.HasConnectableObject).ForEach(AssCont);
            occs.OfType<OccCLeadingPartEndNode>().ForEach(AssContOcc);
            occs.OfType<OccCLeadingPart>().ForEach(AssignLPending);
            occs.OfType<OccCGrommet>().ForEach(AssignGrommet);
            occs.OfType<OccCLoop>().ForEach(AssLoop);
            occs.OfType<OccCLabel>().ForEach(AssLabel);
            occs.OfType<OccCTie>().ForEach(AssTie);
            occs.OfType<OccCClip>().ForEach(AssClip);
            occs.OfType<OccCSpecialComponentBase>().ForEach(AssSpecComp);
            // Assemblies that are not assembly symbols get no node; their connection pins get
            // nodes on the next line instead.
            occs.OfType<OccCConnectableObject>().WhereNot(conn => conn.IsAssembly && !conn.IsAssemblySymbol).ForEach(AssConnObj);
            // End points become end nodes, except connection pins whose connectable object is an
            // assembly symbol, since that symbol has its own node.
            occs.OfType<OccCControlPoint>().Where(n => n.IsEndPoint).Where(ShouldCreateNodeForEndPoint).ForEach(AssEndPt);
            // Free pins get nodes only when they are attached to neither a connectable object nor
            // a special component.
            occs.OfType<OccCPin>().Where(n => !n.HasConnectableObject && n.SpecialComponent == null).ForEach(AssPin);

            ///Add edges between occurences
            foreach (var origin in occs)
            {
                List<OccCPoint> points = new List<OccCPoint>();
                if (origin is IOccCWire || origin is OccCCable)
                {
                    var controlPath = origin as OccCControlPathLibEntity;
                    List<string> pointIDs = new List<string>();
                    points = controlPath.GetPathControlPoints();
                    pointIDs = controlPath.GetPathControlPointsWithConnectorStartAndEnd();

                    // A shield wire with fewer than two points adds no edges.
                    if (origin is OccCCableShieldWire && points.Count < 2) // Create null path if shield wire has less than 2 points
                        continue;

                    var nodes = ProcessPath(pointIDs);
                    double obesity = controlPath.OutsideDiameter_VH.NumVal;
                    foreach (var edge in nodes)
                    {
                        // Wires and cables get cost 1 per segment, while twists, bundles and cable
                        // elements below get cost 0. The length is the distance between the
                        // segment's two points.
                        var length = controlPath.GetDistance(points[edge.Item1.Index], points[edge.Item2.Index], true);
                        AddEdge(edge.Item1.Node, edge.Item2.Node, controlPath.Name, controlPath.ID, length, obesity, cost: 1);
                    }
                }
                else if (origin is OccCTwistAH twist)
                {
                    points = twist.GetPathControlPoints();
                    foreach (var edge in ProcessPath(points.Select(pt => pt.ID)))
                    {
                        var length = twist.GetDistance(points[edge.Item1.Index], points[edge.Item2.Index], true);
                        AddEdge(edge.Item1.Node, edge.Item2.Node, twist.Name, twist.ID, length, twist.OutsideDiameter_VH.NumVal, cost: 0);
                    }
                }
                else if (origin is OccCBundle bundle)
                {
                    points = bundle.GetPathControlPoints();
                    foreach (var edge in ProcessPath(points.Select(pt => pt.ID)))
                    {
                        var length = bundle.GetDistance(points[edge.Item1.Index], points[edge.Item2.Index], true);
                        AddEdge(edge.Item1.Node, edge.Item2.Node, bundle.Name, bundle.ID, length, bundle.OutsideDiameter_VH.NumVal, cost: 0);
                    }
                }
                else if (origin is OccCCableElement cableElement)
                {
                    var controlPath = origin as OccCControlPathLibEntity;
                    List<string> pointIDsWithConnectors = new List<string>();
                    points = controlPath.GetPathControlPoints();
                    pointIDsWithConnectors = controlPath.GetPathControlPointsWithConnectorStartAndEnd();

                    double obesity = controlPath.OutsideDiameter_VH.NumVal;
                    var nodes = ProcessPath(pointIDsWithConnectors);
                    foreach (var edge in nodes)
                    {
                        var length = controlPath.GetDistance(points[edge.Item1.Index], points[edge.Item2.Index], true);
                        AddEdge(edge.Item1.Node, edge.Item2.Node, controlPath.Name, controlPath.ID, length, obesity, cost: 0);
                    }
                }
            }

            //Add edges for LeadingPartBase occurrences (OccCLeadingPart, OccCGrommet)
            var lps = occs.Where(occ => occ is OccCLeadingPartBase);
            foreach (var occ in lps)
            {
                // Each leading part or grommet is linked to each of its end nodes with zero
                // length, diameter and cost, unless an edge already joins them.
                var node = graph.GetNodeByID(occ.ID);
                foreach (var eLeadingPartEndNode in ((OccCLeadingPartBase)occ).GetEndNodes())
                {
                    var lpNode = graph.GetNodeByID(eLeadingPartEndNode.ID);
                    if (graph.GetAllEdges(node, lpNode).Count == 0)
                    {
                        AddEdge(node, lpNode, occ.Name, occ.ID, 0, 0, 0);
                    }
                }
            }

            // Flattening merges the per-segment edges of parallel paths between the same two nodes
            // into one edge whose power is their sum.
            if (flatten)
                graph.Flatten();

            // Predecessors are assigned before nodes without edges are removed, so those nodes
            // still take part in that pass.
            if (organizer != null)
                graph.AssignPredecessors(organizer);

            graph.RemoveSingleNodes();
            if (RedPillMod.HotkeyDown)
                graph.ToDotGraph().Display(DotGraphEngines.Dot);

            return graph;
        }

        public static CuLayoutGraph FromGraph(FlexCableDrawing cableDrawing, CuLayoutGraph graph, bool flatten)
        {
            // A null graph raises an assertion and yields null.
            if (graph == null)
            {
                RedPillMod.Assert(false, "test.user", "Sub-cableunit graph creation failed.", true, false, false);
                return null;
            }

            // The given graph is changed in place and returned, not copied.
            if (flatten)
                graph.Flatten();

            if (cableDrawing != null)
                graph.AssignPredecessors(cableDrawing);

            return graph;
        }

        private static bool ShouldCreateNodeForEndPoint(OccCControlPoint pt)
        {
            // Connection pins are skipped when their connectable object is an assembly symbol; a
            // pin without a connectable object still gets a node.
            if (pt is OccCPin pin && pin.IsConnectionPin)
                return !(pin.ConnectableObject?.IsAssemblySymbol ?? false);
            return true;
        }

        /// <summary>
        /// Nodes for cable unit.
        /// </summary>
        private class Nodes
        {
            CuLayoutGraphNodesHashSet _connectors;
            CuLayoutGraphNodesHashSet _specialComponents;
            FlexCableDrawing _cableDrawing;

            /// <summary>
            /// Every ID ever offered, never cleared, so a node is queued at most once during the
            /// whole walk, even after it has been drained.
            /// </summary>
            HashSet<string> _wereAlreadyAdded;

            public Nodes()
            {
                _connectors = new CuLayoutGraphNodesHashSet();
                _specialComponents = new CuLayoutGraphNodesHashSet();
                _wereAlreadyAdded = new HashSet<string>();
            }

            public Nodes(FlexCableDrawing cableDrawing) : this()
            {
                _cableDrawing = cableDrawing;
            }

            public Nodes(FlexCableDrawing cableDrawing, IEnumerable<CuLayoutGraphNode> nodes) : this(cableDrawing)
            {
                AddRange(nodes);
            }

            public bool HasAny
            {
                get
                {
                    return _specialComponents.Count > 0 || _connectors.Count > 0;
                }
            }
            
            /// <summary>
            /// Drains one category per call: all special components if any are queued, otherwise
            /// all connectors. The set is cleared only after enumeration finishes.
            /// </summary>
            public IEnumerable<CuLayoutGraphNode> GetCurrent()
            {
                if (HasAny)
                {
                    if (_specialComponents.Count > 0)
                    {
                        foreach (var node in _specialComponents)
                            yield return node;
                        _specialComponents.Clear();
                    }
                    else if (_connectors.Count > 0)
                    {
                        foreach (var node in _connectors)
                            yield return node;
                        _connectors.Clear();
                    }
                }
            }

            /// <summary>
            /// Drains both categories, special components first; both sets are cleared after full
            /// enumeration.
            /// </summary>
            public IEnumerable<CuLayoutGraphNode> GetAll()
            {
                if (HasAny)
                {
                    foreach (var node in _specialComponents)
                        yield return node;
                    foreach (var node in _connectors)
                        yield return node;

                    _specialComponents.Clear();
                    _connectors.Clear();
                }
            }

            public void AddRange(params CuLayoutGraphNode[] nodes)
            {
                foreach (var node in nodes)
                    AddNode(node);
            }

            public void AddRange(IEnumerable<CuLayoutGraphNode> nodes)
            {
                foreach (var node in nodes)
                    AddNode(node);
            }

            public void AddNode(CuLayoutGraphNode node)
            {
                // The ID is recorded before the checks below, so a repeated ID is ignored even if
                // its first offer was rejected.
                if (_wereAlreadyAdded.Contains(node.ID))
                    return;
                else
                    _wereAlreadyAdded.Add(node.ID);

                bool isSpecialInfrastructure = false;
                // With a known occurrence type, the node is sorted by category. Without one, only
                // pins and special components are accepted and every other node is dropped.
                if(node.OccType != null)
                {
                    isSpecialInfrastructure = CableDrawingUtilities.IsCategorySpecialComponent((OCC_TYPE)node.OccType);
                }
                else
                {
                    var occ = node.GetOccurrence(_cableDrawing);
                    if (occ is OccCPin || occ is OccCSpecialComponentBase)
                    {
                        isSpecialInfrastructure = occ is OccCSpecialComponentBase;
                    }
                    else
                        return;
                }

                if (isSpecialInfrastructure)
                    _specialComponents.AddSafe(node);
                else
                    _connectors.AddSafe(node);
            }

            public bool ContainsNode(CuLayoutGraphNode node)
            {
                return _specialComponents.Contains(node) || _connectors.Contains(node);
            }

            public Nodes Clone()
            {
                // The copy holds only the two queues; _wereAlreadyAdded stays empty, which is
                // enough for the ContainsNode checks it is used for.
                var ret = new Nodes(_cableDrawing);
                ret._connectors = new CuLayoutGraphNodesHashSet(_connectors);
                ret._specialComponents = new CuLayoutGraphNodesHashSet(_specialComponents);
                return ret;
            }
        }

        private bool LeadingPartPredicate(CuLayoutGraphNode node)
        {
            // The stored type is checked first, then the attached occurrence; the drawing is
            // searched only when no occurrence is attached.
            if (node.OccType != null && (node.OccType == OCC_TYPE.cLEADINGPART || node.OccType == OCC_TYPE.cGROMMET))
                return true;

            if (node.Occurrence is OccCLeadingPart || node.Occurrence is OccCGrommet)
                return true;

            if (node.Occurrence != null)
                return false;

            if (CableDrawing != null)
            {
                var occ = node.GetOccurrence(CableDrawing);
                if (occ is OccCLeadingPart || occ is OccCGrommet)
                    return true;
            }
            return false;
        }
        #endregion

        #region AdditionalClasses

        /// <summary>
        /// Helper class for finding surrounding neighbors. 
        /// </summary>
        protected class SurroundingVisitedNodesFinder
        {
            /// <summary>
            /// Faster access to graph operations.
            /// </summary>
            public CuLayoutGraph _parent;

            /// <summary>
            /// Helper, used for temporary cross - checking - visited nodes shouldn't be added to the list.
            /// </summary>
            public CuLayoutGraphNodesHashSet _visitedWhileSearching;

            public SurroundingVisitedNodesFinder(CuLayoutGraph parent)
            {
                _parent = parent;
                _visitedWhileSearching = new CuLayoutGraphNodesHashSet();
            }

            public List<Tuple<CuLayoutGraphNode, int>> GetSurroundingVisitedNodes(CuLayoutGraphNode node,
                                                                                  ISet<string> visitedNodes, 
                                                                                  int deep,
                                                                                  CuLayoutGraphNode stopNode)
            {
                // Depth-first search from node. Neighbours whose IDs are in visitedNodes are
                // returned with their depth and not entered; all others are entered with node as
                // their stop node.
                var surroundingNodes = _parent.GetSurroundingNodes(node);
                var foundNodes = new List<Tuple<CuLayoutGraphNode, int>>();

                // Depth counts on from the caller's value: starting at 0, direct neighbours get
                // depth 1.
                deep++;
                foreach (var item in surroundingNodes)
                {
                    // stopNode and nodes already met in this search are skipped. The set is shared
                    // by the whole recursion of one finder, so each node is handled once.
                    if (item == stopNode || _visitedWhileSearching.Contains(item))
                    {
                        _visitedWhileSearching.AddSafe(item);
                        continue;
                    }
                    else if(visitedNodes.Contains(item.ID))
                    {
                        _visitedWhileSearching.Add(item);
                        foundNodes.Add(new Tuple<CuLayoutGraphNode, int>(item, deep));
                    }
                    else
                    {
                        _visitedWhileSearching.Add(item);
                        // Passing node as the stop node keeps the walk from stepping straight
                        // back.
                        foundNodes.AddRange(GetSurroundingVisitedNodes(item, visitedNodes, deep, node));
                    }
                }

                return foundNodes;
            }
        }

        #endregion
    }
}
