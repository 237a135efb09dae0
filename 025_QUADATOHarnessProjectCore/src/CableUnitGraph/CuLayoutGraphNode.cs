/*
 * Wraps one cable-drawing occurrence, found by ID, as a node of the layout graph, with hand-kept
 * predecessor and successor lists that the breadth-first PredecessorsAll and SuccessorsAll walk.
 * Most methods resolve the occurrence through a FlexCableDrawing passed in, while BoundingBox,
 * Occurrence and Edges go through the owning Graph, so Graph must be set before those are used.
 * SetPosition moves the occurrence's symbol, decorations, tables and nailboard items to a target
 * point. Height derives a vertical margin from the symbol's bounding box. Equality and hashing
 * rest on ID alone.
 */
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Graph.CuGraphs;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph;
using QUADATO.Harness.Common.Extensions;
using System;
using System.Collections.Generic;
using QUADATO.Harness.MathLib.Extensions;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using System.Collections.ObjectModel;

namespace QUADATO.Harness.ProjectCore.CableUnitGraph
{
    public class CuLayoutGraphNode : CuGraphNode
    {
        /// <summary>
        /// Direct neighbours only. They are filled through AddPredecessor and AddSuccessor and
        /// exposed read-only, so callers cannot change them except through those methods.
        /// </summary>
        [NonSerialized] protected CuLayoutGraphNodesList _predecessors;
        [NonSerialized] protected CuLayoutGraphNodesList _successors;

        /// <summary>
        /// Nullable: it stays null unless a constructor or the OccType setter gives it a value.
        /// </summary>
        [NonSerialized] protected OCC_TYPE? _occType;
        public LayoutNodeTypeEnum NodeType { get; set; }
        public LayoutPos Position { get; set; }

        [NonSerialized] protected CuLayoutGraph _graph;

        public EdgePower LinePower { get; set; }
        public float ChildrenHeight { get; set; }
        /// <summary>
        /// Wraps the live list rather than a snapshot, so later AddPredecessor or ClearPredecessors
        /// calls show through an enumeration already held.
        /// </summary>
        public IEnumerable<CuLayoutGraphNode> Predecessors => new ReadOnlyCollection<CuLayoutGraphNode>(_predecessors);

        /// <summary>
        /// Breadth-first walk over predecessor links, one wave per distance from this node. The
        /// yielded set makes each node come out once even when paths merge or loop, which lets the
        /// walk end on cyclic links. It is lazy: nothing runs until enumeration, and links changed
        /// mid-walk are seen.
        /// </summary>
        public IEnumerable<CuLayoutGraphNode> PredecessorsAll
        {
            get
            {
                CuLayoutGraphNodesHashSet wave = LayoutGraphUtilities.ToNodesHashSet(Predecessors);
                var yieldedPredecessors = new CuLayoutGraphNodesHashSet();

                while (wave.Count > 0)
                {
                    var nextWave = new CuLayoutGraphNodesHashSet();

                    foreach (var predecessor in wave)
                    {
                        // Only a node not seen before feeds the next wave. Without this test a
                        // cycle would refill the wave forever.
                        if (!yieldedPredecessors.Contains(predecessor))
                        {
                            nextWave.AddRange(predecessor.Predecessors);
                            yield return predecessor;
                        }
                        yieldedPredecessors.AddSafe(predecessor);
                    }
                    wave = nextWave;
                }
            }
        }

        /// <summary>
        /// Same breadth-first walk as PredecessorsAll, following successor links instead.
        /// </summary>
        public IEnumerable<CuLayoutGraphNode> SuccessorsAll
        {
            get
            {
                CuLayoutGraphNodesHashSet wave = LayoutGraphUtilities.ToNodesHashSet(Successors);
                var yieldedSuccessors = new CuLayoutGraphNodesHashSet();

                while (wave.Count > 0)
                {
                    var nextWave = new CuLayoutGraphNodesHashSet();
                    foreach (var successor in wave)
                    {
                        if (!yieldedSuccessors.Contains(successor))
                        {
                            nextWave.AddRange(successor.Successors);
                            yield return successor;
                        }
                        yieldedSuccessors.AddSafe(successor);
                    }
                    wave = nextWave;
                }
            }
        }

