/*
 * Carries a previous cable-drawing layout over to a rebuilt layout graph by copying relative
 * offsets from the old graph's stored positions into the new graph's stored positions.
 * AssignOldLayout drives the whole run: it first re-attaches the branches behind the two main
 * nodes, then walks the edges that exist only in the new graph in breadth-first order from the
 * main nodes. For each such edge it moves the successor, together with everything after it, so
 * that the old predecessor-to-successor offset comes back. It then writes the stored positions
 * onto the drawing, tidies new connectors, updates sides, and places symbols, tables and nailboard
 * entities at their old offsets. The new graph and its position holder exist only after
 * AssignOldLayout has run, and most private helpers read them from fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.MathLib.Graph;
using QUADATO.Harness.MathLib.Graph.CuGraphs;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph
{
    /// <summary>
    /// Works on two graphs: the old graph supplied at construction, whose stored positions are the
    /// reference, and the new graph passed to AssignOldLayout, whose stored positions are edited in
    /// place before they are written to the drawing.
    /// </summary>
    public class CableDrawingOldLayoutWorker
    {
        /// <summary>
        /// Graph of the earlier layout. Node IDs and names from it are looked up in the new graph
        /// to find matching nodes.
        /// </summary>
        private CuLayoutGraph          _oldGraph;
        /// <summary>
        /// Stored positions of the old graph, built once in the constructor. Every old offset is
        /// read from here, by ID first and by name as a fallback.
        /// </summary>
        private CuLayoutGraphPositionsHolder _oldPositions;
        /// <summary>
        /// Set only by AssignOldLayout. It stays null until then, which is why the public
        /// PositionTableOrSymbol checks it before doing anything.
        /// </summary>
        private   CuLayoutGraph         _newGraph;
        /// <summary>
        /// Working copy of the new graph's positions. All moves are accumulated here and applied to
        /// the drawing only near the end of AssignOldLayout.
        /// </summary>
        private CuLayoutGraphPositionsHolder _newPositions;
        /// <summary>
        /// Drawing that supplies occurrences by ID, the debugging flag and the folder name used for
        /// debug images.
        /// </summary>
        private FlexCableDrawing        _cableDrawing;
        
        /// <summary>
        /// Builds the old position holder immediately, so the old graph's positions are fixed at
        /// construction time.
        /// </summary>
        public CableDrawingOldLayoutWorker(CuLayoutGraph oldGraph, FlexCableDrawing cableDrawing)
        {
            _oldGraph = oldGraph;
            _cableDrawing = cableDrawing;
            
            _oldPositions = new CuLayoutGraphPositionsHolder(oldGraph);
            
        }
        
        /// <summary>
        /// Replacing the old graph through this setter does not rebuild OldPositions. Set both
        /// together if they must stay consistent.
        /// </summary>
        public CuLayoutGraph OldGraph
        {
            get => _oldGraph;
            set => _oldGraph = value;
        }
        
        public CuLayoutGraphPositionsHolder OldPositions
        {
            get => _oldPositions;
            set => _oldPositions = value;
        }
        
        /// <summary>
        /// Vlozi starou syteminou do nove syteminy
        /// </summary>
        public void AssignOldLayout(CuLayoutGraph newGraph)
        {
            // An empty new graph has nothing to align, so it is left untouched and no fields are
            // changed.
            if(!newGraph.GetNodes().Any())
                return;
            // Collects IDs of nodes whose old offset was found only by name, because their ID is
            // absent from the old positions. Their final position is later read by name as well.
            HashSet<string> replacedNodes = new HashSet<string>();
            // Makes sure each successor is moved only by the first sorted edge that reaches it.
            // Later edges into the same node are ignored.
            HashSet<string> movedNodes = new HashSet<string>();
            
            _newGraph = newGraph;
            // Must be created before any helper runs, because the helpers move nodes through this
            // field.
            _newPositions = new CuLayoutGraphPositionsHolder(newGraph);
            
            CuLayoutGraphEdgeIDComparer<CuLayoutGraphNode> edgeIDComparer = new CuLayoutGraphEdgeIDComparer<CuLayoutGraphNode>();
            CuLayoutGraphNodeIDComparer nodeIDComparer = new CuLayoutGraphNodeIDComparer();
            
            CableDrawingOldLayoutWorkerDebugger debugger = new CableDrawingOldLayoutWorkerDebugger();
            // Debug snapshots are recorded only when the global debug mode is active and the
            // drawing has old-layout debugging switched on.
            if(RedPillMod.IsActive && _cableDrawing.DbgOldLayoutApplication)
                debugger.CreateSnapshot(_newGraph, _newPositions, replacedNodes);

            // Both sides are re-attached first so that the edge pass below starts from main-node
            // branches that already sit at their old offsets.
            LayoutBehindMainEdgeNode(_newGraph.LeftMainNode, debugger, replacedNodes);
            LayoutBehindMainEdgeNode(_newGraph.RightMainNode, debugger, replacedNodes);
            
            // Edges are compared by ID, so an edge counts as old when the old graph holds an edge
            // with the same ID, even if it is a different object.
            HashSet<CuGraphEdge<CuLayoutGraphNode>> leftEdges = new HashSet<CuGraphEdge<CuLayoutGraphNode>>(
                _oldGraph.GetAllEdges().ToHashSet(edgeIDComparer), edgeIDComparer);
            // Only edges new to the new graph remain here, for example when a connector was added
            // on a branch. Edges already present keep the offsets set by the main-node pass.
            HashSet<CuGraphEdge<CuLayoutGraphNode>> rightEdges = new HashSet<CuGraphEdge<CuLayoutGraphNode>>(
                _newGraph.GetAllEdges().ToHashSet(edgeIDComparer).Except(leftEdges, edgeIDComparer),
                edgeIDComparer);
            // The order matters: the main edge comes first, then edges spread outward from each
            // main node, so a predecessor is normally placed before its successors are moved
            // relative to it.
            List<CuGraphEdge<CuLayoutGraphNode>> sortedEdges = SortEdgesByNewGraph(rightEdges);
            
            if(RedPillMod.IsActive && _cableDrawing.DbgOldLayoutApplication)
                debugger.CreateSnapshot(_newGraph, _newPositions, replacedNodes);

            // Each edge is cast to CuLayoutGraphEdge here, so the edge sets are expected to hold
            // only that type.
            foreach (CuLayoutGraphEdge edge in sortedEdges)
            {
                CuLayoutGraphNode pred = edge.From;
                CuLayoutGraphNode succ = edge.To;
                
                // Edges can be stored in either direction. Swapping makes pred the node nearer the
                // main edge, so the move applies to the far side.
                if(pred.Predecessors.Contains(succ, nodeIDComparer))
                {
                    CableDrawingUtilities.Swap(ref pred, ref succ);
                }
                
                // The link between a leading part and its own end node carries no offset of its
                // own and is skipped.
                if (pred.Occurrence is OccCLeadingPartBase && succ.Occurrence is OccCLeadingPartEndNode || 
                    pred.Occurrence is OccCLeadingPartEndNode && succ.Occurrence is OccCLeadingPartBase)
                    {
                        continue;
                    }

                // End nodes are swapped for their leading-part node in the new graph, because
                // offsets and moves are tracked on the leading part.
                pred = ReplaceLeadingPartEndNode(pred);
                succ = ReplaceLeadingPartEndNode(succ);
                
                // Old offset from pred to succ, or Invalid when neither ID, name nor absolute old
                // positions give one. Replaced nodes may be recorded here as a side effect.
                Vector2 predToSuccMoveVector = ObtainOldRelativePosition(pred, succ, replacedNodes);
                // The offset is mirrored when the successor now lies on the side of the drawing
                // that requires flipping.
                predToSuccMoveVector = predToSuccMoveVector.IsValid()? TransformRelativePosition(succ, predToSuccMoveVector) : Vector2.Invalid;
                
                if (!predToSuccMoveVector.IsValid()) continue;
                // Current pred-to-succ vector in the new positions.
                Vector2 vector = new Vector2(_newPositions.GetStoredPosition(pred), _newPositions.GetStoredPosition(succ));
                if (!vector.IsValid()) continue;
                // Adding the inverted current vector to the old offset gives the shift that puts
                // succ at pred plus old offset. Example: pred (0,0), succ (10,5), old offset (3,1)
                // gives shift (-7,-4), so succ ends at (3,1).
                vector = vector.ToOpposite() + predToSuccMoveVector;

                if(!movedNodes.Contains(succ.ID))
                {
                        movedNodes.Add(succ.ID);
                        _newPositions.MoveStoredPositionBy(succ, vector);
                        
                        // The whole subtree after succ shifts by the same vector so that its
                        // internal shape is kept. End nodes are skipped because their leading part
                        // is moved instead.
                        foreach (CuLayoutGraphNode succLPN in newGraph.AllSuccessors(succ).WhereNot(successor => successor.Occurrence is OccCLeadingPartEndNode))
                        {
                            _newPositions.MoveStoredPositionBy(succLPN, vector);
                        }
                        
                        if(RedPillMod.IsActive && _cableDrawing.DbgOldLayoutApplication)
                            debugger.CreateSnapshot(_newGraph, _newPositions, replacedNodes, pred, succ);
                }
            }

            // Debug images are written into a temp subfolder named after the drawing.
            if(RedPillMod.IsActive && _cableDrawing.DbgOldLayoutApplication)
                debugger.CreateImages(FlexIOBase.CombinePath(FlexIOBase.GetTempDir(), _cableDrawing.Name), NodeDisplayValue.Number);
            
            #region Rozmistim uzly       

            FlexCableDrawing cableDrawing = newGraph.CableDrawing;
            // From here on the stored positions are copied onto the graph nodes. End nodes are
            // left out, and DoNotMove keeps leading-part moves from dragging their end nodes
            // along.
            foreach (CuLayoutGraphNode node in _newGraph.GetNodes())
            {
                if (node.OccType != OCC_TYPE.cLEADINTPARTENDNODE)
                {
                    // A node matched only by name is read back through its name-keyed stored
                    // position, not its ID.
                    Point2 position = replacedNodes.Contains(node.ID) ? _newPositions.GetStoredPositionByName(node) : _newPositions.GetStoredPosition(node);
                    node.SetPosition(cableDrawing, position, LeadingPartEndNodeMovementMode.DoNotMove);
                }
            }

            #endregion
            
            #region dohledani nejvhodnejsich symboluNaKot nebo tabulek pro stavajici konektory a zarazeni do sytemy

            // Has to run after positions are applied, because it reads and sets positions on the
            // drawing and not in the holder.
            FineTuneNewConnectors(replacedNodes);


            // Sides are updated after all moves, since a moved connector may now extend to the
            // other side. For connectable objects the side lives on the symbol.
            foreach (CuLayoutGraphNode node in _newGraph.GetNodes())
            {
                BaseOccurrence occurrence = node.GetOccurrence(_cableDrawing);
                if (occurrence is OccCConnectableObject occ)
                    occurrence = occ.Symbol;
                if (occurrence is IOccWithSide occWithSide)
                    occWithSide.UpdateSide();
                    
            }

            // Points are collected by occurrence ID, so a point reached both through its connector
            // and as a node of its own is handled once.
            HashSet<OccCPoint> pointsOccUsedInNailboard = new HashSet<OccCPoint>(new OccurrenceIDComparer());
            
            foreach (CuLayoutGraphNode node in _newGraph.GetNodes())
            {
                BaseOccurrence graph1NodeOcc = node.GetOccurrence(_cableDrawing);
                // The pattern variables are not used. The two types are cast again below so that
                // exactly one of connectableObject or specialComponent is non-null when it is
                // passed on.
                if (graph1NodeOcc is OccCConnectableObject occAsConnectableObject || graph1NodeOcc is OccCSpecialComponentBase occurrenceAsSpecialComponent)
                {
                    OccCConnectableObject connectableObject = graph1NodeOcc as OccCConnectableObject;
                    OccCSpecialComponentBase specialComponent = graph1NodeOcc as OccCSpecialComponentBase;
                    if (connectableObject != null)
                    {
                        // Only points that have linked nailboard entities need their entities
                        // placed afterwards.
                        if(connectableObject.Point.LinkedEntities.Any())
                        {
                            pointsOccUsedInNailboard.Add(connectableObject.Point);
                        }
                    }

                    // The cast gives null when the occurrence has no symbols or tables, and
                    // PositionTableOrSymbol then does nothing.
                    IOccCWithSymbolsAndTables<OccBaseNailboard,OccBaseNailboard> occAsWithSymbolsAndTables = graph1NodeOcc as IOccCWithSymbolsAndTables<OccBaseNailboard, OccBaseNailboard>;
                    PositionTableOrSymbol(node, connectableObject, specialComponent, occAsWithSymbolsAndTables);
                }

                // Stand-alone point nodes with linked entities are gathered too.
                if (graph1NodeOcc is OccCPoint occIncAsPoint)
                {
                    if (occIncAsPoint.LinkedEntities.Any())
                    {
                        pointsOccUsedInNailboard.Add(occIncAsPoint);
                    }
                }
            }
            
            
            // Linked entities are placed relative to the point's stored position in the new graph,
            // using the point's own side.
            foreach (OccCPoint pointOcc in pointsOccUsedInNailboard)
            {
                Point2 pointOccPosInGraph = _newPositions.GetStoredPosition(_newGraph.GetNodeByID(pointOcc.ID));
                
                foreach (OccBaseNailboard occBaseNailboard in pointOcc.LinkedEntities)
                {
                    // Offset is looked up only by ID. Entities with no old offset stay where they
                    // are.
                    Vector2 oldPointOffset = _oldPositions.GetVectorFromTo(pointOcc.ID, occBaseNailboard.ID);
                    if (oldPointOffset.IsValid())
                        SetRelativePosition(oldPointOffset, pointOccPosInGraph, occBaseNailboard, pointOcc.GetOccWithSide().ExtendsTo);
                }
            }
            
            #endregion
        }
        
        /// <summary>
        /// Entry point for placing one symbol or table set for a master occurrence after a layout
        /// run. It returns without effect before AssignOldLayout or when the master has no node in
        /// the new graph.
        /// </summary>
        public void PositionTableOrSymbol(BaseOccurrence master, BaseOccurrence tableOrSymbol)
        {
            // The node lookup is repeated below, so the second null check is always true here.
            if (_newGraph == null || _newGraph.GetNodeByID(master.ID) == null)
                return;
            //moveTableOrSymbolToPosition
            OccCConnectableObject masterAsConnObj = master as OccCConnectableObject;
            OccCSpecialComponentBase masterAsSpecComp = master as OccCSpecialComponentBase;
            IOccCWithSymbolsAndTables<OccBaseNailboard,OccBaseNailboard> masterAsTablesAnsSymbols = master as IOccCWithSymbolsAndTables<OccBaseNailboard, OccBaseNailboard>;
            #region dohledani nejvhodnejsich symboluNaKot nebo tabulek pro stavajici konektory a zarazeni do sytemy

            
            // The casts may be null. The private overload uses the connectable-object cast to
            // choose between a box anchor and a point anchor.
            CuLayoutGraphNode graph1Node = _newGraph.GetNodeByID(master.ID);
            if (graph1Node != null)
                PositionTableOrSymbol(graph1Node, masterAsConnObj, masterAsSpecComp, masterAsTablesAnsSymbols);

            #endregion
        }

        /// <summary>
        /// Places one nailboard symbol or table at its old offset from the node. Connectors are
        /// anchored on their symbol's bounding box and special components on their stored point.
        /// </summary>
        public void MoveTableOrSymbolToPosition(CuLayoutGraphNode node, bool isConnector, Box connectorBox,
            Point2 specCompPosition, DirectionEnum extendsTo, OccBaseNailboard symbolOrTable)
        {
            // Offset by ID first and by names if that fails. With no old offset the symbol or
            // table keeps its current place.
            Vector2 oldRelativePosition = _oldPositions.GetVectorFromTo(node.ID, symbolOrTable.ID);
            if (!oldRelativePosition.IsValid())
                oldRelativePosition = _oldPositions.GetRelativePositionByName(node.Name, symbolOrTable.Name);
            if (oldRelativePosition.IsValid())
            {

                // Only one of connectorBox and specCompPosition carries a real value. The other is
                // a zero placeholder from the caller.
                if (isConnector)
                {
                    SetRelativePosition(oldRelativePosition, connectorBox, symbolOrTable, extendsTo);
                }
                else
                {
                    SetRelativePosition(oldRelativePosition, specCompPosition, symbolOrTable, extendsTo);
                }
            }
        }

        /// <summary>
        /// Orders the new-only edges for the relayout loop: the main edge first when it is among
        /// them, then the left side, then the right side, each side in breadth-first order from its
        /// main node.
        /// </summary>
        private List<CuGraphEdge<CuLayoutGraphNode>> SortEdgesByNewGraph(HashSet<CuGraphEdge<CuLayoutGraphNode>> edges)
        {
            bool mainEdgeIn = false;

            List<CuGraphEdge<CuLayoutGraphNode>> result = new List<CuGraphEdge<CuLayoutGraphNode>>(edges.Count);

            HashSet<CuGraphEdge<CuLayoutGraphNode>> edgesInLeftDir = new HashSet<CuGraphEdge<CuLayoutGraphNode>>();
            HashSet<CuGraphEdge<CuLayoutGraphNode>> edgesInRightDir = new HashSet<CuGraphEdge<CuLayoutGraphNode>>();

            foreach (CuGraphEdge<CuLayoutGraphNode> edge in edges)
            {
                // Side is taken from the edge's From node. Any side other than Left, Unset
                // included, goes to the right group.
                if (edge.From.Position.Side == DirectionEnum.Left)
                    edgesInLeftDir.Add(edge);
                else
                    edgesInRightDir.Add(edge);
            }

            // The main edge is taken out of both groups so the breadth-first sorts never see it.
            // The flag records whether it was present at all.
            mainEdgeIn |= edgesInLeftDir.Remove(_newGraph.MainEdge);
            mainEdgeIn |= edgesInRightDir.Remove(_newGraph.MainEdge);
            result.AddRange(SortEdgesInDirectionFromMainNode(edgesInLeftDir, _newGraph.LeftMainNode));
            result.AddRange(SortEdgesInDirectionFromMainNode(edgesInRightDir, _newGraph.RightMainNode));

            // Putting the main edge at index 0 makes it the first edge aligned, before either
            // side.
            if (mainEdgeIn)
            {
                result.Insert(0, _newGraph.MainEdge);
            }

            return result;
        }

        /// <summary>
        /// Breadth-first walk from the main node that emits edges in the order their endpoints are
        /// reached, so edges near the main node come first.
        /// </summary>
        private List<CuGraphEdge<CuLayoutGraphNode>> SortEdgesInDirectionFromMainNode(
            HashSet<CuGraphEdge<CuLayoutGraphNode>> edges, CuLayoutGraphNode mainNode)
        {
            List<CuGraphEdge<CuLayoutGraphNode>> result = new List<CuGraphEdge<CuLayoutGraphNode>>(edges.Count);
            HashSet<CuGraphEdge<CuLayoutGraphNode>> copyEdges = new HashSet<CuGraphEdge<CuLayoutGraphNode>>(edges);
            HashSet<CuLayoutGraphNode> visitedNodes = new HashSet<CuLayoutGraphNode>();
            Queue<CuLayoutGraphNode> nodesToCheck = new Queue<CuLayoutGraphNode>();

            nodesToCheck.Enqueue(mainNode);
            visitedNodes.Add(mainNode);
            // Loops until every edge in the set has been emitted. Nodes are queued through edge
            // endpoints and through successors.
            while (copyEdges.Count > 0)
            {
                // Guards the case where the queue runs dry while edges remain, meaning some edges
                // cannot be reached from this main node. The original unsorted order is then
                // returned instead of calling Dequeue on an empty queue.
                if (RedPillMod.Assert(nodesToCheck.Count > 0, 
                    "jane.doe",
                    "Traverse through one side of graph and we didn't find all new edges. It shouldn't be."))
                {
                    return edges.ToList();
                }
                
                CuLayoutGraphNode node = nodesToCheck.Dequeue();
                // Matches against the full edge set, not the shrinking copy, so the Contains check
                // below stops an edge from being emitted twice.
                List<CuGraphEdge<CuLayoutGraphNode>> nodeEdges = GetEdgesOfNode(node, edges);
                nodeEdges.ForEach(edge =>
                {
                    // Linear Contains on a list; this step is quadratic in the number of edges on
                    // a side.
                    if (!result.Contains(edge))
                        result.Add(edge);
                });
                nodeEdges.ForEach(edge => copyEdges.Remove(edge));
                // Both endpoints are queued so that the walk can cross edges in either direction,
                // not only along successors.
                nodeEdges.ForEach(edge =>
                {
                    TryToCheckNode(edge.From);
                    TryToCheckNode(edge.To);
                    
                    void TryToCheckNode(CuLayoutGraphNode n)
                    {
                        if (!visitedNodes.Contains(n))
                        {
                            nodesToCheck.Enqueue(n);
                            visitedNodes.Add(n);
                        }
                    }
                });
                // Successors are queued too, so the walk can pass through nodes that have no new
                // edge themselves.
                node.Successors.ForEach(successor =>
                {
                    if (!visitedNodes.Contains(successor))
                    {
                        nodesToCheck.Enqueue(successor);
                        visitedNodes.Add(successor);
                    }
                });
            }

            return result;
        }

        /// <summary>
        /// Returns the edges of the set that touch the node. Matching is by node ID, so node
        /// objects from different graphs still match.
        /// </summary>
        private List<CuGraphEdge<CuLayoutGraphNode>> GetEdgesOfNode(CuLayoutGraphNode node, HashSet<CuGraphEdge<CuLayoutGraphNode>> edges)
        {
            List<CuGraphEdge<CuLayoutGraphNode>> result = new List<CuGraphEdge<CuLayoutGraphNode>>();
            foreach (CuGraphEdge<CuLayoutGraphNode> edge in edges)
            {
                // Linear scan over every edge for each node the walk visits.
                if (edge.From.ID.Equals(node.ID) || edge.To.ID.Equals(node.ID))
                {
                    result.Add(edge);
                }
            }

            return result;
        }

        /// <summary>
        /// Anchors for every symbol and table of one node are computed once, then each one is
        /// placed at its old offset.
        /// </summary>
        private void PositionTableOrSymbol(CuLayoutGraphNode node, OccCConnectableObject nodeOccAsConnectableObject, OccCSpecialComponentBase nodeOccAsSpecialComponent, IOccCWithSymbolsAndTables<OccBaseNailboard, OccBaseNailboard> occAsWithSymbolsAndTables)
        {
            bool isConnector = nodeOccAsConnectableObject != null;
            
            if (occAsWithSymbolsAndTables != null)
            {
                // A connector is anchored on its symbol's bounding box. A special component is
                // anchored on the node's stored position in the new graph.
                Box connectorBox = isConnector ? nodeOccAsConnectableObject.Symbol.BoundingBox : Box.Zero;
                Point2 specCompPosition = !isConnector ? _newPositions.GetStoredPosition(node) : Point2.Zero;
                // A special component must be passed when the node is not a connector, because its
                // side is read here.
                DirectionEnum currDir = isConnector ? nodeOccAsConnectableObject.GetOccWithSide().ExtendsTo : nodeOccAsSpecialComponent.GetOccWithSide().ExtendsTo;
                // Symbols and tables are handled the same way. Union removes an item that appears
                // in both lists.
                foreach (OccBaseNailboard symbolOrTable in occAsWithSymbolsAndTables.Symbols.Union(occAsWithSymbolsAndTables.Tables))
                {
                    MoveTableOrSymbolToPosition(node, isConnector, connectorBox, specCompPosition, currDir,
                        symbolOrTable);
                }
            }
        }
        
        /// <summary>
        /// An end node of a leading part stands for that leading part in the new graph. Any other
        /// node, or an end node whose leading part has no node, is returned unchanged.
        /// </summary>
        private CuLayoutGraphNode ReplaceLeadingPartEndNode(CuLayoutGraphNode leadingPartEndNode)
        {
            // An end node with no leading part set is treated like an ordinary node.
            bool isLeadingPartEndNode = leadingPartEndNode.Occurrence is OccCLeadingPartEndNode lpenOcc && lpenOcc.LeadingPart != null;
            if (isLeadingPartEndNode)
            {
                var lpen = leadingPartEndNode.Occurrence as OccCLeadingPartEndNode;
                return _newGraph.GetNodeByID(lpen.LeadingPart.ID) ?? leadingPartEndNode;
            }

            return leadingPartEndNode;
        }
        
        /// <summary>
        /// Finds the old pred-to-succ offset in three tiers: stored vector by ID, stored vector by
        /// names, then the difference of absolute old positions. Invalid means no usable offset.
        /// </summary>
        private Vector2 ObtainOldRelativePosition(CuLayoutGraphNode nodePredecessor, CuLayoutGraphNode nodeSuccessor, 
            HashSet<string> replacedNodes)
        {
            // The ID match is the most exact and needs no bookkeeping.
            Vector2 predToSuccMoveVector = _oldPositions.GetVectorFromTo(nodePredecessor.ID, nodeSuccessor.ID);
            if (!predToSuccMoveVector.IsValid())
            {
                // On a name match, any endpoint whose ID is absent from the old positions is
                // recorded as replaced, so its final position is later read by name.
                predToSuccMoveVector = _oldPositions.GetRelativePositionByName(nodePredecessor, nodeSuccessor);
                if(predToSuccMoveVector.IsValid())
                {
                    if(!_oldPositions.ContainsPositionID(nodePredecessor.ID))
                    {
                        replacedNodes.Add(nodePredecessor.ID);
                    }
                    if(!_oldPositions.ContainsPositionID(nodeSuccessor.ID))
                    {
                        replacedNodes.Add(nodeSuccessor.ID);
                    }
                }
            }
                        
            // Last resort: absolute old positions of both nodes. Either one missing ends the
            // lookup with Invalid.
            if (!predToSuccMoveVector.IsValid())
            {
                Point2 predecessorPosition = _oldPositions.GetStoredPosition(nodePredecessor),
                    successorPosition = _oldPositions.GetStoredPosition(nodeSuccessor);
                if (predecessorPosition.IsInvalid() || successorPosition.IsInvalid())
                    return Vector2.Invalid;
                predToSuccMoveVector = new Vector2(predecessorPosition, successorPosition);
                // A zero vector between two nodes with the same name, at least one resolved by
                // name, says nothing about their real spacing and is discarded. This prevents
                // collapsing two distinct nodes onto one point.
                if (predToSuccMoveVector.IsZero() && nodePredecessor.Name == nodeSuccessor.Name)
                {
                    if (_oldPositions.GetPositionSource(nodePredecessor) == LayoutGraphPositionSource.Name || _oldPositions.GetPositionSource(nodeSuccessor) == LayoutGraphPositionSource.Name)
                        predToSuccMoveVector = Vector2.Invalid;
                }
            }

            return predToSuccMoveVector;
        }
        
        /// <summary>
        /// Mirrors the offset horizontally for nodes on the side whose geometry is reflected: left
        /// nodes pointing outward and right nodes pointing inward. Unknown direction (null) leaves
        /// the offset as it is.
        /// </summary>
        private Vector2 TransformRelativePosition(CuLayoutGraphNode node, Vector2 relativePosition)
        {
            if (relativePosition.IsValid())
            {
                bool? isOnOutwardDirection = _newGraph.IsOnOutwardDirection(node.ID, _cableDrawing);
                // Unlike IsOnOutwardsDirection, a null result here means no mirroring instead of
                // counting as outward.
                if (node.Position.Side == DirectionEnum.Left && isOnOutwardDirection.HasValue && isOnOutwardDirection.Value)
                {
                    relativePosition = relativePosition.MirrorHorizontally();
                }
                else if (node.Position.Side == DirectionEnum.Right && isOnOutwardDirection.HasValue && !isOnOutwardDirection.Value)
                {
                    relativePosition = relativePosition.MirrorHorizontally();
                }
            }

            return relativePosition;
        }
        
        /// <summary>
        /// Maps an end-node graph node to the node of its leading part within the same graph.
        /// Otherwise, or when that node is missing, the input is returned.
        /// </summary>
        private CuLayoutGraphNode GetLeadingPartGraphNodeForLeadingPartEndNode(CuLayoutGraphNode graphNodeOfLPEndNode)
        {
            var lpen = graphNodeOfLPEndNode.Occurrence as OccCLeadingPartEndNode;
            if (lpen != null && lpen.LeadingPart != null)
            {
                var lp = lpen.LeadingPart;
                // Uses the node's own graph, so this works for old-graph and new-graph nodes
                // alike.
                return graphNodeOfLPEndNode.Graph?.GetNodeByID(lp.ID) ?? graphNodeOfLPEndNode;
            }

            return graphNodeOfLPEndNode;
        }
        
        /// <summary>
        /// Re-attaches each old successor of one main node to its counterpart in the new graph at
        /// the old offset, and returns the new-graph edges used for it.
        /// </summary>
        private HashSet<CuLayoutGraphEdge> LayoutBehindMainEdgeNode(CuLayoutGraphNode mainEdgeNode, CableDrawingOldLayoutWorkerDebugger debugger, HashSet<string> replacedNodes)
        {
            HashSet<CuLayoutGraphEdge> newEdges = new HashSet<CuLayoutGraphEdge>();
            // End nodes are excluded here. They are reached through their leading parts, which
            // carry the moves.
            IEnumerable<CuLayoutGraphNode> allSuccs = _oldGraph.AllSuccessorsWithoutLPEndNodes(mainEdgeNode);
            foreach (CuLayoutGraphNode oldNode in allSuccs)
            {
                // Matched by ID, then by name with equal predecessors, then by equal neighbours.
                // Old nodes with no counterpart are skipped.
                CuLayoutGraphNode newNode = GetNodeFromGraph(_oldGraph, oldNode, _newGraph);
                if(newNode == null)
                    continue;

                // The ID that the old offset is read from: the old node itself, or its leading
                // part if it is an end node.
                CuLayoutGraphNode succLPN = oldNode;
                if (succLPN.OccType == OCC_TYPE.cLEADINTPARTENDNODE)
                    succLPN = GetLeadingPartGraphNodeForLeadingPartEndNode(succLPN);
                
                // On the new side, moves are applied to the leading part, never to its end node.
                if(newNode.OccType.IsCLeadingPartOrLeadingPartEndNode())
                    newNode = GetLeadingPartGraphNodeForLeadingPartEndNode(newNode);
                
                
                // Every path through this loop ends in break, so only the first predecessor of
                // each old node is considered.
                foreach (CuLayoutGraphNode pred in oldNode.Predecessors)
                {
                    var (oldPredecessor, newPredecessor) = GetPredecessors(newNode, pred);

                    // Without both nodes of the pair no offset can be computed, and this node
                    // keeps its current place.
                    if (oldPredecessor == null || newPredecessor == null)
                        break;
                    
                    if (oldPredecessor.OccType == OCC_TYPE.cLEADINTPARTENDNODE)
                        oldPredecessor = GetLeadingPartGraphNodeForLeadingPartEndNode(oldPredecessor);
                    
                    // Edge between the predecessor and the new node in the new graph, if there is
                    // exactly one, is collected for the return value.
                    CuLayoutGraphEdge addedEdge = _newGraph.GetAllEdgesBetween(oldPredecessor, newNode).SingleOrDefaultSafe();
                    if (addedEdge != null)
                    {
                        newEdges.Add(addedEdge);
                    }

                    // Old offset from succLPN's ID to the predecessor's ID, mirrored for the new
                    // node's side and direction. Invalid stops handling of this node.
                    Vector2 newPred2NewVector = CalculateNewPred2NewVector(succLPN, newPredecessor, newNode);
                    if (!newPred2NewVector.IsValid())
                        break;

                    // Current vector from the predecessor to the new node in the new positions.
                    // The predecessor must also have a stored position there.
                    Vector2 predToSuccMoveVector = new Vector2(_newPositions.GetStoredPosition(oldPredecessor),
                        _newPositions.GetStoredPosition(newNode));
                    if (!predToSuccMoveVector.IsValid())
                        break;
                    // Same composition as in the edge loop: undo the current vector, then apply
                    // the old one, giving the shift for the new node.
                    predToSuccMoveVector = predToSuccMoveVector.ToOpposite() + newPred2NewVector;

                    _newPositions.MoveStoredPositionBy(newNode, predToSuccMoveVector);
                    // The new node's whole subtree follows so that it keeps its shape. End nodes
                    // are moved through their leading part.
                    foreach (CuLayoutGraphNode succ in _newGraph.AllSuccessors(newNode).WhereNot(succ => succ.Occurrence is OccCLeadingPartEndNode))
                    {
                        _newPositions.MoveStoredPositionBy(succ, predToSuccMoveVector);
                    }

                    // Just one snapshot per node, taken only in debug mode.
                    if (!RedPillMod.IsActive || !_cableDrawing.DbgOldLayoutApplication)
                        break;
                    debugger.CreateSnapshot(_newGraph, _newPositions, replacedNodes);
                    break;
                }
            }

            return newEdges;
        }

        /// <summary>
        /// Returns the predecessor pair used for the offset: a node to measure from in the new
        /// positions and the node whose ID the old offset is read against.
        /// </summary>
        private (CuLayoutGraphNode oldPredecessor, CuLayoutGraphNode newPredecessor) GetPredecessors(CuLayoutGraphNode newNode, CuLayoutGraphNode oldPredecessor)
        {
            // A leading part whose old predecessor is an end node is measured from that end node's
            // first predecessor with a name-keyed old offset to the leading part.
            if (newNode.OccType == OCC_TYPE.cLEADINGPART && oldPredecessor.OccType == OCC_TYPE.cLEADINTPARTENDNODE && oldPredecessor.Predecessors.Any())
            {
                CuLayoutGraphNode properPred = oldPredecessor.Predecessors.FirstOrDefault(pred =>
                    _oldPositions.GetRelativePositionByName(newNode.Name, pred.Name).IsValid());
                
                if (properPred != null)
                    return (_oldGraph.GetNodeByID(properPred.ID), properPred);
            }

            // In every other case an end-node predecessor is replaced by its leading part, and the
            // pair is that node and its new-graph node by ID, which may be null.
            if (oldPredecessor.OccType == OCC_TYPE.cLEADINTPARTENDNODE)
            {
                oldPredecessor = GetLeadingPartGraphNodeForLeadingPartEndNode(oldPredecessor);
            }

            return (oldPredecessor, _newGraph.GetNodeByID(oldPredecessor.ID));
        }

        /// <summary>
        /// Places connectors and special components that are new in this layout between their
        /// nearest connector neighbours on the same branch point.
        /// </summary>
        private void FineTuneNewConnectors(HashSet<string> replacedNodes)
        {
            // Filter uses the drawing's occurrence by ID, so node types come from the drawing, not
            // from the graph.
            List<CuLayoutGraphNode> connOrSpecCompNodesInNewGraph = _newGraph.GetNodes().Where(node =>
            {
                BaseOccurrence occurrenceByID = _cableDrawing.GetOccurrenceByID(node.ID);
                return occurrenceByID is OccCConnectableObject || occurrenceByID is OccCSpecialComponentBase;
            }).ToList();
            
            CuLayoutGraphNode mainLeftNode = _newGraph.LeftMainNode,
                mainRightNode = _newGraph.RightMainNode;
            
            string mainLeftNodeID = mainLeftNode.ID;
            string mainRightNodeID = mainRightNode.ID;

            CuLayoutGraphNodeIDComparer nodeIDComparer = new CuLayoutGraphNodeIDComparer();
            
            for (int i = 0, cnt = connOrSpecCompNodesInNewGraph.Count; i < cnt; i++)
            {
                CuLayoutGraphNode swithcNode;
                CuLayoutGraphNode currNode = connOrSpecCompNodesInNewGraph[i];

                // Skips nodes that existed in the old graph, nodes already placed by name, and
                // nodes without exactly one predecessor; those already carry an old or inherited
                // position.
                if (_oldGraph.GetNodeByID(currNode.ID) != null ||
                    replacedNodes.Contains(currNode.ID) ||
                    currNode.PredecessorsCount != 1)
                {
                    continue;
                }

                swithcNode = currNode.Predecessors.FirstOrDefault();
                if (swithcNode == null)
                    continue;
                // Climbs through pass-through nodes (two edges, one predecessor) until reaching a
                // main node or a node where the chain branches or merges.
                while (swithcNode != null && (swithcNode.ID != mainLeftNodeID && swithcNode.ID != mainRightNodeID))
                {
                    if (swithcNode.Edges.Count() != 2 || swithcNode.PredecessorsCount != 1)
                        break;
                    swithcNode = swithcNode.Predecessors.FirstOrDefault();
                }

                // Only a branching node has siblings to fit between. A plain two-edge stop, such
                // as a main node, leaves the new node as it is.
                if (swithcNode.Edges.Count() != 2)
                {
                    // Siblings are the branch node's neighbours that are not its predecessors,
                    // leaving out the new node itself.
                    CuLayoutGraphNodesList nodesIn = swithcNode.Edges
                        .Where(edge => !swithcNode.Predecessors.Contains(edge.GetOposite(swithcNode), nodeIDComparer))
                        .Select(edge => edge.GetOposite(swithcNode))
                        .Except(new[] { currNode }, nodeIDComparer).ToNodesList();
                    float position = currNode.GetPosition(_cableDrawing).y;

                    if (!position.IsNaN() && !position.IsInfinity())
                    {
                        // Nearest sibling is picked on each side of the new node's y: majorNode
                        // from those above and minorNode from those below, using the order given
                        // by the vertical comparer.
                        CuLayoutGraphNode majorNode = nodesIn
                            .Where((CuLayoutGraphNode outNode) => outNode.GetPosition(_cableDrawing).y > position)
                            .OrderBy(new CuLayoutGraphNodeVerticalComparer(_cableDrawing)).FirstOrDefault();
                        CuLayoutGraphNode minorNode = nodesIn
                            .Where((CuLayoutGraphNode outNode) => outNode.GetPosition(_cableDrawing).y < position)
                            .OrderBy(new CuLayoutGraphNodeVerticalComparer(_cableDrawing)).LastOrDefault();

                        if (majorNode != null && minorNode != null)
                        {
                            Box currNodeBox = currNode.BoundingBox;

                            // Each sibling is followed down its successors until reaching a
                            // connector, so the fit is made between actual connector boxes and not
                            // intermediate nodes.
                            while (!(majorNode.GetOccurrence(_cableDrawing) is OccCConnectableObject) && majorNode.SuccessorsCount > 0)
                            {
                                CuLayoutGraphNodesList successorsMajor = majorNode.Successors.ToNodesList();
                                successorsMajor.Sort(new CuLayoutGraphNodeVerticalComparer(_cableDrawing));
                                majorNode = successorsMajor.FirstOrDefault();
                            }

                            while (!(minorNode.GetOccurrence(_cableDrawing) is OccCConnectableObject) && minorNode.SuccessorsCount > 0)
                            {
                                CuLayoutGraphNodesList successorsMinor = minorNode.Successors.ToNodesList();
                                successorsMinor.Sort(new CuLayoutGraphNodeVerticalComparer(_cableDrawing));
                                minorNode = successorsMinor.LastOrDefault();
                            }

                            // The names are used as they stand: minBoundingBox is the upper
                            // neighbour's box and maxBoundingBox the lower one's.
                            Box minBoundingBox = majorNode.BoundingBox;
                            Box maxBoundingBox = minorNode.BoundingBox;
                            // The new y is halfway across the gap. Example: lower top 10, upper
                            // bottom 30, dy 20, new y 20.
                            float dy = System.Math.Abs(minBoundingBox.min.y - maxBoundingBox.max.y);
                            float newYPosition = maxBoundingBox.max.y + (0.5f * dy);
                            float xAdjustVal = 0f;
                            DirectionEnum xAdjustDir = DirectionEnum.Unset;

                            BaseOccurrence currOcc = _cableDrawing.GetOccurrenceByID(currNode.ID);
                            if (currOcc is OccCConnectableObject)
                                currOcc = ((OccCConnectableObject)currOcc).Symbol;

                            if (currOcc is IOccWithSide currOccWithSide)
                                xAdjustDir = currOccWithSide.ExtendsTo;

                            // If a neighbour's box overlaps the new node vertically, the node is
                            // pushed sideways, toward ExtendsTo, by the horizontal distance plus a
                            // small 0.005 margin. The second check overrides the first when both
                            // overlap.
                            if (minBoundingBox.min.y < currNodeBox.max.y)
                                xAdjustVal = xAdjustDir == DirectionEnum.Left ? System.Math.Abs(minBoundingBox.min.x - currNodeBox.max.x) + 0.005f : 
                                    xAdjustDir == DirectionEnum.Right ? System.Math.Abs(minBoundingBox.max.x - currNodeBox.min.x) + 0.005f : 0f;
                            if (maxBoundingBox.max.y > currNodeBox.min.y)
                                xAdjustVal = xAdjustDir == DirectionEnum.Left ? System.Math.Abs(maxBoundingBox.min.x - currNodeBox.max.x) + 0.005f : 
                                    xAdjustDir == DirectionEnum.Right ? System.Math.Abs(maxBoundingBox.max.x - currNodeBox.min.x) + 0.005f : 0f;
                            
                            Point2 currNodePos = currNode.GetPosition(_cableDrawing);
                            if (currNodePos.IsValid())
                            {
                                Point2 newPosition = new Point2(currNodePos.x, newYPosition);
                                // No sideways shift is applied when the side is Unset or the boxes
                                // do not overlap.
                                if (!xAdjustVal.IsCloseToZero())
                                {
                                    newPosition.x = xAdjustDir == DirectionEnum.Left
                                        ? newPosition.x - xAdjustVal
                                        : newPosition.x + xAdjustVal;
                                }
                                
                                currNode.SetPosition(_cableDrawing, newPosition, LeadingPartEndNodeMovementMode.DoNotMove);
                            }
                            
                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Anchor on the connector box: the middle of its left edge when it extends left, otherwise
        /// the middle of its right edge.
        /// </summary>
        private void SetRelativePosition(Vector2 oldRelativePosition, Box baseBox, OccBaseNailboard occ, DirectionEnum extendsTo)
        {
            // This point acts as the line the symbol or table is attached to.
            Point2 occpPointOnLine = extendsTo == DirectionEnum.Left
                ? new Point2(baseBox.min.x, baseBox.Center.y)
                : new Point2(baseBox.max.x, baseBox.Center.y);
            
            SetRelativePosition(oldRelativePosition, occpPointOnLine, occ, extendsTo);
        }
        
        /// <summary>
        /// Moves a nailboard entity so that its facing edge midpoint lands at basePosition plus the
        /// old offset.
        /// </summary>
        private void SetRelativePosition(Vector2 oldRelativePosition, Point2 basePosition, OccBaseNailboard occ, DirectionEnum extendsTo)
        {
            Box occBoundBox = ((IOccNCDBoundingBox)occ).BoundingBoxForCDLayout;
            
            if (extendsTo == DirectionEnum.Left)
            {
                // Offsets are stored for the right-hand orientation, so for left-extending items x
                // is flipped.
                oldRelativePosition = new Vector2(-1f * oldRelativePosition.X, oldRelativePosition.Y);
            }
                        
            // Target point for the entity's anchor.
            Point2 retyLine = basePosition + oldRelativePosition;
            // Anchor is the edge of the entity facing the base. Example: extends right, base
            // (100,50), offset (20,5), entity left-middle (0,10) gives move (120,45).
            Point2 occPointOnLine = extendsTo == DirectionEnum.Left
                ? new Point2(occBoundBox.max.x, occBoundBox.Center.y)
                : new Point2(occBoundBox.min.x, occBoundBox.Center.y);

            // Translation from the current anchor to the target, applied as a 3D transform.
            Vector2 moveTyOccVector = new Vector2(occPointOnLine, retyLine);
            
            occ.TransformBy(moveTyOccVector.ToVector3());
        }

        /// <summary>
        /// Finds the new-graph counterpart of an old node in three tiers: same ID, then same name
        /// with equal predecessors, then the first node whose predecessor and successor sets both
        /// equal the old node's. Null when none match.
        /// </summary>
        private CuLayoutGraphNode GetNodeFromGraph(CuLayoutGraph oldGraph, CuLayoutGraphNode oldNode, CuLayoutGraph newGraph)
        {
            // Direct ID lookup first.
            CuLayoutGraphNode newNodeInSameGraph = newGraph.GetNodeByID(oldNode.ID);
            if (newNodeInSameGraph != null)
            {
                return newNodeInSameGraph;
            }
            // Only the first node with that name is tried. Successors are not compared at this
            // tier.
            string nodeName = oldNode.Name;
            CuLayoutGraphNode newNode = newGraph.GetNodes().ToNodesHashSet()
                .FirstOrDefault(node => node.Name == nodeName);
            if (newNode != null && AreInSamePositionsOfGraph(oldNode, newNode, false))
            {
                return newNode;
            }

            // Structural fallback compares neighbours between graphs. Which nodes count as equal
            // is decided by the node hash set type.
            CuLayoutGraphNodesHashSet preds = oldNode.Predecessors.ToNodesHashSet();
            CuLayoutGraphNodesHashSet succs = oldNode.Successors.ToNodesHashSet();
            foreach (CuLayoutGraphNode n2 in newGraph.GetNodes())
            {
                CuLayoutGraphNodesHashSet otherPreds = n2.Predecessors.ToNodesHashSet();
                CuLayoutGraphNodesHashSet otherSuccs = n2.Successors.ToNodesHashSet();

                // Mutual subsets mean equal sets in both directions for both predecessors and
                // successors.
                if (preds.IsSubsetOf(otherPreds)
                    && otherPreds.IsSubsetOf(preds)
                    && otherSuccs.IsSubsetOf(succs)
                    && succs.IsSubsetOf(otherSuccs)
                    )
                {
                    return n2;
                }

            }

            return null;
        }
        
        /// <summary>
        /// True when both nodes have equal predecessor sets and, if requested, equal successor
        /// sets.
        /// </summary>
        private bool AreInSamePositionsOfGraph(CuLayoutGraphNode node1, CuLayoutGraphNode node2, bool testSuccessors)
        {
            CuLayoutGraphNodesHashSet pred1 = node1.Predecessors.ToNodesHashSet();
            CuLayoutGraphNodesHashSet pred2 = node2.Predecessors.ToNodesHashSet();
            // With testSuccessors false both sets are empty and so always equal, leaving only
            // predecessors to decide.
            CuLayoutGraphNodesHashSet succ1 = testSuccessors ? node1.Successors.ToNodesHashSet() : new CuLayoutGraphNodesHashSet() ;
            CuLayoutGraphNodesHashSet succ2 = testSuccessors ? node2.Successors.ToNodesHashSet() : new CuLayoutGraphNodesHashSet() ;
            // Two subset tests each way amount to set equality.
            if (pred1.IsSubsetOf(pred2) && pred2.IsSubsetOf(pred1) &&
                succ1.IsSubsetOf(succ2) && succ2.IsSubsetOf(succ1))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the stored old vector between two nodes by ID, or Invalid.
        /// </summary>
        private Vector2 GetOldVector(CuLayoutGraphNode oldPredecessor, CuLayoutGraphNode oldNode)
        {
            Vector2 oldVector = _oldPositions.GetVectorFromTo(oldPredecessor.ID, oldNode.ID);
            if (oldVector.IsValid())
            {
                var xx = IsOnOutwardsDirectionOldGraph(oldNode);
                var oldSide = oldNode.Position.Side;
            }

            return oldVector;
        }

        /// <summary>
        /// Shifts neighbouring branches level by level up the predecessor chain from fromNode,
        /// stopping at the level that reaches one of stopIDs.
        /// </summary>
        private void MovePredecessorsBy(CuLayoutGraphNode fromNode, IEnumerable<string> stopIDs,
            Vector2 moveBy)
        {
            CuLayoutGraphNodesHashSet startNodes = new CuLayoutGraphNodesHashSet
            {
                fromNode
            };
            CuLayoutGraphNodesHashSet preds =
                startNodes.SelectMany((CuLayoutGraphNode node) => node.Predecessors).ToNodesHashSet();
            CuLayoutGraphNodesHashSet movedNodes = new CuLayoutGraphNodesHashSet(startNodes);
            CuLayoutGraphNodesHashSet movedPreds = new CuLayoutGraphNodesHashSet();
            
            CuLayoutGraph graph = fromNode.Graph;
            // Up is chosen when moveBy points up or is level (Y at or above zero), Down otherwise.
            // Only nodes on that side of each predecessor are shifted.
            VerticalDirectionEnum dirDown = moveBy.Y >= 0f ? VerticalDirectionEnum.Up : VerticalDirectionEnum.Down;

            // Continues while no predecessor in the current level has a stop ID.
            while (preds.All(pred => !stopIDs.Contains(pred.ID)))
            {
                CuLayoutGraphNodesList updatedPreds = preds.ToNodesList();
                preds.Clear();
                foreach (CuLayoutGraphNode pred in updatedPreds)
                {
                    foreach (CuLayoutGraphEdge currEdge in pred.Edges)
                    {
                        // Candidates are neighbours across each edge of the predecessor, excluding
                        // its own predecessors, the current level and the start node.
                        CuLayoutGraphNode nodeToMove = currEdge.GetOposite(pred);
                        if (pred.Predecessors.Contains(nodeToMove))
                            continue;

                        if (updatedPreds.Contains(nodeToMove))
                            continue;

                        if (movedNodes.Contains(nodeToMove))
                            continue;

                        // Nodes on the side opposite to the move are left alone, so a move up
                        // shifts only branches at or above the predecessor.
                        if (dirDown == VerticalDirectionEnum.Up &&
                            _newPositions.GetStoredPosition(nodeToMove).y < _newPositions.GetStoredPosition(pred).y)
                            continue;

                        if (dirDown == VerticalDirectionEnum.Down &&
                            _newPositions.GetStoredPosition(nodeToMove).y > _newPositions.GetStoredPosition(pred).y)
                            continue;

                        // Each node returned by AllSuccessors for the candidate is moved once,
                        // tracked in movedPreds, even when it can be reached through several
                        // edges.
                        IEnumerable<CuLayoutGraphNode> allSuccs = graph.AllSuccessors(nodeToMove);
                        foreach (CuLayoutGraphNode moveNode in allSuccs)
                            if (!movedPreds.Contains(moveNode))
                            {
                                _newPositions.MoveStoredPositionBy(moveNode, moveBy);
                                movedPreds.AddSafe(moveNode);
                            }
                    }
                }

                // Next level is the predecessors of every node in this level.
                preds = updatedPreds.SelectMany((CuLayoutGraphNode pred) => pred.Predecessors).ToNodesHashSet();
            }
        }
        
        /// <summary>
        /// Reads the old vector between two IDs and flips its x when the new node is on the left
        /// pointing outward or on the right pointing inward, for example (5,2) becomes (-5,2).
        /// </summary>
        private Vector2 CalculateOldVectorToNewVector(string node1ID, string node2ID, DirectionEnum newSide, bool isNewOnOutwards)
        {
            Vector2 oldRelativePosition = _oldPositions.GetVectorFromTo(node1ID, node2ID);
            if (oldRelativePosition.IsValid())
            {
                if ((newSide == DirectionEnum.Left && isNewOnOutwards) ||
                    (newSide == DirectionEnum.Right && !isNewOnOutwards))
                {
                    oldRelativePosition = new Vector2(-1f * oldRelativePosition.X, oldRelativePosition.Y);
                }
            }

            return oldRelativePosition;
        }
        
        /// <summary>
        /// Offset from the first argument's ID to the second's, adjusted for the new node's side
        /// and outward direction.
        /// </summary>
        private Vector2 CalculateNewPred2NewVector(CuLayoutGraphNode oldNode, CuLayoutGraphNode oldPredecessor,
            CuLayoutGraphNode newNode)
        {
            bool isNewOnOutwards = IsOnOutwardsDirectionNewGraph(newNode);
            DirectionEnum newSide = newNode.Position.Side;
            return CalculateOldVectorToNewVector(oldNode.ID, oldPredecessor.ID, newSide, isNewOnOutwards);
        }

        /// <summary>
        /// Outward test for one graph. An unknown result (null) counts as outward.
        /// </summary>
        private bool IsOnOutwardsDirection(CuLayoutGraph layoutGraph, CuLayoutGraphNode node)
        {
            bool? isOnOutwardDirection = layoutGraph.IsOnOutwardDirection(node.ID, _cableDrawing);
            return !isOnOutwardDirection.HasValue || isOnOutwardDirection.Value;
        }

        /// <summary>
        /// Outward test against the new graph.
        /// </summary>
        private bool IsOnOutwardsDirectionNewGraph(CuLayoutGraphNode node)
        {
            return IsOnOutwardsDirection(_newGraph, node);
        }

        /// <summary>
        /// Outward test against the old graph.
        /// </summary>
        private bool IsOnOutwardsDirectionOldGraph(CuLayoutGraphNode node)
        {
            return IsOnOutwardsDirection(_oldGraph, node);
        }
    }
}
