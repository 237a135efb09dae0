/*
 * Lays out cable-unit graphs inside a cable drawing. For each graph, the two main nodes are pinned
 * at fixed positions, and DeploySurroundingNodes then walks outward from each side one column per
 * step. Siblings at each step are stacked up and down by the height of their own children.
 * PostLayoutGraph then places leftover nodes between two placed neighbours. A set of visited node
 * IDs is threaded through these calls, and every position is read from and written to the
 * _organizer drawing. The class also stacks sub cable units vertically and records or replays each
 * node's offset from its neighbour as NodeRelativePosition entries.
 */
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
   /// <summary>
   /// Every occurrence lookup and every SetPosition or GetPosition call in the instance methods
   /// goes through _organizer, even when a method also receives a separate drawing argument.
   /// </summary>
   public class CableDrawingLayouter : CableDrawingToolBase
   {
      /// <summary>
      /// The left main node sits one HorizontalStep (0.05) left of the right main node at the
      /// origin, so a freshly laid-out main edge spans exactly one column.
      /// </summary>
      public static readonly Point2 DefaultLeftMainNodePosition = new Point2(-0.05f, 0.0f);
      public static readonly Point2 DefaultRightMainNodePosition = new Point2(0.0f, 0.0f);

      /// <summary>
      /// Passed to node Height when measuring stacked children, so each node reserves 1.2 times its
      /// own height.
      /// </summary>
      private const float MarginRatio = (float)1.2;                  // node margin
      /// <summary>
      /// Used as the gap between stacked sub cable units and as the starting value of
      /// GetVerticalHeight, so even a node with no children reserves 0.01 of vertical space.
      /// </summary>
      private const float SubcableUnitVerticalMargin = 0.01f;
      /// <summary>
      /// Each deployed column is placed this far from its parent along the layout direction;
      /// PostLayoutGraph also uses it to compute in-between positions and push-away shifts.
      /// </summary>
      public const float HorizontalStep = 0.05f;    // distance between columns

      protected readonly FlexCableDrawing _organizer; // all cable units in a cable drawing

      public CableDrawingLayouter(FlexCableDrawing organizer)
      {
         _organizer = organizer;
      }

      /// <summary>
      /// Each graph is laid out independently. AssignMainEdge must run first, because LayoutGraph
      /// only deploys nodes when both LeftMainNode and RightMainNode are set. The set returned by
      /// LayoutGraph is then extended by PostLayoutGraph.
      /// </summary>
      public void LayoutAllCableUnitsInDrawing(Dictionary<string, Dictionary<int, CuLayoutGraph>> subgraphs)
      {
         // Flattens the per-key dictionaries so every graph in every group is processed, in
         // dictionary enumeration order.
         foreach(CuLayoutGraph cuLayoutGraph in subgraphs.Values.SelectMany(dict => dict.Values.ToList()))
         {
            cuLayoutGraph.AssignMainEdge(_organizer);
            cuLayoutGraph.ComputeSideForNodes();
            // The returned set holds the IDs of nodes that already have a position;
            // PostLayoutGraph skips these and uses them as anchors.
            ISet<string> set = LayoutGraph(cuLayoutGraph, true, cuLayoutGraph.CableDrawing);
            PostLayoutGraph(cuLayoutGraph, cuLayoutGraph.CableDrawing, set);

         }
      }

      /// <summary>
      /// Places each node the deployment did not reach between two already placed neighbours, then
      /// marks it visited so later nodes in the same loop can anchor on it. A node with fewer than
      /// two visited neighbours keeps its current position and stays unvisited.
      /// </summary>
      protected void PostLayoutGraph(CuLayoutGraph value, FlexCableDrawing cDrawing, ISet<string> visitedNode)
      {
         // This function is added to put a branced LeadingPartEnd node between two node in the same level
         foreach (CuLayoutGraphNode node in value.GetNodes())
         {
            if (visitedNode.Contains(node.ID))
               continue;
            // Item2 is the distance reported by GetSurroundingVisitedNodes; ascending order puts
            // the nearest visited nodes first.
            IEnumerable<Tuple<CuLayoutGraphNode, int>> result = value.GetSurroundingVisitedNodes(node, visitedNode, 0, node).OrderBy(n => n.Item2).ToList();
            // With more than two candidates, the list is cut down to exactly two parents.
            // Connectable objects are preferred, and a single one is paired with the first
            // non-connectable candidate. When two or more are connectable, the first two of them
            // are kept.
            if (result.Count() > 2)
            {
               // Candidates whose occurrence is a connectable object.
               var paths = result.Where(n => this._organizer.GetOccurrenceByID(n.Item1.ID) is OccCConnectableObject).ToList();
               if (!paths.Any())
               {
                  result = result.Take(2);
               }
               else if (paths.Count == 1)
               {
                  var leadingParts = result.Where(n => !(this._organizer.GetOccurrenceByID(n.Item1.ID) is OccCConnectableObject));
                  // Here result held more than two entries with only one connectable, so at least
                  // two non-connectable candidates exist and Take(1) yields one of them.
                  result = paths.Concat(leadingParts.Take(1));
               }
               else
               {
                  result = paths.Take(2);
               }
            }
            if (result.Count() == 2)
            {
               CuLayoutGraphNode parent1;
               CuLayoutGraphNode parent2;

               // After the reduction above the pair may not be in ascending distance order, so the
               // nearer one is chosen explicitly as parent1; on equal distances the second element
               // becomes parent1.
               if (result.ElementAt(0).Item2 < result.ElementAt(1).Item2)
               {
                  parent1 = result.ElementAt(0).Item1;// priority
                  parent2 = result.ElementAt(1).Item1;
               }
               else
               {
                  parent1 = result.ElementAt(1).Item1;
                  parent2 = result.ElementAt(0).Item1;
               }

               Point2 p1 = parent1.GetPosition(this._organizer);
               Point2 p2 = parent2.GetPosition(this._organizer);
               
               // The sign of xShift decides whether the new node goes right (parent2 further
               // right) or left of parent1.
               var xShift = p2.x - p1.x;
               // The new node starts at parent1's position; its X is shifted next, and its Y may
               // be replaced below.
               Point3 newPosition = (Point3)p1;
               // Distance of the first element in result minus one, so a distance of 1 puts the
               // node half a column from parent1.
               var expression = (result.ElementAt(0).Item2 - 1);
               var direction = 1;
               if (xShift < 0)
               {
                  direction = -1;
               }
               // Example: p1.x = 0, direction 1, distance 1 gives X = 0 + (0 * 0.05 + 0.025) =
               // 0.025; distance 2 gives 0.075.
               newPosition.X = newPosition.X + (expression * HorizontalStep + CableDrawingLayouter.HorizontalStep / 2) * direction;
               // xShift < 0 : left object, child nodes are right (up and down)
               // xShift > 0 : right object, child nodes are left (up and down)
               if ((direction == 1 && newPosition.X >= p2.x) || (direction == -1 && newPosition.X <= p2.x))
               {
                  // If the new X reaches or passes parent2, parent2 is pushed one more column
                  // beyond it. Example: newX = 0.025 and p2.x = 0.02 give a shift of 0.025 - 0.02
                  // + 0.05 = 0.055, moving parent2 to 0.075.
                  float shiftValue = newPosition.X - p2.x + direction * CableDrawingLayouter.HorizontalStep;
                  value.MoveNodes(parent2, shiftValue, this._organizer);
               }

               // When the node is a point on a wire leaving parent1's connector, it takes the Y of
               // that connector pin so the wire runs straight.
               var currentNodeOcc = this._organizer.GetOccurrenceByID(node.ID);
               if (currentNodeOcc is OccCPoint currentPoint)
               {
                  var firstNode = this._organizer.GetOccurrenceByID(parent1.ID);
                  if (firstNode is OccCConnectableObject obj)
                  {
                     var pins = obj.GetConnectedPins(true).ToList();
                     foreach (var pin in pins)
                     {
                        // The break only leaves the path loop; the pin loop continues, so when
                        // several pins reach this point the last matching pin sets Y.
                        var paths = pin.ConnectedControlPaths;
                        foreach (var path in paths)
                        {
                           var points = path.GetPathControlPoints();
                           if (points.Contains(currentPoint))
                           {
                              newPosition.Y = pin.Translation.Y;
                              break;
                           }
                        }
                     }
                  }
               }

               // Collects the neighbours of both parents to find anything already placed in the
               // same column as the new node.
               var surroundingPoints = value.GetSurroundingNodes(parent1);
               surroundingPoints.AddRange(value.GetSurroundingNodes(parent2));
               float maxHeight = float.MinValue;
               foreach (var n in surroundingPoints)
               {
                  if (visitedNode.Contains(n.ID))
                  {
                     var visitedNodePoint = (Point3)n.GetPosition(this._organizer);
                     // Only visited neighbours whose X equals the new X within 1e-6 count as
                     // occupying the column.
                     if (Math.Abs(newPosition.X - visitedNodePoint.X) < 1e-6)
                     {
                        // Top edge of that occupant: its Y plus its height with the 1.2 margin
                        // ratio.
                        var nodeHeight = visitedNodePoint.Y + n.Height(MarginRatio, this._organizer);
                        if (nodeHeight > maxHeight)
                        {
                           maxHeight = nodeHeight;
                        }
                     }
                  }
               }

               // If an occupant's top is above the chosen Y, the node is lifted onto it; if no
               // occupant matched, maxHeight stays float.MinValue and Y is kept.
               if (maxHeight > newPosition.Y) 
               {
                  newPosition.Y = maxHeight;
               }
               // DoNotMove keeps an attached leading part where it is while this end node is
               // repositioned.
               node.SetPosition(this._organizer, newPosition, LeadingPartEndNodeMovementMode.DoNotMove);
               visitedNode.Add(node.ID);              

            }
         }
      }

		/// <summary>
		/// Arranges cable units stacking them vertically. It shoult not be changed since using 
		/// pcvPlan(s) imported from the old pcvCables. This function should be used only when running 
		/// for the first time a project makes use of cableDrawing (and not pcvPlan(s)), to get a 
		/// default layout for the project
		/// </summary>
		public void ArrangeAllSubCableUnitsInDrawing()
      {
         // Calls StackSubCableUnits with moveOnlyIntersecting false and alignHorizontaly true. The
         // first unit stays put, and each later one is lifted straight up above its predecessor
         // with its X unchanged.
         var dpSubCableUnits = CableDrawingUtilities.GetSubCableUnits(_organizer);
         StackSubCableUnits(dpSubCableUnits, false, true);
      }
      /// <summary>
      /// Each new unit gets its own layout graph and is laid out at the default main-edge
      /// positions, so all new units start around the origin. PostLayoutGraph is not run here, so
      /// nodes the deployment misses keep their previous positions. ArrangeNewlyAddedSubCableUnits
      /// then separates the units vertically.
      /// </summary>
      public void LayoutAndArrangeNewlyAddedSubCableUnits(OldAndNewSubCableUnits oldAndNewSubCableUnits)
      {
         // only compute, don't translate original content by CG system!!!
         foreach (SubCableUnit subCableUnit in oldAndNewSubCableUnits.NewlyAddedSubCableUnits)
         {
            CuLayoutGraph value = CuLayoutGraph.CreateLayoutGraph(subCableUnit.Occurrences(_organizer), subCableUnit.CableUnitId, true);
            value.AssignMainEdge(_organizer);
            value.ComputeSideForNodes();
            LayoutGraph(value, true, _organizer);
         }

         ArrangeNewlyAddedSubCableUnits(oldAndNewSubCableUnits);
      }

      /// <summary>
      /// Starts from the union box of the valid bounding boxes of the matched new units, then
      /// stacks each newly added unit above the previous one. Its X is kept, and its bottom edge is
      /// placed SubcableUnitVerticalMargin above the running box.
      /// </summary>
      public void ArrangeNewlyAddedSubCableUnits(OldAndNewSubCableUnits oldNewSubCableUnits)
      {
         Box box = oldNewSubCableUnits.MatchingOldAndNewSubCableUnits.Select(matchingScus => matchingScus.NewSubCableUnit).
            Select(ocu => ocu.GetBoundingBox(_organizer)).Where(b => b.IsValid()).Sum();
         for (int i = 0, count = oldNewSubCableUnits.NewlyAddedSubCableUnits.Count; i < count; ++i)
         {
            Box scuBox = oldNewSubCableUnits.NewlyAddedSubCableUnits[i].GetBoundingBox(_organizer);
            // With no valid reference box, the first new unit's bottom is placed at Y = 0.
            // Example: box.max.y = 0.3 and scuBox.min.y = -0.05 give a target min Y of 0.31, a
            // move of 0.36 upward.
            Point3 newBoxMinP = box.IsValid() ? 
               new Point3(scuBox.min.x, box.max.y + SubcableUnitVerticalMargin, 0) : new Point3(scuBox.min.x, 0, 0);
            // Displacement from the unit's current lower corner to its target corner; it is added
            // to the box centre because MoveTo positions the unit by its centre.
            Vector3 boxToOriginV = new Vector3(scuBox.min, newBoxMinP);
            Point2 newPosition = (scuBox.Center + boxToOriginV).ToPoint2();
            oldNewSubCableUnits.NewlyAddedSubCableUnits[i].MoveTo(newPosition, _organizer, true);
            // The running box is replaced by this unit's new box rather than enlarged, so the next
            // unit is stacked on this one.
            box = oldNewSubCableUnits.NewlyAddedSubCableUnits[i].GetBoundingBox(_organizer);
         }
      }

      /// <summary>
      /// Records the current layout of a graph so it can be replayed later. It stores main-node
      /// IDs, names and positions, the main-edge vector, and one vector per walked neighbour pair,
      /// and it splits node IDs into left and right lists. If either main node is missing, only the
      /// Layouter is filled in.
      /// </summary>
      public static SubCableUnitLayout SaveRelativeLayout(SubCableUnit subCableUnit, CuLayoutGraph graph, FlexCableDrawing organizer)
      {
         SubCableUnitLayout result = new SubCableUnitLayout()
         {
            Layouter = new CableUnitGraph.CableDrawingOldLayoutWorker(graph, organizer)
         };

         if (graph.LeftMainNode != null && graph.RightMainNode != null)
         {
            result.LeftMainNodeId = graph.LeftMainNode.ID;
            result.LeftMainNodeName = graph.LeftMainNode.Name;
            result.LeftMainNodePosition = (Point3)graph.LeftMainNode.GetPosition(organizer);

            result.RightMainNodeId = graph.RightMainNode.ID;
            result.RightMainNodeName = graph.RightMainNode.Name;
            result.RightMainNodePosition = (Point3)graph.RightMainNode.GetPosition(organizer);

            // The main-edge entry has the right main node as NodeId, so StoreRelativePosition's
            // duplicate check treats the right main node as already expanded.
            StoreMainEdgeRelativePosition(organizer, graph, result);
            // First walks outward from the right main node away from the left one, then from the
            // left main node away from the right one.
            StoreRelativePosition(organizer, graph, graph.RightMainNode, graph.LeftMainNode, result);
            StoreRelativePosition(organizer, graph, graph.LeftMainNode, graph.RightMainNode, result);

            foreach (var node in graph.GetNodes())
            {
               // all left side nodes are also nodes of the left part of the left main edge
               if (node.Position.Side == DirectionEnum.Left)
                  result.AddLeftNodeID(node.ID);
               else
                  result.AddRightNodeID(node.ID);
            }
         }
         return result;
      }
      #region protected

      /// <summary>
      /// The first unit is the anchor and never moves. Each later unit is compared with its
      /// predecessor's box as it stands after the predecessor itself was moved, so a moved chain
      /// stacks cumulatively.
      /// </summary>
      protected void StackSubCableUnits(List<SubCableUnit> subCableUnits, bool moveOnlyIntersecting, bool alignHorizontaly)
      {
         if (subCableUnits.Count <= 0)
            return;

         var prevSubCableUnit = subCableUnits.FirstOrDefault();
         foreach (SubCableUnit subCableUnit in subCableUnits)
         {
            if (subCableUnit == prevSubCableUnit)
               continue;
            QUADATO.Harness.MathLib.Geometries.Box prevBox = prevSubCableUnit.GetBoundingBox(_organizer);
            QUADATO.Harness.MathLib.Geometries.Box currentBox = subCableUnit.GetBoundingBox(_organizer);

            // With moveOnlyIntersecting set, a unit that does not overlap its predecessor in 2D
            // stays where it is but still becomes the next predecessor.
            if (!moveOnlyIntersecting || prevBox.Intersects2D(currentBox))
            {
               // The vertical shift puts the unit's bottom SubcableUnitVerticalMargin above the
               // predecessor's top. Example: prev max.y 0.2 and cur min.y 0.1 give 0.11. Without
               // horizontal alignment the unit is also centred on the predecessor's X.
               var relativeVector = alignHorizontaly ? new Vector2(0, prevBox.max.y - currentBox.min.y + SubcableUnitVerticalMargin) :
                  new Vector2(prevBox.Center.x - currentBox.Center.x, prevBox.max.y - currentBox.min.y + SubcableUnitVerticalMargin);
               var newCenter = Math2D.GetRelativePoint(currentBox.Center.ToPoint2(), relativeVector);
               var newCenter3d = newCenter.ToPoint3();
               subCableUnit.MoveTo(newCenter3d.ToPoint2(), _organizer, true);
            }

            prevSubCableUnit = subCableUnit;
         }
      }

      /// <summary>
      /// Replays vectors stored by StoreRelativePosition. It walks outward from node away from
      /// prevNode and places each far neighbour at node's position plus the matching stored vector.
      /// passedIds stops revisits, and reaching a main node as node ends that branch immediately,
      /// so the main nodes act as fixed anchors.
      /// </summary>
      protected static void ReStoreRelativePosition(FlexCableDrawing organizer, CuLayoutGraph graph,
         CuLayoutGraphNode node, CuLayoutGraphNode prevNode, SubCableUnitLayout result, List<string> passedIds)
      {
         if (node.ID == graph.LeftMainNode.ID || node.ID == graph.RightMainNode.ID)
            return;

         if (passedIds.Contains(node.ID))
            return;
         passedIds.Add(node.ID);

         OccCLeadingPartEndNode leadingObj = node.GetOccurrence(organizer) as OccCLeadingPartEndNode;
         OccCLeadingPartEndNode prevLeadingObj = prevNode.GetOccurrence(organizer) as OccCLeadingPartEndNode;
         // Entering a leading part end node from a node that is not one jumps across the leading
         // part. The walk continues from its other end nodes and does not expand this node's own
         // neighbours, mirroring StoreRelativePosition so both walk the same pairs.
         if (leadingObj != null && prevLeadingObj == null)
         {
            OccCLeadingPartBase leadingParentObj = leadingObj.LeadingPart;
            if (leadingParentObj != null)
            {
               var endNodes = leadingParentObj.GetEndNodes();
               foreach (OccCLeadingPartEndNode endNode in endNodes)
               {
                  if (endNode != leadingObj)
                  {
                     var surrNode = graph.GetNodeByID(endNode.ID);
                     ReStoreRelativePosition(organizer, graph, surrNode, node, result, passedIds);
                  }
               }
            }
            return;
         }

         foreach (CuLayoutGraphNode surrNode in graph.GetSurroundingFarNodes(node, prevNode, organizer))
         {
            IDerivedDrawingOccurrence nodeOcc = node.GetOccurrence(organizer) as IDerivedDrawingOccurrence;
            IDerivedDrawingOccurrence surrNodeOcc = surrNode.GetOccurrence(organizer) as IDerivedDrawingOccurrence;

            if (nodeOcc != null && surrNodeOcc != null)
            {
               // Entries are matched by the IDW pair and the neighbour's current side, not by node
               // ID; pairs without both IDWs were never stored and are left unmoved.
               var relativePos = result.FirstOrDefault(rp =>
                  rp.NodeIdw == nodeOcc.IDW &&
                  rp.SurrNodeIdw == surrNodeOcc.IDW &&
                  rp.Side == surrNode.Position.Side
               );
               if (relativePos != null)
               {
                  Vector3 rpVector = relativePos.RelativePosition;
                  // The stored vector is mirrored when node has switched side since saving, unless
                  // the stored side is Unset.
                  if (node.Position.Side != relativePos.Side && relativePos.Side != DirectionEnum.Unset)
                     rpVector *= -1;

                  // Moving by the vector along its own direction for its full length gives node
                  // position plus vector, because the stored vector was built as neighbour minus
                  // node.
                  Point3 newSurrNodePos = Math2D.GetRelativePoint((Point3)node.GetPosition(organizer),
                     rpVector, relativePos.RelativePosition.Length);
					// Leading part end nodes are not repositioned here, but the walk still
					// continues through them below.
					if (organizer.GetOccurrenceType(surrNode.ID) != OCC_TYPE.cLEADINTPARTENDNODE)
						surrNode.SetPosition(organizer, newSurrNodePos, LeadingPartEndNodeMovementMode.DoNotMove);
				}
            }

            ReStoreRelativePosition(organizer, graph, surrNode, node, result, passedIds);
         }
		}

      /// <summary>
      /// This part of the layout persistence is mandatory for realistic cases, since done in 
      /// classical harness, but not especially necessary for this example (since we could copy 
      /// left node with right node special rule)
      /// </summary>
      /// <param name="organizer"></param>
      /// <param name="graph"></param>
      /// <param name="result"></param>
      protected static void StoreMainEdgeRelativePosition(FlexCableDrawing organizer, CuLayoutGraph graph,
         SubCableUnitLayout result)
      {
         // Both main nodes are needed, because the stored vector runs from the right main node to
         // the left one.
         if (graph.LeftMainNode == null || graph.RightMainNode == null)
            return; // cannot be saved, cannot be restored

         NodeRelativePosition nodeRelativePosition = new NodeRelativePosition();
         IDerivedDrawingOccurrence nodeOcc = graph.RightMainNode.GetOccurrence(organizer) as IDerivedDrawingOccurrence;
         if (nodeOcc != null)
            nodeRelativePosition.NodeIdw = nodeOcc.IDW;
         nodeRelativePosition.NodeId = graph.RightMainNode.ID;

         IDerivedDrawingOccurrence surrNodeOcc = graph.LeftMainNode.GetOccurrence(organizer) as IDerivedDrawingOccurrence;
         if (surrNodeOcc != null)
            nodeRelativePosition.SurrNodeIdw = surrNodeOcc.IDW;
         nodeRelativePosition.SurrNodeId = graph.LeftMainNode.ID;

         // An entry is kept only when both main nodes have derived occurrences, since replay
         // matches on their IDWs.
         if (nodeOcc != null && surrNodeOcc != null)
         {
            nodeRelativePosition.Side = graph.RightMainNode.Position.Side;
            nodeRelativePosition.RelativePosition = new Vector3((Point3)graph.RightMainNode.GetPosition(organizer),
               (Point3)graph.LeftMainNode.GetPosition(organizer));
            result.Add(nodeRelativePosition);
         }
      }

      /// <summary>
      /// Walks outward from node away from prevNode. For every far neighbour, it stores an entry of
      /// node ID and IDW, neighbour ID and IDW, node side, and the vector from node to neighbour,
      /// then recurses from that neighbour with node as the new prevNode.
      /// </summary>
      protected static void StoreRelativePosition(FlexCableDrawing organizer, CuLayoutGraph graph,
         CuLayoutGraphNode node, CuLayoutGraphNode prevNode, SubCableUnitLayout result)
      {
         OccCLeadingPartEndNode leadingObj = node.GetOccurrence(organizer) as OccCLeadingPartEndNode;
         OccCLeadingPartEndNode prevLeadingObj = prevNode.GetOccurrence(organizer) as OccCLeadingPartEndNode;
         if (leadingObj != null && prevLeadingObj == null)
         {
            OccCLeadingPartBase leadingParentObj = leadingObj.LeadingPart;
            if (leadingParentObj != null)
            {
               var endNodes = leadingParentObj.GetEndNodes();
               foreach (OccCLeadingPartEndNode endNode in endNodes)
               {
                  if (endNode != leadingObj)
                  {
                     var surrNode = graph.GetNodeByID(endNode.ID);
                     StoreRelativePosition(organizer, graph, surrNode, node, result);
                  }
               }
            }
            return;
         }

         foreach (CuLayoutGraphNode surrNode in graph.GetSurroundingFarNodes(node, prevNode, organizer))
         {
            // A neighbour that is already the source node of an entry has been expanded, so it is
            // neither stored again nor walked into.
            if (result.Any(np => np.NodeId == surrNode.ID))
               continue;

            {
               NodeRelativePosition nodeRelativePosition = new NodeRelativePosition();
               IDerivedDrawingOccurrence nodeOcc = node.GetOccurrence(organizer) as IDerivedDrawingOccurrence;
               if (nodeOcc != null)
                  nodeRelativePosition.NodeIdw = nodeOcc.IDW;
               nodeRelativePosition.NodeId = node.ID;

               IDerivedDrawingOccurrence surrNodeOcc = surrNode.GetOccurrence(organizer) as IDerivedDrawingOccurrence;
               if (surrNodeOcc != null)
                  nodeRelativePosition.SurrNodeIdw = surrNodeOcc.IDW;
               nodeRelativePosition.SurrNodeId = surrNode.ID;

               // Entries lacking either IDW are not added, because ReStoreRelativePosition can
               // only match them by IDW.
               if (nodeOcc != null && surrNodeOcc != null)
               {
                  nodeRelativePosition.Side = node.Position.Side;
                  nodeRelativePosition.RelativePosition = new Vector3((Point3)node.GetPosition(organizer),
                     (Point3)surrNode.GetPosition(organizer));
                  result.Add(nodeRelativePosition);
               }
            }
            StoreRelativePosition(organizer, graph, surrNode, node, result);
         }
      }

      /// <summary>
      /// Sets the direction of every segment in the drawing whose two end points both map to nodes
      /// of this graph's side lists. Segments that fit none of the three cases keep their
      /// direction.
      /// </summary>
      protected void SetSegmentsDirection(CuLayoutGraph graph)
      {
         var leftNodes = graph.GetNodesForSide(DirectionEnum.Left, true);
         var rightNodes = graph.GetNodesForSide(DirectionEnum.Right, true);
         foreach (var seg in this._organizer.GetOrganizerOccurrencesIs<OccCSegment, OccCSegment>())
         {
            var firstPoint = seg.FirstPoint;
            var lastPoint = seg.LastPoint;
            if (firstPoint != null && lastPoint != null)
            {
               // A point with a layout occurrence is matched through that occurrence's ID,
               // otherwise through its own ID.
               string firstPointId = CableDrawingUtilities.GetLayoutOccurrence(firstPoint)?.ID ?? firstPoint.ID;
               string lastPointId = CableDrawingUtilities.GetLayoutOccurrence(lastPoint)?.ID ?? lastPoint.ID;
               if (leftNodes.Count(Node => Node.ID == firstPointId || Node.ID == lastPointId) == 2)
               {
                  // both points no matter which graph node are in the left part of the left main edge
                  seg.Direction = EvaluateSegmentDirection(firstPointId, lastPointId, DirectionEnum.Left,
                     graph);
               }
               else if (rightNodes.Count(Node => Node.ID == firstPointId || Node.ID == lastPointId) == 2)
               {
                  seg.Direction = EvaluateSegmentDirection(firstPointId, lastPointId, DirectionEnum.Right, graph);
               }
               else if (leftNodes.Count(node => node.ID == firstPointId || node.ID == lastPointId) == 1 &&
                  rightNodes.Count(node => node.ID == firstPointId || node.ID == lastPointId) == 1)
               {
                  // A segment crossing from the left side to the right side is always marked Left.
                  seg.Direction = DirectionEnum.Left;
               }
            }
         }
      }

      /// <summary>
      /// The result depends only on the first point's outward flag. If the flag is true or unknown,
      /// the graph side is returned; if false, the opposite side is returned.
      /// </summary>
      protected DirectionEnum EvaluateSegmentDirection(string node1, string node2,
         DirectionEnum sideOfGraph, CuLayoutGraph layoutGraph)
      {
         bool? node1Dir = layoutGraph.IsOnOutwardDirection(node1, this._organizer);
         if (!node1Dir.HasValue || node1Dir.Value == true)
            return sideOfGraph;
         else
            return sideOfGraph == DirectionEnum.Left ? DirectionEnum.Right : DirectionEnum.Left;
      }

      /// <summary>
      /// Recomputes and assigns sides, optionally pins the main nodes, then deploys the left side
      /// from the left main node and the right side from the right main node. Returns the IDs of
      /// every node the deployment reached.
      /// </summary>
      protected ISet<string> LayoutGraph(CuLayoutGraph graph, bool placeMainPoints, FlexCableDrawing cableDrawing,
         Point2 leftMainNodePosition, Point2 rightMainNodePosition)
      {
         graph.ComputeSideForNodes();
         graph.AssignSidesToNodes(cableDrawing, true);

         HashSet<string> visitedNodes = new HashSet<string>();
         // This will handle situation with pure point cable unit graph
         if (graph.GetNodes().CountIs(1))
         {
            // A graph with a single node gets row and column 0 but no position change, and an
            // empty visited set is returned.
            CuLayoutGraphNode node = graph.GetNodes().First();
            node.Position.Row = 0;
            node.Position.Column = 0;

            return visitedNodes;
         }

         if (placeMainPoints)
         {
            // MoveAndMoveLeadingPart lets the main node drag an attached leading part along with
            // it.
            if (graph.LeftMainNode != null)
               graph.LeftMainNode.SetPosition(_organizer, (Point3)leftMainNodePosition, DirectionEnum.Left, LeadingPartEndNodeMovementMode.MoveAndMoveLeadingPart);

            if (graph.RightMainNode != null)
               graph.RightMainNode.SetPosition(_organizer, (Point3)rightMainNodePosition, DirectionEnum.Right, LeadingPartEndNodeMovementMode.MoveAndMoveLeadingPart);
         }

         // Without both main nodes nothing is deployed and the returned set is empty, so
         // PostLayoutGraph finds no anchors.
         if (graph.LeftMainNode != null && graph.RightMainNode != null)
         {
            // Both main nodes are marked before either deployment so that neither side places or
            // recurses into the opposite main node. CalculateNodesVerticalOrientation adds that
            // node to a main node's neighbour list for pin ordering.
            visitedNodes.Add(graph.LeftMainNode.ID);
            visitedNodes.Add(graph.RightMainNode.ID);
            // Each main node is deployed with the other main node as both prevNode and startNode,
            // so its far neighbours are those away from the main edge.
            DeploySurroundingNodes(graph.LeftMainNode, graph.RightMainNode, graph.RightMainNode,
               DirectionEnum.Left, graph, Vector3.Invalid, visitedNodes);
            DeploySurroundingNodes(graph.RightMainNode, graph.LeftMainNode, graph.LeftMainNode,
               DirectionEnum.Right, graph, Vector3.Invalid, visitedNodes);

            // Runs after both sides are placed, because segment directions are derived from the
            // final side lists.
            SetSegmentsDirection(graph);
         }

         return visitedNodes;
      }

      protected ISet<string> LayoutGraph(CuLayoutGraph graph, bool placeMainPoints, FlexCableDrawing cableDrawing)
      {
         MainEdgeNodePositions mainEdgeNodePositions = this.CalculateMainEdgeDefaultPosition();
         return this.LayoutGraph(graph, placeMainPoints, cableDrawing, mainEdgeNodePositions.LeftMainNodePosition, mainEdgeNodePositions.RightMainNodePosition);
      }

      /// <summary>
      /// Returns a new holder filled with the static default positions; LayoutGraph's two-argument
      /// overload uses it.
      /// </summary>
      protected MainEdgeNodePositions CalculateMainEdgeDefaultPosition()
      {
         MainEdgeNodePositions result =  new MainEdgeNodePositions()
         {
            LeftMainNodePosition = DefaultLeftMainNodePosition,
            RightMainNodePosition = DefaultRightMainNodePosition
         };

         return result;
      }

      protected class MainEdgeNodePositions
      {
         public Point2 LeftMainNodePosition { get; set; }
         public Point2 RightMainNodePosition { get; set; }
      }

      /// <summary>
      /// Orders a connector's far neighbours by the order of the pins they are wired to. Pins run
      /// top to bottom (higher Y first, with 1e-6 tolerance); on equal Y, larger X comes first for
      /// Left and smaller X first for Right. Example: pins at Y 0.02 and 0.01 put the 0.02 pin's
      /// node first.
      /// </summary>
      protected List<CuLayoutGraphNode> GetSortedPin(OccCConnectableObject conn, List<CuLayoutGraphNode> surroundingFarNodes,
         List<Tuple<CuLayoutGraphNode, int>> moveNodes, DirectionEnum dir)
      {
         List<OccCPin> conns = conn.GetPins(true).ToList();
         conns.Sort((OccCPin pin1, OccCPin pin2) =>
         {
            // sort by Y position first
            float heightDiff = Math.Abs(pin1.Translation.y - pin2.Translation.y);
            float widthDiff = Math.Abs(pin1.Translation.x - pin2.Translation.x);
            if (pin1.Translation.y > pin2.Translation.y && heightDiff > 1e-6)
               return -1;
            if (pin1.Translation.y < pin2.Translation.y && heightDiff > 1e-6)
               return 1;
            if (dir == DirectionEnum.Left && pin1.Translation.x > pin2.Translation.x && widthDiff > 1e-6)
               return -1;
            if (dir == DirectionEnum.Right && pin1.Translation.x < pin2.Translation.x && widthDiff > 1e-6)
               return -1;
            if (dir == DirectionEnum.Left && pin1.Translation.x < pin2.Translation.x && widthDiff > 1e-6)
               return 1;
            if (dir == DirectionEnum.Right && pin1.Translation.x > pin2.Translation.x && widthDiff > 1e-6)
               return 1;

            return 0;
         });

         List<CuLayoutGraphNode> result = new List<CuLayoutGraphNode>();
         foreach (OccCPin pin in conns)
         {
            // Only the first wire on each pin is followed; pins without a wire contribute nothing.
            IOccCWire wire = pin.ConnectedControlPaths.OfType<IOccCWire>().FirstOrDefault();
            if (wire == null)
               continue;
            var points = wire.GetPathControlPoints();
            // If the wire starts at this connector, the neighbour is the wire's second control
            // point; the branch below handles wires ending at the connector and uses the
            // second-to-last point.
            if (points[0] is OccCPin && (points[0] as OccCPin).ConnectableObject == conn)
            {
               var nodeId = CableDrawingUtilities.GetLayoutOccurrence(points[1])?.ID;
               var farNode = surroundingFarNodes.FirstOrDefault(lambdaNode => lambdaNode.ID == nodeId);
               if (farNode != null)
                  result.Add(farNode);
               else
               {
                  // A neighbour on the other side is not added. Instead its tuple records how many
                  // far nodes were already listed, which is the split index
                  // CreateVerticallySortedNodesList uses.
                  var moveNode = moveNodes.FirstOrDefault(lambdaNode => lambdaNode.Item1.ID == nodeId);
                  if (moveNode != null)
                  {
                     int index = moveNodes.IndexOf(moveNode);
                     moveNodes[index] = new Tuple<CuLayoutGraphNode, int>(moveNode.Item1, result.Count);
                  }
               }
            }
            else if (points[points.Count - 1] is OccCPin && (points[points.Count - 1] as OccCPin).ConnectableObject == conn)
            {
               var nodeId = CableDrawingUtilities.GetLayoutOccurrence(points[points.Count - 2])?.ID;
               var farNode = surroundingFarNodes.FirstOrDefault(lambdaNode => lambdaNode.ID == nodeId);
               if (farNode != null)
                  result.Add(farNode);
               else
               {
                  var moveNode = moveNodes.FirstOrDefault(lambdaNode => lambdaNode.Item1.ID == nodeId);
                  if (moveNode != null)
                  {
                     int index = moveNodes.IndexOf(moveNode);
                     moveNodes[index] = new Tuple<CuLayoutGraphNode, int>(moveNode.Item1, result.Count);
                  }
               }
            }
         }
         return result;
      }

      /// <summary>
      /// Places the far neighbours of node one column further along direction, stacks them
      /// vertically around node, then recurses into each. End points restart the recursion in the
      /// opposite direction with themselves as startNode. shiftV, when valid, moves every newly
      /// placed node afterwards.
      /// </summary>
      protected void DeploySurroundingNodes(CuLayoutGraphNode node, CuLayoutGraphNode prevNode,
         CuLayoutGraphNode startNode, DirectionEnum direction,
         CuLayoutGraph graph, Vector3 shiftV, ISet<string> visitedNodes)
      {
         var isMainSplitterNode = node.ID == graph.LeftMainNode.ID || node.ID == graph.RightMainNode.ID;

         var surroundingFarNodes = graph.GetSurroundingFarNodes(node, prevNode, _organizer);
         // Node is marked before any early return, so a node with no far neighbours is still
         // recorded as placed.
         visitedNodes.Add(node.ID);

         if (!surroundingFarNodes.Any())
            return;

         // Keeps only one end node per leading part among the neighbours, so a leading part is
         // entered once.
         RemoveEndNodesOfSameLeadingParts(surroundingFarNodes);
         // When node is a leading part end node and the next node is the leading part itself, the
         // part is rotated and placed by ComputePositionForLeadingParts. Deployment then continues
         // from the part's other end nodes instead of from node's own neighbours.
         if(this._organizer.GetOccurrenceByID(node.ID) as OccCPoint is OccCLeadingPartEndNode others)
         {
            var firstChildNode = surroundingFarNodes.FirstOrDefault(nx => nx.GetOccurrence(this._organizer) is OccCLeadingPartBase);
            if (firstChildNode != null)
            {
               var tmpOcc = this._organizer.GetOccurrenceByID(firstChildNode.ID);
               if (tmpOcc is OccCLeadingPartBase && visitedNodes.Contains(firstChildNode.ID) == false)
               {
                  visitedNodes.Add(firstChildNode.ID);
                  // Calculate rotation of leading part
                  var directions = ComputePositionForLeadingParts(direction, firstChildNode, node, graph, this._organizer, visitedNodes);
                  // All other end nodes are marked visited before any recursion, so deeper calls
                  // do not place them a second time.
                  List<CuLayoutGraphNode> otherSiblings = graph.GetSurroundingNodes(firstChildNode).Where(n => n.ID != node.ID).ToList();
                  foreach (var leadingBaseNode in otherSiblings)
                  {
                     visitedNodes.Add(leadingBaseNode.ID);
                  }
                  foreach (var leadingBaseNode in otherSiblings)
                  {
                     var grandSurroundingFarNodes = graph.GetChildrenForSide(leadingBaseNode, firstChildNode, leadingBaseNode.Position.Side);

                     // Height of that end node's children on its own side, used both for the
                     // vertical shift below and by later stacking.
                     leadingBaseNode.ChildrenHeight = GetVerticalHeight(grandSurroundingFarNodes);

                     Vector3 deltaHeight = Vector3.Invalid;
                     // The end node's Y relative to node decides whether its subtree is pushed up
                     // or down; offsets under 0.0005 count as level and get no shift.
                     var deltaY = leadingBaseNode.GetPosition(_organizer).y - node.GetPosition(_organizer).y;
                     if (Math.Abs(deltaY) < 0.0005f)
                        deltaHeight = Vector3.Invalid;
                     else if (deltaY > 0)
                        deltaHeight = Vector3.UnitY;
                     else if (deltaY < 0)
                        deltaHeight = Vector3.NegativeUnitY;
                     // Example: ChildrenHeight 0.05 above node gives a shift of 0.04 upward.
                     if (deltaHeight.IsValid())
                        deltaHeight *= leadingBaseNode.ChildrenHeight * 0.8f;

                     DirectionEnum nodeDir;
                     // The direction variable is overwritten in place, so an end node with no
                     // entry or an Unset entry uses the direction of the previous end node.
                     if (directions.TryGetValue(leadingBaseNode.ID, out nodeDir))
                     {
                        if (nodeDir != DirectionEnum.Unset)
                           direction = nodeDir;
                     }
                     DeploySurroundingNodes(leadingBaseNode, firstChildNode, startNode, direction, graph, deltaHeight, visitedNodes);
                  }
                  // Returning here skips the normal stacking, so node's other neighbours are not
                  // deployed from this call.
                  return;
               }
            }
         }

         // A main node that is an end point sends its children in the opposite direction.
         DirectionEnum nextNodesDirection = direction;
         if (isMainSplitterNode)
         {
            nextNodesDirection = node.IsEndPoint(_organizer) ?
               CableDrawingUtilities.ToOppositeDirection(direction) : direction;
         }

         // Running stack heights above and below node, measured from the start position; row
         // offsets are counted alongside.
         float goingUpHeight = 0;
         float goingDownHeight = 0;
         int goingUpOffset = 0;
         int goingDownOffset = 0;
         // Initial vertical side for the odd-count start offset below; each placed node then uses
         // the orientation computed for it.
         bool isUp = node.Position.Side == DirectionEnum.Right;

         // Each neighbour's ChildrenHeight is the space its own subtree needs and is how far the
         // stacks grow per node.
         foreach (CuLayoutGraphNode fNode in surroundingFarNodes)
         {
            var grandSurroundingFarNodes = graph.GetChildrenForSide(fNode, node, node.Position.Side);

            fNode.ChildrenHeight = GetVerticalHeight(grandSurroundingFarNodes);
         }

         // For a main node this call appends the opposite main node to surroundingFarNodes, and
         // for a non-connector it sorts that list in place. Count, First() and [1] below therefore
         // see the modified list.
         List<NodeVerticalOrientation> orderedNodes = CalculateNodesVerticalOrientation(graph, node, nextNodesDirection, surroundingFarNodes);

         // Around an end point the first neighbour starts half its height above the centre and the
         // second half its height below, so the two straddle the point.
         if (node.IsEndPoint(_organizer))
         {
            goingUpHeight = surroundingFarNodes.First().ChildrenHeight * 0.5f;
            if (surroundingFarNodes.Count > 1)
            {
               goingDownHeight = surroundingFarNodes[1].ChildrenHeight * 0.5f * -1;
            }
         }
         else
         {
            // With an odd count, both stacks start offset by half the first neighbour's height
            // (downward on the Right side), so a middle node can be centred on node. Even counts
            // start both stacks at zero.
            if (surroundingFarNodes.Count % 2 != 0)
            {
               if (isUp)
                  goingDownHeight = goingUpHeight = surroundingFarNodes.First().ChildrenHeight * 0.5f * -1;
               else
                  goingDownHeight = goingUpHeight = surroundingFarNodes.First().ChildrenHeight * 0.5f;
            }
         }

         foreach (var nodeItem in orderedNodes)
         {
            CuLayoutGraphNode surrNode = nodeItem.GraphNode;

            // Skips the main nodes and nodes placed through a leading part, which were marked
            // earlier.
            if (visitedNodes.Contains(surrNode.ID))
               continue;

            isUp = nodeItem.IsUp;
            Point3 startPosition;
            // A neighbour not yet beyond node's column is placed one HorizontalStep away and given
            // the next column; one already further out keeps its X and is only restacked
            // vertically.
            if (surrNode.Position.Column <= node.Position.Column)
            {
               startPosition = Math2D.GetRelativePoint((Point3)node.GetPosition(_organizer),
                  CableDrawingUtilities.ToVector3(nextNodesDirection), HorizontalStep);
               surrNode.Position.Column = node.Position.Column + 1;
            }
            else
            {
               startPosition = (Point3)surrNode.GetPosition(_organizer);
            }

            // IsEndPoint case handled in previous if
            if (isUp)
            {
               // The node's centre goes half its own height beyond the current stack top. Example:
               // goingUpHeight 0.03 and ChildrenHeight 0.02 put it 0.04 above the start point, and
               // the stack then grows to 0.05.
               surrNode.SetPosition(_organizer,
                  Math2D.GetRelativePoint(startPosition, Vector3.UnitY, goingUpHeight + surrNode.ChildrenHeight * 0.5f),
                  nextNodesDirection, LeadingPartEndNodeMovementMode.MoveAndMoveLeadingPart);
               surrNode.Position.Row = node.Position.Row + goingUpOffset;
               goingUpHeight += surrNode.ChildrenHeight;
               goingUpOffset++;
            }
            else
            {
               // Mirror of the upward case: the centre goes half its height below the current
               // lower stack edge, and the edge then drops by its height.
               surrNode.SetPosition(_organizer,
                  Math2D.GetRelativePoint(startPosition, Vector3.UnitY, goingDownHeight - surrNode.ChildrenHeight * 0.5f),
                  nextNodesDirection, LeadingPartEndNodeMovementMode.MoveAndMoveLeadingPart);
               surrNode.Position.Row = node.Position.Row - goingDownOffset;
               goingDownHeight -= surrNode.ChildrenHeight;
               goingDownOffset--;
            }

            // Applies the leading part shift passed by the caller on top of the stacked position.
            if (shiftV.IsValid())
               surrNode.SetPosition(_organizer,
                  Math2D.GetRelativePoint((Point3)surrNode.GetPosition(_organizer), shiftV, shiftV.Length),
                  LeadingPartEndNodeMovementMode.MoveAndMoveLeadingPart);
         }

         // Runs after all children are placed, so the single end point can be centred on their
         // final Y values.
         CenterConnectorPosition(node, startNode, graph);

         // Fetched again rather than reusing the earlier list, because that list may have had end
         // nodes removed or the other main node added.
         List<CuLayoutGraphNode> surroundingFarNodesCopy = graph.GetSurroundingFarNodes(node, prevNode, _organizer);

         // Neighbours with more far nodes of their own are expanded first, counted relative to
         // prevNode.
         surroundingFarNodesCopy.Sort((CuLayoutGraphNode node1, CuLayoutGraphNode node2) =>
            graph.GetSurroundingFarNodes(node2, prevNode, _organizer).Count.CompareTo(
            graph.GetSurroundingFarNodes(node1, prevNode, _organizer).Count));

         foreach (CuLayoutGraphNode surrNode in surroundingFarNodesCopy)
         {
            if (visitedNodes.Contains(surrNode.ID))
               continue;

            // An end point turns the layout around, so its subtree is deployed with the opposite
            // direction and itself as the new startNode.
            if (surrNode.IsEndPoint(_organizer))
            {
               DeploySurroundingNodes(surrNode, node, surrNode, CableDrawingUtilities.ToOppositeDirection(
                  nextNodesDirection), graph, Vector3.Invalid, visitedNodes);
            }
            else
            {
               DeploySurroundingNodes(surrNode, node, startNode, nextNodesDirection, graph, Vector3.Invalid, visitedNodes);
            }
         }
      }

      /// <summary>
      /// Works in place on the caller's list. End nodes are grouped by their leading part ID, and
      /// for each part every node after the first is removed by ID. Example: end nodes A, B and C
      /// of one part leave only A.
      /// </summary>
      private void RemoveEndNodesOfSameLeadingParts(List<CuLayoutGraphNode> surroundingFarNodes)
      {
         Dictionary<string, List<CuLayoutGraphNode>> dictionary = new Dictionary<string, List<CuLayoutGraphNode>>();
         // Get all LP end nodes for each LP;
         foreach (var node in surroundingFarNodes)
         {
            if (node.Occurrence is OccCLeadingPartEndNode endNode)
            {
               if (endNode.LeadingPart is OccCLeadingPartBase partBase)
               {
                  List<CuLayoutGraphNode> nodes;
                  if (!dictionary.TryGetValue(partBase.ID, out nodes))
                  {
                     nodes = new List<CuLayoutGraphNode>();
                     dictionary[partBase.ID] = nodes;
                  }
                  nodes.Add(node);
               }
            }
         }
         // If Any LP has more than 1 end nodes, than remove all except 1st node.
         foreach (var kv in dictionary)
         {
            for (int i = 1; i < kv.Value.Count; i++)
            {
               // Iterates backwards so RemoveAt does not shift indices still to be checked; every
               // entry with that ID is removed.
               for (int j = surroundingFarNodes.Count - 1; j >= 0; j--)
               {
                  if (surroundingFarNodes[j].ID == kv.Value[i].ID)
                  surroundingFarNodes.RemoveAt(j);
               }
            }
         }
      }

      /// <summary>
      /// Produces the order and up/down side in which DeploySurroundingNodes stacks node's far
      /// neighbours. Non-connectors alternate sides by edge power; connectors follow their pin
      /// order, split at the pin of any neighbour on the other side of node.
      /// </summary>
      protected virtual List<NodeVerticalOrientation> CalculateNodesVerticalOrientation(CuLayoutGraph graph, CuLayoutGraphNode node,
         DirectionEnum dir, List<CuLayoutGraphNode> surroundingFarNodes)
      {
         List<NodeVerticalOrientation> nodeVerticalOrientations = new List<NodeVerticalOrientation>();
         List<Tuple<CuLayoutGraphNode, int>> moveNodes = new List<Tuple<CuLayoutGraphNode, int>>();

         // Nodes on the Right side start stacking upward in the non-connector case.
         bool isUp = node.Position.Side == DirectionEnum.Right;
         OccCConnectableObject conn = this._organizer.GetOccurrenceByID(node.ID) as OccCConnectableObject;
         if (conn == null)
            return SortNonConnectableObjectFarNodes(graph, node, isUp, surroundingFarNodes);

         // A main connector also orders the opposite main node among its pins. That node is
         // already visited, so it takes a slot in the order but is never placed.
         if (node == graph.LeftMainNode)
            surroundingFarNodes.Add(graph.RightMainNode);
         else if (node == graph.RightMainNode)
            surroundingFarNodes.Add(graph.LeftMainNode);
         else
         {
            // handle not neighbour node in same side to keep same visual for X section
            // move right to left
            var surNodes = graph.GetSurroundingNodes(node);
            // Neighbours of a non-main connector that lie on the other side are collected as move
            // nodes with index -1; GetSortedPin replaces the index when one of them is wired to a
            // pin.
            foreach (var sur in surNodes)
            {
               if (!surroundingFarNodes.Contains(sur))
               {
                  var childrenNodes = graph.GetChildrenForSide(sur, node,
                     CableDrawingUtilities.ToOppositeDirection(node.Position.Side));
                  sur.ChildrenHeight = GetVerticalHeight(childrenNodes);
                  moveNodes.Add(new Tuple<CuLayoutGraphNode, int>(sur, -1));
               }
            }
         }

         List<CuLayoutGraphNode> sortNodes = GetSortedPin(conn, surroundingFarNodes, moveNodes, dir);
         // Far nodes not reached through any pin wire are appended after the pin-ordered ones.
         foreach (var son in surroundingFarNodes)
         {
            if (!sortNodes.Contains(son))
               sortNodes.Add(son);
         }

         nodeVerticalOrientations = CreateVerticallySortedNodesList(sortNodes, moveNodes);
         return nodeVerticalOrientations;
      }

      /// <summary>
      /// Sorts the caller's list in place by the power of the first edge from node to each far
      /// node, then alternates up and down starting with isUp. Example: three nodes with isUp true
      /// give up, down, up.
      /// </summary>
      protected List<NodeVerticalOrientation> SortNonConnectableObjectFarNodes(CuLayoutGraph graph, CuLayoutGraphNode node, bool isUp, 
         List<CuLayoutGraphNode> farNodes)
      {
         List<NodeVerticalOrientation> results = new List<NodeVerticalOrientation>();
         farNodes.Sort((CuLayoutGraphNode node1, CuLayoutGraphNode node2) =>
            EdgePower.CompareTo(graph.GetAllEdges(node, node1).First().Power, graph.GetAllEdges(node, node2).First().Power));
         foreach (CuLayoutGraphNode farNode in farNodes)
         {
            results.Add(new NodeVerticalOrientation(farNode, isUp));
            isUp = !isUp;
         }
         return results;
      }

      /// <summary>
      /// Pairs a graph node with the vertical side it is stacked on; IsUp is a view of
      /// VerticalOrientation, and any value other than Up reads as false.
      /// </summary>
      protected class NodeVerticalOrientation
      {
         public CuLayoutGraphNode GraphNode { get; set; }
         public VerticalDirectionEnum VerticalOrientation { get; set; }

         public NodeVerticalOrientation(CuLayoutGraphNode node, bool isUp)
         {
            this.GraphNode = node;
            this.IsUp = isUp;
         }

         public NodeVerticalOrientation(CuLayoutGraphNode node, VerticalDirectionEnum verticalOrientation)
         {
            this.GraphNode = node;
            this.VerticalOrientation = verticalOrientation;
         }

         public bool IsUp
         {
            get => this.VerticalOrientation == VerticalDirectionEnum.Up;
            set => this.VerticalOrientation = (value ? VerticalDirectionEnum.Up : VerticalDirectionEnum.Down);
         }
      }

      /// <summary>
      /// Emits nodes from a split index outward: indices below the split go up (nearest first) and
      /// indices from the split on go down, interleaved. Example: 4 nodes and no move node give
      /// nodes 3 down, 2 up, 1 up, 0 up.
      /// </summary>
      protected List<NodeVerticalOrientation> CreateVerticallySortedNodesList(List<CuLayoutGraphNode> nodes, List<Tuple<CuLayoutGraphNode,int>> moveNodes)
      {
         List<NodeVerticalOrientation> nodeVerticalOrientations = new List<NodeVerticalOrientation>();
         int goingDownOffset = nodes.Count / 2;
         int currentOffset = nodes.Count / 2 + 1;
         // The first move node with a recorded pin index sets the split, so far nodes wired above
         // that node's pin go up and those below go down. Example: split 2 of 4 gives 2 down, 1
         // up, 3 down, 0 up.
         var moveNode = moveNodes.FirstOrDefault(x => x.Item2 >= 0);
         if (moveNode != null)
         {
            currentOffset = moveNode.Item2;
            goingDownOffset = moveNode.Item2 - 1;
         }

         // Runs until both the upward index has passed 0 and the downward index has passed the
         // end, adding at most one node per side per round.
         while (goingDownOffset >= 0 || currentOffset < nodes.Count)
         {
            if (currentOffset < 0)
            {
               currentOffset++;
            }
            else if (currentOffset < nodes.Count)
            {
               nodeVerticalOrientations.Add(new NodeVerticalOrientation(nodes[currentOffset], false));
               currentOffset++;
            }
            if (goingDownOffset >= 0)
            {
               nodeVerticalOrientations.Add(new NodeVerticalOrientation(nodes[goingDownOffset], true));
               goingDownOffset--;
            }
         }

         return nodeVerticalOrientations;
      }

      /// <summary>
      /// When a non-end node leads to exactly one end point, that end point's Y is set to the
      /// average Y of its near neighbours with valid positions, keeping its X. Example: neighbours
      /// at Y 0.02 and -0.04 put it at -0.01.
      /// </summary>
      protected void CenterConnectorPosition(CuLayoutGraphNode node, CuLayoutGraphNode startNode, CuLayoutGraph graph)
      {
         if(!node.IsEndPoint(_organizer))
         {
            var farNodes = graph.GetSurroundingFarNodes(node, startNode, _organizer);
            if(farNodes.Count == 1 && farNodes[0].IsEndPoint(_organizer))
            {
               CuLayoutGraphNode endNode = farNodes[0];
               var endNodePos = endNode.GetPosition(_organizer);
               if(endNodePos.IsValid())
               {
                  var yValues = new List<float>();
                  var surroundingNodes = graph.GetSurroundingNearNodes(endNode, startNode, _organizer);
                  // With a single near neighbour there is nothing to average, so the end point is
                  // left where it is.
                  if(surroundingNodes.Count > 1)
                  {
                     foreach(CuLayoutGraphNode son in surroundingNodes)
                     {
                        var son_pos = son.GetPosition(_organizer);
                        if(son_pos.IsValid())
                        yValues.Add(son_pos.y);
                     }

                     endNodePos.y = yValues.Average();
                     endNode.SetPosition(_organizer, (Point3)endNodePos, LeadingPartEndNodeMovementMode.DoNotMove);
                  }
               }
            }
         }
      }

      /// <summary>
      /// Rotates and moves a leading part so its entry relation lands on entryNode, then places
      /// each other end node at its rotated local position. Returns the side each of those end
      /// nodes faces, keyed by occurrence ID. With no entry point or no matching relation, nothing
      /// moves and the dictionary is empty.
      /// </summary>
      protected Dictionary<string, DirectionEnum> ComputePositionForLeadingParts(DirectionEnum direction, CuLayoutGraphNode leadingPartNode, 
         CuLayoutGraphNode entryNode, CuLayoutGraph graph, FlexCableDrawing cableDrawing, ISet<string> visitedNodes)
      {
         Dictionary<string, DirectionEnum> endNodeDirDict = new Dictionary<string, DirectionEnum>();
         // Base angle: 0 when laying out to the Left, π otherwise.
         float startRotationAngle = direction == DirectionEnum.Left ? 0 : (float)Math.PI;

         OccCLeadingPartBase leadingPart = cableDrawing.GetOccurrenceByID(leadingPartNode.ID) as OccCLeadingPartBase;
         OccCPoint entryPoint = cableDrawing.GetOccurrenceByID(entryNode.ID) as OccCPoint;

         if (entryPoint != null)
         {
            // The entry relation is found by matching its work GUID against the entry point's IDW.
            LPRelation entryPointLP = leadingPart.LPoints.FirstOrDefault(lp => ((LPRelation)lp).GUIDWork == entryPoint.IDW) as LPRelation;
            if (entryPointLP != null)
            {
               // calculate Rotation
               float leadingPartRotation = AngleUtils.AngleWrapTo2Pi( // wrap angle between 0 and 360
                  2 * (float)Math.PI - entryPointLP.Rotation + startRotationAngle);
               // Example: Left with entry rotation π/2 gives wrap(2π - π/2 + 0) = 3π/2.
               leadingPart.Rotation = new Vector3(0, 0, leadingPartRotation);
               leadingPart.TranslateByWithoutEndNodes(entryPoint.Translation);

               // Apply translation according to position between entryPoint and leadingPart
               Vector3 translationVector = new Vector3(entryPointLP.Position, (Point3)new Point2(0, 0));

               // The vector from the entry's local position to the part origin, rotated into the
               // drawing, gives where the part origin must be relative to the entry point.
               translationVector = translationVector.Rotate2D(leadingPartRotation);
               var relativePoint = Math2D.GetRelativePoint((Point3)entryPoint.Translation, translationVector);
               // Moves the part by the difference between its current translation and that target,
               // so its origin lands on the computed point while its end nodes stay.
               leadingPart.TranslateByWithoutEndNodes(new Vector3((Point3)leadingPart.Translation, relativePoint));
               visitedNodes.Add(entryNode.ID);
               visitedNodes.Add(leadingPartNode.ID);

               foreach (LPRelation lp in leadingPart.LPoints.Where(info => ((LPRelation)info).GUIDWork != entryPoint.IDW))
               {
                  // End nodes are looked up by work GUID, and relations without a matching point
                  // occurrence are skipped.
                  OccCPoint endNode = cableDrawing.GetOccurrenceByIDW(lp.GUIDWork) as OccCPoint;
                  if (endNode != null)
                  {
                     // Each end node is first put on the part origin and then offset by its
                     // rotated local position.
                     endNode.Translation = leadingPart.Translation;
                     translationVector = new Vector3(lp.Position, (Point3)new Point2(0, 0));
                     float endNodeAngle = AngleUtils.ToAngleIn2PI(leadingPartRotation + lp.Rotation);
                     // Angles strictly between 3π/2 and 2π or below π/2 face Right, angles
                     // strictly between π/2 and 3π/2 face Left, and exactly π/2 or 3π/2 give
                     // Unset. Example: rotation 0 plus relation rotation π gives π, Left.
                     DirectionEnum direction1 = 
                        (endNodeAngle > 3/2f * Math.PI || endNodeAngle < Math.PI / 2f) ? DirectionEnum.Right : 
                        ((endNodeAngle > Math.PI / 2f && endNodeAngle < 3 / 2f * Math.PI) ? DirectionEnum.Left : DirectionEnum.Unset);
                     endNodeDirDict[endNode.ID] = direction1;
                     translationVector = translationVector.Rotate2D(leadingPartRotation);
                     relativePoint = Math2D.GetRelativePoint((Point3)endNode.Translation, translationVector);
                     // The vector from relativePoint to the current translation equals the rotated
                     // local position, so the end node ends at part origin plus its rotated
                     // offset.
                     endNode.TranslateBy(new Vector3(relativePoint, (Point3)endNode.Translation));
                  }
               }
            }
         }

         return endNodeDirDict;
      }

      /// <summary>
      /// Sums the heights of the given nodes with the 1.2 margin ratio on top of the base margin.
      /// Example: heights 0.02 and 0.03 give 0.01 + 0.05 = 0.06, and an empty list gives 0.01.
      /// </summary>
      protected float GetVerticalHeight(List<CuLayoutGraphNode> endNodes)
      {
         float verticalHeight = SubcableUnitVerticalMargin;
         foreach (CuLayoutGraphNode son in endNodes)
         {
            float currentNodeHeight = son.Height(MarginRatio, _organizer);
            verticalHeight += currentNodeHeight;
         }

         return verticalHeight;
      }
      #endregion
   }
}
