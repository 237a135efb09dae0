/*
 * Builds a validation graph for one cable unit from the occurrences related to it that belong to a
 * given electric configuration. SplitOccs expands each control path into an ordered list of
 * control points, using the flex designer's path finder to fill the gaps between consecutive
 * points. It caches that list per path ID and also gathers connectors and special components that
 * no wire of this cable unit reaches. CreateNodes and CreateEdges then add one node per point and
 * one edge per consecutive pair, tagged with the path. RemoveRedundantNodes bridges runs of
 * interior points along a path and finally merges pin nodes into their owner's node, so
 * CreateGraph's call order must be kept.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Tools;

namespace QUADATO.Harness.ProjectCore.Tools.Designer.CableUnitValidation {

    /// <summary>
    /// Holds per-call state in its fields, so the point lists built by SplitOccs are what
    /// CreateEdges and RemoveRedundantNodes later read by path ID.
    /// </summary>
    internal class CuValidationGraphConstructor {

        private readonly OccCableUnit _cableUnit;
        /// <summary>
        /// Null until CreateGraph runs; replaced by a new graph on each call.
        /// </summary>
        private CuValidationGraph _graph;
        /// <summary>
        /// Maps a control path ID to its resolved, ordered point list, with both endpoints always
        /// present; filled only in SplitOccs.
        /// </summary>
        private readonly Dictionary<string, List<OccControlPoint>> _cachedControlPathPoints;
        private OccurrenceIDComparer _occIDComparer;

        public CuValidationGraphConstructor(OccCableUnit occCableUnit) {
            _cableUnit = occCableUnit;
            _cachedControlPathPoints = new Dictionary<string, List<OccControlPoint>>();
            _occIDComparer = new OccurrenceIDComparer();
        }

        /// <summary>
        /// Returns the graph from the latest CreateGraph call, or null before the first one.
        /// </summary>
        public CuValidationGraph Graph {
            get {
                return _graph;
            }
        }


        public CuValidationGraph CreateGraph(ElectricConfiguration elConfig) {
            _graph = new CuValidationGraph();
            // Only occurrences that are part of elConfig take part; everything below works on this
            // filtered array.
            var occs = _cableUnit.GetRelatedOccs().Where(occ => occ.IsPartOfConfiguration(elConfig)).ToArray();
            var occsSplited = SplitOccs(occs);
            CreateNodes(occsSplited.ControlPoints);
            CreateEdges(occsSplited.ControlPaths);
            RemoveRedundantNodes(occsSplited.ControlPaths);
            return _graph;
        }

        private IEnumerable<OccControlPath> GetControlPaths(IEnumerable<BaseOccurrence> occs) {
            // A forked cable is replaced by its sub-entities that are control paths, so its
            // branches become separate paths; any other path is passed on through Enumerate.
            return occs.OfType<OccControlPath>().Cast<OccControlPath>().SelectMany(occ => {
                var occCableForked = occ as OccCableForked;
                if (occCableForked != null) {
                    return occCableForked.GetAllSubEntities().
                     Where(subPart => subPart is OccControlPath).Cast<OccControlPath>().ToList();
                } else {
                    return occ.Enumerate();
                }
            });
        }

        private OccsSplited SplitOccs(IEnumerable<BaseOccurrence> occs) {
            // The flex designer is taken from the cable unit's parent organizer and is used to
            // find the points lying between two known control points of a path.
            var flexDesigner = _cableUnit.ParentOrganizer as FlexDesigner;
            // The ID comparer makes the set hold one entry per occurrence ID, so a point shared by
            // several paths yields a single node later.
            HashSet<BaseOccurrence> controlPoints = new HashSet<BaseOccurrence>(new OccurrenceIDComparer());
            var controlPaths = GetControlPaths(occs).ToList();
            

            foreach (var controlPath in controlPaths) {
                // Non-oriented control points are dropped here and again from each found path, so
                // they never become nodes.
                var cpPoints = controlPath.GetAllControlPointsEvenCables().Select(SelfControler<BaseOccurrence>.FindInstance).Where(cp => cp.GetType() != typeof(OccNonOrientedControlPoint)).Cast<OccControlPoint>().ToList();
                List<OccControlPoint> pathPoints = new List<OccControlPoint>();
                // Each consecutive pair is joined by the path finder, excluding the point before
                // pt1 so the search does not turn back. Example: points [A, C] with the finder
                // returning A, B, C give [A], then [A, B, C] because the repeated A is skipped.
                // The final C adds nothing because it equals the last entry.
                for (int i = 0; i < cpPoints.Count - 1; i++) {
                    var pt1 = cpPoints[i];
                    var pt2 = cpPoints[i + 1];
                    AddRangeCheckFirst(pathPoints, pt1.Enumerate());
                    var alreadyUsed = new List<OccControlPoint>();
                    if (i > 0)
                        alreadyUsed.Add(cpPoints[i - 1]);
                    var computedPath = flexDesigner.FindPath(controlPath, pt1, alreadyUsed, 
                        pt2.Enumerate()).Where(cp => cp.GetType() != typeof(OccNonOrientedControlPoint));
                    AddRangeCheckFirst(pathPoints, computedPath);
                }
                // With no points the list stays empty, and the next two steps index its first
                // element, so they expect at least one point.
                if (cpPoints.Count > 0) {
                    AddRangeCheckFirst(pathPoints, cpPoints.Last().Enumerate());
                }
                TransformStartEndPoint(controlPath, pathPoints);

                pathPoints = RemovePointsNotInCableUnit(pathPoints);
                controlPoints.AddRange(pathPoints);
                // Dictionary.Add throws if two control paths share an ID.
                _cachedControlPathPoints.Add(controlPath.ID, pathPoints);
            }

            // Connectors and special components not reached by any wire of this cable unit still
            // get nodes, so they show up as unconnected parts of the graph.
            var standaloneConnectableObjects =  GetStandaloneConnectableObjects(occs);
            controlPoints.UnionWith(standaloneConnectableObjects);
            return new OccsSplited(controlPaths, controlPoints);
        }

        /// <summary>
        /// For wires only, the first and last points are swapped from connection pins to the
        /// matching ending pins of the wire; other point types and other paths are left as found.
        /// </summary>
        private void TransformStartEndPoint(OccControlPath controlPath, List<OccControlPoint> pathPoints) {
            var wire = controlPath as IOccWire;
            if (wire != null) {
                pathPoints[0] = TransformConnectionPin(wire, pathPoints.First());
                pathPoints[pathPoints.Count - 1] = TransformConnectionPin(wire, pathPoints.Last());
            }
        }

        /// <summary>
        /// The first and last points are always kept. An interior point is kept if it belongs to
        /// this cable unit, or if it is a leading-part endpoint whose leading part is not in this
        /// cable unit. It is also kept if it is a shared point with at least one path in this cable
        /// unit. Any other foreign interior point is dropped.
        /// </summary>
        private List<OccControlPoint> RemovePointsNotInCableUnit(List<OccControlPoint> pathPoints) {
            List<OccControlPoint> output = new List<OccControlPoint>(pathPoints.Count);
            string cableUnitID = _cableUnit.ID;
            output.Add(pathPoints[0]);
            for (int i = 1; i <= pathPoints.Count - 2; i++) {
                OccControlPoint controlPoint = pathPoints[i];
                if (controlPoint.GetParentCableUnit()?.ID == cableUnitID) {
                    output.Add(controlPoint);
                } else {
                    OccEndPointLeadingPart leadingPartPoint = controlPoint as OccEndPointLeadingPart;
                    if (leadingPartPoint != null) {
                        if (leadingPartPoint.LeadingPart?.GetParentCableUnit()?.ID != cableUnitID) {
                            output.Add(controlPoint);
                        }
                    } else {
                        OccSharedPoint sharedPoint = controlPoint as OccSharedPoint;
                        if (sharedPoint != null) {
                            if (sharedPoint.GetAllPaths().OfType<BaseOccurrence>().Any(path => path.GetParentCableUnit()?.ID == cableUnitID)) {
                                output.Add(controlPoint);
                            };
                        }
                    }
                }
            }
            output.Add(pathPoints.Last());
            return output;
        }

        private OccControlPoint TransformConnectionPin(IOccWire wire, OccControlPoint controlPoint) {
            var connectionPin = controlPoint as OccConnectionPin;
            if (connectionPin != null) {
                // Falls back to the given point when no ending pin of the wire refers to this
                // connection pin.
                return wire.GetEndingPins().OfType<OccPin>().FirstOrDefault(pin => pin?.ConnectionPin?.ID == connectionPin.ID) ?? controlPoint;
            }
            return controlPoint;
        }

        /// <summary>
        /// Despite the set's name, it collects the connectors and special components that have no
        /// wire or master path in this cable unit; null paths are skipped before the check.
        /// </summary>
        private IEnumerable<BaseOccurrence> GetStandaloneConnectableObjects(IEnumerable<BaseOccurrence> occs) {
            HashSet<BaseOccurrence> connectedObjects = new HashSet<BaseOccurrence>(new OccurrenceIDComparer());
            var splited = new Tuple<List<OccConnector>, List<OccSpecialComponentBase>>(new List<OccConnector>(), new List<OccSpecialComponentBase>());

            foreach (var occ in occs) {
                var connector = occ as OccConnector;
                // The connector test comes first and continues, so an occurrence matching both
                // types is handled only as a connector.
                if (connector != null) {
                    splited.Item1.Add(connector);
                    continue;
                }
                var specialComponent = occ as OccSpecialComponentBase;
                if (specialComponent != null) {
                    splited.Item2.Add(specialComponent);
                }
            }

            var cableUnitID = _cableUnit.ID;
            foreach (var connector in splited.Item1) {
                // A connector counts as reached if any wire on its pins or any master path of its
                // super pins belongs to this cable unit.
                if (!connector.GetPins().SelectMany(pin => pin.GetConnectedWires().Cast<IControlPath>()).Union(connector.SuperPins.SelectMany(spin => spin.GetMasterPaths())).Cast<BaseOccurrence>().WhereNotNull().Any(wire => wire.GetParentCableUnit()?.ID == cableUnitID)) {
                    connectedObjects.Add(connector);
                }
            }
            foreach (var specialComponent in splited.Item2) {
                if (!specialComponent.GetMasterPaths().Cast<BaseOccurrence>().WhereNotNull().Any(wire => wire.GetParentCableUnit()?.ID == cableUnitID)) {
                    connectedObjects.Add(specialComponent);
                }
            }

            return connectedObjects;
        }

        private void CreateNodes(IEnumerable<BaseOccurrence> controlPoints) {
            foreach (var cPoint in controlPoints) {
                // Each node is named after its occurrence.
                _graph.AddNode(_graph.CreateNode(cPoint, cPoint.Name));
            }
        }

        private void CreateEdges(IEnumerable<OccControlPath> controlPaths) {
            foreach (var controlPath in controlPaths) {
                // Nodes are looked up by occurrence ID, so a point shared by several paths gets
                // edges from each of them on one node. Every edge has weight 1 and carries its
                // path as Object.
                var controlPoints = _cachedControlPathPoints[controlPath.ID];
                for (int i = 0, l = controlPoints.Count - 1; i < l; i++) {
                    var nodeA = _graph.GetNodeByID(controlPoints[i].ID);
                    var nodeB = _graph.GetNodeByID(controlPoints[i + 1].ID);
                    var edge = _graph.CreateEdge(nodeA, nodeB, 1);
                    edge.Object = controlPath;

                    _graph.AddEdge(edge);
                }
            }
        }

        /// <summary>
        /// Describes one interior node of a path together with its neighbours on that path; the two
        /// edges around NodeToRemove are what a bridge replaces.
        /// </summary>
        private class EdgesToBridge {
            public EdgesToBridge(CuValidationGraphNode nodeBefore, CuValidationGraphNode nodeToRemove, CuValidationGraphNode nodeAfter) {
                NodeBefore = nodeBefore;
                NodeToRemove = nodeToRemove;
                NodeAfter = nodeAfter;
            }

            public CuValidationGraphNode NodeBefore { get; set; }
            public CuValidationGraphNode NodeToRemove { get; set; }
            public CuValidationGraphNode NodeAfter { get; set; }

            /// <summary>
            /// Two triples are adjacent when the other's middle node is one of this triple's
            /// neighbours and this triple's middle node is one of the other's neighbours. Example:
            /// on path A-B-C-D, (A,B,C) and (B,C,D) are adjacent because C is this triple's after
            /// node and B is the other's before node.
            /// </summary>
            public bool IsAdjacent(EdgesToBridge otherEdgesToRemove) {
                if (otherEdgesToRemove.NodeToRemove.ID == NodeBefore.ID) {
                    if (otherEdgesToRemove.NodeBefore.ID == NodeToRemove.ID || otherEdgesToRemove.NodeAfter.ID == NodeToRemove.ID) {
                        return true;
                    }
                }
                if (otherEdgesToRemove.NodeToRemove.ID == NodeAfter.ID) {
                    if (otherEdgesToRemove.NodeBefore.ID == NodeToRemove.ID || otherEdgesToRemove.NodeAfter.ID == NodeToRemove.ID) {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Returns the outer neighbour of this triple that is not the other triple's middle
            /// node, or null when the two do not overlap. Example: (A,B,C) against (B,C,D) gives A,
            /// and (B,C,D) against (A,B,C) gives D.
            /// </summary>
            public CuValidationGraphNode GetDisjunkt(EdgesToBridge other) {
                if ((NodeToRemove.ID == other.NodeBefore.ID && NodeAfter.ID == other.NodeToRemove.ID) ||
                    (NodeToRemove.ID == other.NodeAfter.ID && NodeAfter.ID == other.NodeToRemove.ID)) {
                    return NodeBefore;
                }
                if ((NodeToRemove.ID == other.NodeAfter.ID && NodeBefore.ID == other.NodeToRemove.ID) ||
                    (NodeToRemove.ID == other.NodeBefore.ID && NodeBefore.ID == other.NodeToRemove.ID)) {
                    return NodeAfter;
                }
                return null;
            }

            public override string ToString() {
                return NodeBefore.Name + " - " + NodeToRemove.Name + " - " + NodeAfter.Name;
            }
        }

        /// <summary>
        /// Chains adjacent triples of one path into one run whose middle nodes are all bridged by a
        /// single edge.
        /// </summary>
        private class BridgeSequence {

            private List<EdgesToBridge> _bridge;

            public BridgeSequence(EdgesToBridge first) {
                _bridge = new List<EdgesToBridge>() { first };
            }

            /// <summary>
            /// A candidate adjacent to the front element is inserted at the front. While the run
            /// has one element only that check is made. Example: triples arriving as (A,B,C) then
            /// (B,C,D) are stored as [(B,C,D),(A,B,C)]. A candidate adjacent to neither end is
            /// refused.
            /// </summary>
            public bool Add(EdgesToBridge candidate) {
                if (_bridge.Count > 0) {
                    if (_bridge[0].IsAdjacent(candidate)) {
                        _bridge.Insert(0, candidate);
                        return true;
                    } else if (_bridge.Count > 1 && _bridge[_bridge.Count - 1].IsAdjacent(candidate)) {
                        _bridge.Add(candidate);
                        return true;
                    }
                }

                return false;
            }

            public override string ToString() {
                if (_bridge.Count == 0) {
                    return "Empty";
                }
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(First.Name).Append("-(");
                for (int i = 0, l = _bridge.Count; i < l; i++) {
                    sb.Append("-").Append(_bridge[i].NodeToRemove.Name);
                }
                sb.Append(")-").Append(Last.Name);
                return sb.ToString();
            }

            public IEnumerable<EdgesToBridge> NodesToBridge {
                get {
                    return _bridge.AsReadOnly();
                }
            }

            /// <summary>
            /// Yields the middle node of each triple in stored order.
            /// </summary>
            public IEnumerable<CuValidationGraphNode> NodesToRemove {
                get {
                    foreach (var nodeToRemove in NodesToBridge) {
                        yield return nodeToRemove.NodeToRemove;
                    }
                }
            }

            /// <summary>
            /// First node of bridged path, so that it can be bridged
            /// </summary>
            public CuValidationGraphNode First {
                // With one triple this is its before node. With more it is the end of the first
                // element not shared with the second; for [(B,C,D),(A,B,C)] that is D.
                get {
                    if (_bridge.Count == 1) {
                        return _bridge[0].NodeBefore;
                    } else if (_bridge.Count > 1) {
                        return _bridge[0].GetDisjunkt(_bridge[1]);
                    }
                    return null;

                }
            }

            /// <summary>
            /// Last node of bridged path, so that it can be bridged
            /// </summary>
            public CuValidationGraphNode Last {
                // With one triple this is its after node. With more it is the end of the last
                // element not shared with the one before it; for [(B,C,D),(A,B,C)] that is A.
                get {
                    if (_bridge.Count == 1) {
                        return _bridge[0].NodeAfter;
                    } else if (_bridge.Count > 1) {
                        return _bridge[_bridge.Count - 1].GetDisjunkt(_bridge[_bridge.Count - 2]);
                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// Groups all bridgeable triples of one path into runs; runs that do not touch stay
        /// separate.
        /// </summary>
        private class ControlPathBridges {

            private List<BridgeSequence> _bridges;

            public ControlPathBridges() {
                _bridges = new List<BridgeSequence>();
            }

            /// <summary>
            /// The first run that accepts the triple keeps it; otherwise a new run starts. Example:
            /// on A-B-C-D-E-F with only B and E bridgeable, two runs form and yield edges A–C and
            /// D–F.
            /// </summary>
            public void Add(EdgesToBridge bridgeToAdd) {
                foreach (var bridge in _bridges) {
                    if (bridge.Add(bridgeToAdd)) {
                        return;
                    }
                }
                _bridges.Add(new BridgeSequence(bridgeToAdd));
            }

            public IEnumerable<BridgeSequence> Bridges {
                get {
                    return _bridges.AsReadOnly();
                }
            }

            public IEnumerable<CuValidationGraphNode> NodesToRemove {
                get {
                    return _bridges.SelectMany(bridge => bridge.NodesToRemove);
                }
            }
        }

        private void RemoveRedundantNodes(IEnumerable<OccControlPath> controlPaths) {
            // Keyed by path object, so only paths with at least one bridgeable point get an entry.
            Dictionary<OccControlPath, ControlPathBridges> _nodesToRemove = new Dictionary<OccControlPath, ControlPathBridges>();
            
            foreach (var controlPath in controlPaths) {
                var pts = _cachedControlPathPoints[controlPath.ID];


                // Only interior points are checked, so paths with fewer than three points add
                // nothing.
                for (int i = 1, cntM1 = pts.Count - 1; i < cntM1; i++) {
                    var nodeBefore = _graph.GetNodeByID(pts[i - 1].ID);
                    var node = _graph.GetNodeByID(pts[i].ID);
                    var nodeAfter = _graph.GetNodeByID(pts[i + 1].ID);

                    if (ShouldRemoveNode(controlPath, nodeBefore, node, nodeAfter)) {
                        if (!_nodesToRemove.ContainsKey(controlPath)) {
                            _nodesToRemove.Add(controlPath, new ControlPathBridges());
                        }
                        _nodesToRemove[controlPath].Add(new EdgesToBridge(nodeBefore, node, nodeAfter));
                    }
                }
            }

            foreach (var cpath in _nodesToRemove.Keys) {
                foreach (var bridge in _nodesToRemove[cpath].Bridges) {
                    // One edge of weight 1 joins the outer ends of the run and is tagged with the
                    // same path.
                    var edgeToCreate = _graph.CreateEdge(bridge.First, bridge.Last, 1);
                    edgeToCreate.Object = cpath;
                    _graph.AddEdge(edgeToCreate);
                    foreach (var toBridge in bridge.NodesToBridge) {
                        // Only edges tagged with this path are removed, by reference comparison of
                        // Object. The bridged nodes stay in the graph with any edges from other
                        // paths.
                        var edgeToRemove = _graph.GetAllEdges(toBridge.NodeBefore, toBridge.NodeToRemove).SingleOrDefaultSafe(edge => edge.Object == cpath);
                        var edgeToRemove2 = _graph.GetAllEdges(toBridge.NodeToRemove, toBridge.NodeAfter).SingleOrDefaultSafe(edge => edge.Object == cpath);
                        if (edgeToRemove != null) {
                            _graph.RemoveEdge(edgeToRemove, true);
                        }
                        if (edgeToRemove2 != null) {
                            _graph.RemoveEdge(edgeToRemove2, true);
                        }
                    }
                }
            }

            // Pin merging runs after bridging, so it also moves the bridge edges that touch pins.
            RemovePinNodes();
        }

        private void RemovePinNodes() {
            HashSet<CuValidationGraphNode> nodesToRemove = new HashSet<CuValidationGraphNode>();

            // The node list is copied so nodes can be added while iterating; removal is deferred
            // to the end.
            foreach (var node in _graph.GetNodes().ToList()) {
                var pin = SelfControler<BaseOccurrence>.FindInstance(node.ID) as OccPin;
                if (pin != null) {
                    // The owner is the pin's connector, else its special component, else its
                    // master assembly. A connector is replaced by its master assembly when that
                    // assembly has UseDrawingInNBCD set.
                    var preNodeMaster = (pin.Connector as BaseOccurrence) ?? (pin.SpecialComponent as BaseOccurrence) ?? pin.GetMasterAssembly();
                    var preNode2 = preNodeMaster as OccConnector;
                    if (preNode2 != null) {
                        var master = preNode2.GetMasterAssembly();
                        if (master != null && master.UseDrawingInNBCD) {
                            preNodeMaster = master;
                        }
                    }
                    if (preNodeMaster != null) {
                        // Pins whose owner is outside this cable unit keep their own node.
                        if (preNodeMaster.GetParentCableUnit()?.ID == _cableUnit.ID) {
                            var masterNode = _graph.GetNodeByID(preNodeMaster.ID);
                            if (masterNode == null) {
                                masterNode = _graph.CreateNode(preNodeMaster, preNodeMaster.Name);
                                _graph.AddNode(masterNode);
                            }
                            // Each edge of the pin is copied onto the owner node, keeping the
                            // pin's side as From or To and the edge's Object. A pin with no edges
                            // is never added to the removal set and stays.
                            foreach (var edge in _graph.GetAllEdges(node).ToList()) {
                                CuValidationGraphNode from;
                                CuValidationGraphNode to;
                                if (edge.From.ID == node.ID) {
                                    from = masterNode;
                                    to = edge.To;
                                } else {
                                    from = edge.From;
                                    to = masterNode;
                                }
                                var newEdge = _graph.CreateEdge(from, to, 1);
                                newEdge.Object = edge.Object;
                                _graph.AddEdge(newEdge);
                                nodesToRemove.Add(node);
                            }
                        }
                    }
                }
            }

            nodesToRemove.ForEach((node) => {
                _graph.RemoveNode(node);
            });
        }


        /// <summary>
        /// A point is bridged only if it and both neighbours resolve to control points and it is
        /// not non-oriented. The path must also be visible between before and node and between node
        /// and after, judged against the path's cached point IDs.
        /// </summary>
        private bool ShouldRemoveNode(OccControlPath path, CuValidationGraphNode nodeBefore, CuValidationGraphNode node, CuValidationGraphNode nodeAfter) {
            var bOccPtBefore = SelfControler<BaseOccurrence>.FindInstance(nodeBefore.ID) as OccControlPoint;
            var bOccPtNode = SelfControler<BaseOccurrence>.FindInstance(node.ID) as OccControlPoint;
            var bOccPtAfter = SelfControler<BaseOccurrence>.FindInstance(nodeAfter.ID) as OccControlPoint;

            if (bOccPtBefore == null || bOccPtNode == null || bOccPtAfter == null) {
                return false;
            }
            if (bOccPtNode is OccNonOrientedControlPoint) {
                return false;
            }

            var pathPoints = _cachedControlPathPoints[path.ID].Select(pt => pt.ID).ToList();
            if (path.IsVisibleBetween(bOccPtBefore, bOccPtNode, pathPoints) && path.IsVisibleBetween(bOccPtNode, bOccPtAfter, pathPoints)) {
                return true;
            }
            return false;
        }

        private int CompareEdges(CuValidationGraphEdge e1, CuValidationGraphEdge e2) {
            var bundle1 = e1.Object as IOccBundle;
            var bundle2 = e2.Object as IOccBundle;
            if (bundle1 != null && bundle1.GetAllRoutedPaths().Contains((BaseOccurrence)e2.Object, _occIDComparer)) {
                return -1;
            }
            if (bundle2 != null && bundle2.GetAllRoutedPaths().Contains((BaseOccurrence)e1.Object, _occIDComparer)) {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// If the range starts with the list's current last point (compared with ==), that first
        /// item is skipped so joint points are not duplicated. An empty range adds nothing.
        /// </summary>
        private void AddRangeCheckFirst(List<OccControlPoint> list, IEnumerable<OccControlPoint> range) {
            var rangeList = range.ToList();
            if (list.Count > 0 && rangeList.Count > 0 && list[list.Count - 1] == rangeList[0]) {
                list.AddRange(rangeList.GetRange(1, rangeList.Count - 1));
            } else {
                list.AddRange(rangeList);
            }
        }

        /// <summary>
        /// Carries SplitOccs' result: the expanded control paths and the deduplicated set of points
        /// and standalone objects that become nodes.
        /// </summary>
        private class OccsSplited {
            public OccsSplited(IEnumerable<OccControlPath> controlPaths, IEnumerable<BaseOccurrence> controlPoints) {
                ControlPaths = controlPaths;
                ControlPoints = controlPoints;
            }

            public IEnumerable<OccControlPath> ControlPaths { get; private set; }
            public IEnumerable<BaseOccurrence> ControlPoints { get; private set; }
        }
    }
}