        public IEnumerable<CuLayoutGraphNode> Successors => new ReadOnlyCollection<CuLayoutGraphNode>(_successors);

        public int PredecessorsCount => _predecessors.Count;

        public int SuccessorsCount => _successors.Count;

        #region height

        /// <summary>
        /// Calculate node height 
        /// </summary>
        /// <param name="marginRatio">Margin ratio for: top, bootom, left, right</param>
        /// <returns>0.01f for leading part, 2*0.01f for pin otherwise node height for Component</returns>
        public float Height(float marginRatio, FlexCableDrawing _organizer)
        {
            // Starts from a 0.01 margin. For a connectable object with a valid box taller than
            // 0.01, the margin becomes box height times the ratio; for example, height 20 and
            // ratio 0.1 give 2. A non-pin point with a 2D renderable then replaces it with its
            // symbol height times the ratio. A pin doubles whatever margin it has, so 0.01 becomes
            // 0.02.
            OccCConnectableObject cdType = _organizer.GetOccurrenceByID(ID) as OccCConnectableObject;
            float margin = 0.01f;
            if (cdType != null)
            {
                // BoundingBox resolves through Graph.CableDrawing, not through the organizer
                // argument, so Graph must be set here.
                var box = BoundingBox;
                if (box.IsValid() && box.Height > margin)
                {
                    margin = box.Height * marginRatio;
                }
            }
            OccCPoint node = _organizer.GetOccurrenceByID(ID) as OccCPoint;
            if (node != null && !(node is OccCPin))
            {
                BaseTransform2DLayerRenderable symbol = node.GetRenderable() as BaseTransform2DLayerRenderable;
                if (symbol != null)
                    margin = symbol.BoundingBox.Height * marginRatio;
            }

            if (node is OccCPin)
            {
                margin = margin * 2;
            }

            return margin;
        }

        /// <summary>
        /// Get graph node bounding box
        /// </summary>
        public Box BoundingBox
        {
            get
            {
                // Returns Box.Invalid when the occurrence is not a connectable object or has no
                // symbol or renderable, so callers test IsValid before reading sizes.
                return (Graph.CableDrawing.GetOccurrenceByID(ID) as OccCConnectableObject)?.Symbol?.GetRenderable()?.BoundingBox ?? Box.Invalid;
            }
        }
        #endregion
        public override string DebuggerDisplay => $"{base.DebuggerDisplay} '{Name}'";

        /// <summary>
        /// Gets or sets the graph that own the node.
        /// </summary>
        /// <value>The instance of <see cref="CuLayoutGraph"/>.</value>
        public CuLayoutGraph Graph { get => _graph; set => _graph = value; }

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CuLayoutGraphNode"/> class.
        /// </summary>
        public CuLayoutGraphNode() : base(null, string.Empty)
        {
            // Every other constructor chains here, so the two neighbour lists and Position always
            // exist after construction.
            Position = new LayoutPos();
            _predecessors = new CuLayoutGraphNodesList();
            _successors = new CuLayoutGraphNodesList();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CuLayoutGraphNode"/> class.
        /// </summary>
        /// <param name="id">The node identifier.</param>
        /// <param name="name">The node name.</param>
        public CuLayoutGraphNode(String id, string name) : this()
        {
            _id = id;
            _name = name;
        }
        public CuLayoutGraphNode(String id, string name, OCC_TYPE occType) : this(id, name)
        {
            _occType = occType;
        }

        public CuLayoutGraphNode(String id, string name, LayoutNodeTypeEnum nodeType) : this(id, name)
        {
            this.NodeType = nodeType;
        }
        public CuLayoutGraphNode(String id, string name, LayoutNodeTypeEnum nodeType, OCC_TYPE occType) : this(id, name, nodeType)
        {
            _occType = occType;
        }
        #endregion

        /// <summary>
        /// Adds the predecessor.
        /// </summary>
        /// <param name="predecessor">The predecessor.</param>
        /// <remarks>Predecessor is added only if predecessors do not have given predecessor.</remarks>
        public void AddPredecessor(CuLayoutGraphNode predecessor)
        {
            // Skips a node whose ID is already listed. It also refuses a node that already has
            // this node as its predecessor, so two nodes never list each other as predecessors.
            // The reverse successor link is not added here.
            if (_predecessors.All(pred => pred.ID != predecessor.ID)
                && predecessor.Predecessors.All(pred => pred.ID != this.ID))
            {
                _predecessors.Add(predecessor);
            }
        }

        /// <summary>
        /// Clears the predecessors.
        /// </summary>
        public void ClearPredecessors()
        {
            _predecessors.Clear();
        }


        /// <summary>
        /// Adds the succecessor.
        /// </summary>
        /// <param name="successor">The succecessor.</param>
        public void AddSuccessor(CuLayoutGraphNode successor)
        {
            // Only duplicate IDs are checked. Unlike AddPredecessor there is no reverse-link test,
            // and no predecessor link is added on the other node.
            if (_successors.All(pred => pred.ID != successor.ID))
            {
                _successors.Add(successor);
            }
        }

        /// <summary>
        /// Clears the successors.
        /// </summary>
        public void ClearSuccessors()
        {
            _successors.Clear();
        }
        /// <summary>
        /// Sets the position.
        /// </summary>
        /// <param name="cableDrawing">The instance of <see cref="FlexCableDrawing"/>.</param>
        /// <param name="position">The position.</param>
        public virtual void SetPosition(FlexCableDrawing cableDrawing, Point3 position, LeadingPartEndNodeMovementMode endNodeMovementNode = LeadingPartEndNodeMovementMode.DoNotMove)
        {
            // The old position is read before anything moves, because the table offsets and the
            // shrink-tube shift further down are measured from it.
            var occurrence = cableDrawing.GetOccurrenceByID(ID);
            //****CUSTOM RENDERABLE******
            var topLeftOLD = GetPosition(cableDrawing);
            HashSet<string> items = new HashSet<string>();
            var moveToNewPosition = Vector3.Invalid;
            bool isTransformationNeeded = true;

            // For a library entity with a connection point, the move vector runs from that point
            // to the target. The IDs of its non-decoration symbols are collected so their
            // nailboard items follow at the end.
            if (occurrence is OccCPointLibEntityWithConnPnt)
            {
                var cu = occurrence as OccCPointLibEntityWithConnPnt;
                var connectinPoint = (Point3)cu.Translation;
                moveToNewPosition = new Vector3(connectinPoint, position);
                foreach (var item in cu.Symbols.WhereNotIsType(typeof(OccNDecorationSet)))
                {
                    items.Add(item.ID);
                }
            }
            //****SYMBOL TRANSLATION******
            if (!moveToNewPosition.IsValid())
            {
                // Nothing has moved yet, so this is the same position as topLeftOLD; the vector
                // then runs from the current position to the target.
                var topLeftNEW = (Point3)GetPosition(cableDrawing);
                if (topLeftNEW.IsValid())
                {
                    moveToNewPosition = new Vector3(topLeftNEW, position);
                }
            }

            //****CONNECTION POINTS SYMBOL******
            if (endNodeMovementNode == LeadingPartEndNodeMovementMode.DoNotMove && occurrence is OccCLeadingPartEndNode && (occurrence as OccCLeadingPartEndNode).LeadingPart != null)
            {
                // An end node attached to a leading part is left untouched under DoNotMove. The
                // vector work above has no effect in this case.
                return;
            }

            if (occurrence is OccCPoint)
            {
                // Points take the exact target translation. The later decoration block is skipped
                // for them, so their decorations are not moved twice.
                isTransformationNeeded = false;

                OccCPoint point = occurrence as OccCPoint;

                OccCLeadingPartEndNode endNode = (occurrence as OccCLeadingPartEndNode);
                
                if(endNode != null && endNodeMovementNode == LeadingPartEndNodeMovementMode.MoveAndMoveLeadingPart && endNode.LeadingPart != null)
                {
                    ((OccCLeadingPartEndNode)occurrence).SetTranslationWithLeadingPart(position.ToPoint2());
                }
                else
                {
                    point.Translation = (Vector3)position; // not natural intuitive way for moving
                }
                // Linked entity IDs are gathered so the nailboard step at the end moves them by
                // the same vector.
                foreach (var item in point.LinkedEntities)
                {
                    items.Add(item.ID);
                }
            }

            //****COMPONENT SYMBOL AND TITLE******
            if (occurrence is OccCSpecialComponentBase comp)
            {
                // Special components relayout their pin control points and realign the decorations
                // of all tables and symbols. The shrink tube then shifts by the old-to-new offset.
                comp.LayoutPinControlPoints();
                foreach (var table in CableDrawingUtilities.OccGetTables(occurrence))
                {
                    if (table is OccNCommonTable)
                    {
                        (table as OccNCommonTable).AsDecorable.DecorationOccurrence.DecorationManager.AlignDecorations((table as OccNCommonTable).AsDecorable);
                    }
                    else if (table is OccNTable)
                    {
                        (table as OccNTable).AsDecorable.DecorationOccurrence.DecorationManager.AlignDecorations((table as OccNTable).AsDecorable);
                    }
                }

                foreach (var symbol in CableDrawingUtilities.OccGetSymbols(occurrence))
                {
                    symbol.AsDecorable.DecorationOccurrence.DecorationManager.AlignDecorations(symbol.AsDecorable);
                }

                comp.ShrinkTubeOverlap?.TranslateBy((position - (Point3)topLeftOLD).ToVector2());
            }

            if (occurrence is OccCConnectableObject)
            {
                // The symbol and its point are placed at the target, and the vector from the
                // symbol's old translation is applied to every non-null NbSymbols item and the
                // shrink overlap. Without a symbol that vector stays zero, so they do not move.
                OccCConnectableObject cConObj = occurrence as OccCConnectableObject;
                var symb = cConObj.Symbol;
                Vector2 vectorTranslation = Vector2.Zeros;
                if (symb != null)
                {
                    vectorTranslation = new Vector2((Point3)symb.Translation, position);
                    symb.Translation = (Vector3)position;
                    if (symb.Point != null)
                    {
                        symb.Point.Translation = (Vector3)position;
                    }
                    symb.LayoutPinControlPoints();
                }

                foreach (var item in (occurrence as OccCConnectableObject).NbSymbols)
                {
                    if (item != null)
                    {
                        item.Translation = item.Translation + vectorTranslation.ToVector3();
                    }
                }
                cConObj.ShrinkOverlap?.TranslateBy(vectorTranslation);
            }

            ///****DECORATION******
            if (occurrence is IDecorableOccurrence && isTransformationNeeded)
            {
                // Decorations move by the vector when one exists and are placed straight at the
                // target otherwise.
                var decoration = (occurrence as IDecorableOccurrence).DecorationOccurrence;
                if (decoration != null)
                {
                    if (moveToNewPosition.IsValid())
                    {
                        decoration.TransformBy(moveToNewPosition);
                    }
                    else
                        decoration.Translation = (Vector3)position;
                }
            }

            // Tables of components other than special ones move by the old-to-new offset. Special
            // components had their tables realigned above instead.
            if (topLeftOLD.IsValid() && !(occurrence is OccCSpecialComponentBase))
            {
                foreach (var table in CableDrawingUtilities.OccGetTables(occurrence))
                {
                    if (table is OccNCommonTable)
                    {
                        (table as OccNCommonTable).Translation_VH = CableDrawingUtilities.ToValueHolderList(CableDrawingUtilities.FromValueHolderList((table as OccNCommonTable).Translation_VH) + new Vector2((Point3)topLeftOLD, position));
                    }
                    else if (table is OccNTable)
                    {
                        (table as OccNTable).TransformBy(new Vector3((Point3)topLeftOLD, position));
                    }
                }
            }

            ///****COMPONENT PIN NUMBERS******
            if (cableDrawing != null && moveToNewPosition.IsValid())
            {
                // Each collected ID that resolves to a nailboard occurrence moves by the vector.
                // IDs of other kinds are skipped through the null-conditional call.
                foreach (var item in items)
                {
                    (cableDrawing.GetOccurrenceByID(item) as OccBaseNailboard)?.TransformBy(moveToNewPosition);
                }
            }
        }

        /// <summary>
        /// The direction argument is not read. After the general move, a connectable object's
        /// symbol pins are laid out once more.
        /// </summary>
        public virtual void SetPosition(FlexCableDrawing organizer, Point3 position, DirectionEnum direction, LeadingPartEndNodeMovementMode endNodeMovementMode)
        {
            SetPosition(organizer, position, endNodeMovementMode);
            var occurrence = organizer.GetOccurrenceByID(ID);
            // set position of pins in OccCConnectableObject
            if (occurrence is OccCConnectableObject)
            {
                var occObject = ((OccCConnectableObject)occurrence).Symbol;
                if (occObject != null)
                {
                    occObject.LayoutPinControlPoints();
                }
            }
        }

        /// <summary>
        /// Points report their own translation and connectable objects their symbol's. Anything
        /// else returns Point2.Invalid, as does a connectable object without a symbol.
        /// </summary>
        public virtual Point2 GetPosition(FlexCableDrawing organizer)
        {
            // Resolved anew on every call, so it reflects moves made through SetPosition.
            var occurrence = organizer.GetOccurrenceByID(ID);
            if (occurrence is OccCPoint)
            {
                return ((OccCPoint)occurrence).Translation.ToPoint2();
            }
            else if (occurrence is OccCConnectableObject && ((OccCConnectableObject)occurrence).Symbol != null)
            {
                return ((OccCConnectableObject)occurrence).Symbol.Translation.ToPoint2();
            }
            return Point2.Invalid;
        }
        public virtual bool IsEndPoint(FlexCableDrawing organizer)
        {
            // Any connectable object counts as an end point. A special component counts only when
            // the node was typed Endpoint.
            var occurrence = organizer.GetOccurrenceByID(ID);
            if (occurrence is OccCConnectableObject)
            {
                return true;
            }
            else if (occurrence is OccCSpecialComponentBase && this.NodeType == LayoutNodeTypeEnum.Endpoint)
            {
                return true;
            }
            return false;
        }

        public BaseOccurrence GetOccurrence(FlexCableDrawing organizer)
        {
            if (organizer == null)
                return null;

            return organizer.GetOccurrenceByID(ID);
        }

        protected BaseOccurrence _occurrence;
        /// <summary>
        /// Resolves through the graph's drawing, or by the controller lookup if that fails, and
        /// caches the first non-null result. A null result is not cached, so later reads try again.
        /// </summary>
        public BaseOccurrence Occurrence
        {
            get
            { 
                if (_occurrence == null)
                {
                    _occurrence = Graph?.CableDrawing?.GetOccurrenceByID(ID)?? SelfControler<BaseOccurrence>.FindInstance(ID);                   
                }
                return _occurrence;
            }
        }

        protected override CuGraphNode CreateInstance(IIDentifiable nodeObject, string name)
        {
            return new CuLayoutGraphNode(nodeObject.ID, name);
        }
        public override string ToString()
        {
            return Name;
        }
        /// <summary>
        /// Identity is the ID alone, so two node objects for the same occurrence compare equal and
        /// collapse in hash sets.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            CuLayoutGraphNode n = obj as CuLayoutGraphNode;
            if (n != null && n.ID == ID)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// The ID must be set before a node is hashed; the parameterless constructor leaves it
        /// null.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        /// <summary>
        /// Null, not empty, while no graph owns the node.
        /// </summary>
        public IEnumerable<CuLayoutGraphEdge> Edges => Graph?.GetAllEdges(this);

        public OCC_TYPE? OccType { get => _occType; set => _occType = value; }

        /// <summary>
        /// The clone keeps ID, name, node type and Position. Neighbour lists start empty, and
        /// Graph, OccType, LinePower and the cached occurrence are not carried over.
        /// </summary>
        public override object Clone() => new CuLayoutGraphNode() { _id = ID, _name = Name, NodeType = NodeType, Position = Position };
    }
}
