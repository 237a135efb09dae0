/*
 * Records a series of layout-graph states and later renders each one as a numbered PNG image.
 * CreateSnapshot copies each node's stored position (scaled by 1000), name, type and number, plus
 * every edge, into a new OldLayoutApplicationSnapshot appended to a list; an overload also marks
 * one node pair whose edge is drawn red. CreateImages replays the list in order through the DXF
 * model taken from the IoC container: it draws labelled circles, lines between them and an
 * optional legend, writes a bitmap, then clears the model. One NodeToNumberTranslator is shared by
 * all snapshots, so a node keeps the same number in every image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using System.Drawing;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Geometries;
using System.Windows;
using Rect = System.Drawing.Rectangle;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph
{
    public class CableDrawingOldLayoutWorkerDebugger
    {
        /// <summary>
        /// Snapshots in creation order; the index in this list becomes the image file name, and the
        /// list is never cleared.
        /// </summary>
        private List<OldLayoutApplicationSnapshot> _snapshots;

        /// <summary>
        /// Shared across all snapshots and also queried again when building legends, so numbers
        /// stay consistent between snapshots and legend text.
        /// </summary>
        private NodeToNumberTranslator _translator;

        public CableDrawingOldLayoutWorkerDebugger()
        {
            _snapshots = new List<OldLayoutApplicationSnapshot>();
            _translator = new NodeToNumberTranslator();
        }

        /// <summary>
        /// Copies the current graph state into a new snapshot appended to the list.
        /// </summary>
        public void CreateSnapshot(CuLayoutGraph graph, CuLayoutGraphPositionsHolder positions, HashSet<string> replacedNodes)
        {
            var snapshot = new OldLayoutApplicationSnapshot();
            int i = 1;
            foreach (var node in graph.GetNodes())
            {
                Point2 position = Point2.Invalid;
                try
                {
                    // Node IDs listed in replacedNodes are looked up by name rather than by node.
                    // If either lookup throws, the message is printed and the node is still
                    // recorded with Point2.Invalid as its position.
                    position = replacedNodes.Contains(node.ID) ? positions.GetStoredPositionByName(node) : positions.GetStoredPosition(node);
                }
                catch (Exception exc)
                {
                    Console.WriteLine(exc.Message);
                }
                // Positions are multiplied by 1000 before storage, so drawing works in the scaled
                // units; for example, a stored position (0.25, 0.1) becomes (250, 100).
                var data = new OldLayoutSnapshotNodeData()
                {
                    Name = node.Name,
                    Number = _translator?.GetNumber(node.ID) ?? i.ToString(),
                    OccType = node.OccType ?? 0,
                    Position = new Point2(position.x * 1000, position.y * 1000),
                    IsLeftMainNode = ReferenceEquals(node, graph.LeftMainNode),
                    IsRightMainNode = ReferenceEquals(node, graph.RightMainNode)
                };
                snapshot.AddNode(node, data);
                i++;
            }
            foreach (var edge in graph.GetAllEdges())
            {
                snapshot.AddEdge(edge.From, edge.To);
            }
            _snapshots.Add(snapshot);
        }

        /// <summary>
        /// Builds a normal snapshot, then tags the two nodes whose connecting edge CreateImages
        /// draws red; the tag goes onto the snapshot just added by the call above.
        /// </summary>
        public void CreateSnapshot(CuLayoutGraph graph, CuLayoutGraphPositionsHolder positions, HashSet<string> replacedNodes,
            CuLayoutGraphNode edgeToHightlightNode1, CuLayoutGraphNode edgeToHightlightNode2)
        {
            CreateSnapshot(graph, positions, replacedNodes);
            _snapshots.Last().EdgeToHighlightNode1 = edgeToHightlightNode1;
            _snapshots.Last().EdgeToHighlightNode2 = edgeToHightlightNode2;
        }

        /// <summary>
        /// Renders every snapshot to outputDir as a zero-padded PNG, reusing one DXF model that is
        /// cleared after each image.
        /// </summary>
        public void CreateImages(string outputDir, NodeDisplayValue displayValue)
        {
            // Pad width is the ceiling of the natural log of the snapshot count; for example, 20
            // snapshots give ln 20 ≈ 3.0, so 3 digits ("000" to "019"). With one snapshot the
            // width is 0 and the file is "0.png".
            int nameLength = (int)Math.Ceiling(Math.Log(_snapshots.Count));
            var hrnsDxfModel = SimpleIoCContainer.GetInstance<IHrnsDxfModel>(null);
            for (int i = 0; i < _snapshots.Count; ++i)
            {
                var circlesDictionary = new Dictionary<CuLayoutGraphNode, float>();
                var snapshot = _snapshots[i];
                foreach (var node in snapshot.Nodes)
                {
                    var data = snapshot[node];
                    if (data != null)
                    {
                        var text = displayValue == NodeDisplayValue.Number ? data.Number : data.Name;
                        // The returned circle radius is kept per node so the edge loop below can
                        // end lines relative to each circle.
                        var r = hrnsDxfModel.DrawTextInCircle(text, data.Position, 5);
                        circlesDictionary[node] = r;
                    }
                }

                foreach (var edge in snapshot.Edges)
                {
                    var firstNode = edge.Item1;
                    var secondNode = edge.Item2;
                    var dataFirst = snapshot[firstNode];
                    var dataSecond = snapshot[secondNode];
                    // Nodes with data are exactly those added to circlesDictionary above, so both
                    // radius lookups below cannot miss once this check passes.
                    if (dataFirst != null && dataSecond != null)
                    {
                        var vector = new Vector2(dataFirst.Position, dataSecond.Position);
                        float r1 = circlesDictionary[firstNode];
                        float r2 = circlesDictionary[secondNode];
                        var pointOnCircumferenceFirst = Math2D.GetRelativePoint(dataFirst.Position, vector, r1);
                        // The vector is negated for the second node, so each endpoint is computed
                        // relative to its own node's position and radius, facing the other node.
                        var pointOnCircumferenceSecond = Math2D.GetRelativePoint(dataSecond.Position, -vector, r2);
                        var color = ShouldEdgeBeHighlighted(edge, snapshot) ? System.Drawing.Color.Red : System.Drawing.Color.Black;
                        hrnsDxfModel.AddLine(pointOnCircumferenceFirst, pointOnCircumferenceSecond, color);
                    }
                }
                // In number mode the numbers alone are ambiguous, so a legend column is placed 20
                // units to the right of the drawing's current maximum bounds. Its first line names
                // the highlighted pair (or "N/A"), followed by one "number - name" line per node.
                if (displayValue == NodeDisplayValue.Number)
                {
                    var texts = snapshot.Nodes.Select(node => $"{_translator.GetNumber(node.ID)} - {GetNodeName(node)}").ToList();
                    texts.Insert(0, $"{snapshot.EdgeToHighlightNode1?.Name ?? "N/A"}-{snapshot.EdgeToHighlightNode2?.Name ?? "N/A"}");
                    var drawingBounds = hrnsDxfModel.GetModelSpaceBounds();
                    var startPoint = drawingBounds.max + new Vector3(20, 0, 0);
                    hrnsDxfModel.AddTextsColumn(texts, startPoint.ToPoint2(), 5);
                }


                var fileName = $"{outputDir}\\{i.ToString().PadLeft(nameLength, '0')}.png";
                // The directory is created before every write, and Clear must follow the output,
                // or the next snapshot would be drawn on top of this one.
                FlexIOBase.CreateDir(outputDir);
                hrnsDxfModel.OutputToBitmap(fileName);
                hrnsDxfModel.Clear();

            }
        }

        /// <summary>
        /// For leading-part end nodes whose part is an OccCLeadingPart, the legend name is
        /// qualified as "PartName.EndName"; all other nodes use their own name.
        /// </summary>
        private string GetNodeName(CuLayoutGraphNode node)
        {
            if(node.Occurrence is OccCLeadingPartEndNode node1)
            {
                var part = node1.LeadingPart as OccCLeadingPart;
                if (part != null)
                {
                    return $"{part.Name}.{node1.Name}";
                }
            }
            return node.Name;
        }

        /// <summary>
        /// Matches the edge against the tagged pair in either direction, by object reference or by
        /// ID. The first condition covers references both ways and IDs in stored order, and the
        /// else-if branch covers IDs in reversed order. When no pair is tagged, ID comparison
        /// yields null on that side and can only match edge nodes whose IDs are also null.
        /// </summary>
        private bool ShouldEdgeBeHighlighted((CuLayoutGraphNode, CuLayoutGraphNode) edge, OldLayoutApplicationSnapshot snapshot)
        {
            if(((ReferenceEquals(edge.Item1, snapshot.EdgeToHighlightNode1) && ReferenceEquals(edge.Item2, snapshot.EdgeToHighlightNode2))
                || (ReferenceEquals(edge.Item2, snapshot.EdgeToHighlightNode1) && ReferenceEquals(edge.Item1, snapshot.EdgeToHighlightNode2)))
                || ((edge.Item1?.ID == snapshot.EdgeToHighlightNode1?.ID) && (edge.Item2?.ID == snapshot.EdgeToHighlightNode2?.ID)))
            {
                return true;
            }
            else if(edge.Item2?.ID == snapshot.EdgeToHighlightNode1?.ID)
            {
                return edge.Item1?.ID == snapshot.EdgeToHighlightNode2?.ID;
            }
            return false;
        }

        /// <summary>
        /// Moves a point from a centre-origin, y-up system into canvas coordinates with y growing
        /// downward. For example, LeftMargin 10, Width 200, TopMargin 5 and Height 100 give centre
        /// (110, 55), so (20, 30) becomes (130, 25).
        /// </summary>
        private System.Drawing.PointF RecalculateNodePosition(System.Drawing.PointF position, Canvas canvas)
        {
            var posX = (float)(canvas.LeftMargin + 0.5 * canvas.Width);
            var posY = (float)(canvas.TopMargin + 0.5 * canvas.Height);
            return new System.Drawing.PointF(posX + position.X, posY - position.Y);
        }        
    }

    /// <summary>
    /// One recorded graph state: node data keyed by node object, edges as an ordered list of pairs,
    /// and an optional highlighted node pair.
    /// </summary>
    public class OldLayoutApplicationSnapshot
    {
        private Dictionary<CuLayoutGraphNode, OldLayoutSnapshotNodeData> _nodeData;
        private List<(CuLayoutGraphNode, CuLayoutGraphNode)> _edges;
        private CuLayoutGraphNode _edgeToHighlightNode1;
        private CuLayoutGraphNode _edgeToHighlightNode2;

        public OldLayoutApplicationSnapshot()
        {
            _nodeData = new Dictionary<CuLayoutGraphNode, OldLayoutSnapshotNodeData>();
            _edges = new List<(CuLayoutGraphNode, CuLayoutGraphNode)>();
        }

        public void AddNode(CuLayoutGraphNode node, OldLayoutSnapshotNodeData nodeData)
        {
            // Adding the same node again replaces its data; edges, by contrast, keep duplicates.
            _nodeData[node] = nodeData;
        }

        public void AddEdge(CuLayoutGraphNode node1, CuLayoutGraphNode node2)
        {
            _edges.Add((node1, node2));
        }

        public IEnumerable<OldLayoutSnapshotNodeData> NodesData => _nodeData.Values.AsReadOnly();

        public IEnumerable<(CuLayoutGraphNode, CuLayoutGraphNode)> Edges => _edges.AsReadOnly();

        public IEnumerable<CuLayoutGraphNode> Nodes => _nodeData.Keys.AsReadOnly();

        public CuLayoutGraphNode EdgeToHighlightNode1 { get => _edgeToHighlightNode1; set => _edgeToHighlightNode1 = value; }
        public CuLayoutGraphNode EdgeToHighlightNode2 { get => _edgeToHighlightNode2; set => _edgeToHighlightNode2 = value; }

        /// <summary>
        /// Returns null for nodes without recorded data instead of throwing; CreateImages relies on
        /// this to skip such nodes and their edges.
        /// </summary>
        public OldLayoutSnapshotNodeData this[CuLayoutGraphNode node]
        {
            get
            {
                if (_nodeData.TryGetValue(node, out var value))
                {
                    return value;
                }
                return null;
            }
        }
    }

    /// <summary>
    /// Page metrics read by RecalculateNodePosition, which uses only LeftMargin, TopMargin, Width
    /// and Height.
    /// </summary>
    public class Canvas
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public double LeftMargin { get; set; }
        public double RightMargin { get; set; }
        public double TopMargin { get; set; }
        public double BottomMargin { get; set; }
        public double ContentWidth { get; set; }
        public double ContentHeight { get; set; }

        public Point2 LeftMainNodePosition { get; set; }
        public Point2 RightMainNodePosition { get; set; }
    }

    public class SnapshotOutlines
    {
        public Point2 LeftMainNodePositions { get; set; }
        public Point2 RightMainNodePosition { get; set; }
        public float Left { get; set; }
        public float Right { get; set; }
        public float Top { get; set; }
        public float Bottom { get; set; }
    }

    /// <summary>
    /// Display data for one node. Text sizes start as Vector2.Invalid, so the size-derived bounds,
    /// widths and radii are meaningful only after CreateSize has measured the strings.
    /// </summary>
    public class OldLayoutSnapshotNodeData
    {
        private string _name;
        private OCC_TYPE _occType;
        private Point2 _position;
        private string _number;
        private Vector2 _nameSize;
        private Vector2 _numberSize;
        private System.Drawing.Font _font;
        private bool _isLeftMainNode;
        private bool _isRightMainNode;

        public OldLayoutSnapshotNodeData()
        {
            _nameSize = Vector2.Invalid;
            _numberSize = Vector2.Invalid;
            // Default font used by CreateSize for measuring; assigning Font before CreateSize
            // changes the measured sizes.
            _font = System.Drawing.SystemFonts.MenuFont;            
        }

        private System.Drawing.Rectangle CreateRectangle(Point2 point, Vector2 size)
        {            
            return new System.Drawing.Rectangle((int)point.x, (int)point.y, (int)size.X, (int)size.Y);
        }

        public void CreateSize(System.Drawing.Graphics graphics)
        {
            // Both name and number are measured with the same font and graphics, so their sizes
            // are comparable.
            var size = graphics.MeasureString(_name, _font);
            _nameSize = new Vector2(size.Width, size.Height);
            size = graphics.MeasureString(_number, _font);
            _numberSize = new Vector2(size.Width, size.Height);
        }
        public string Name { get => _name; set => _name = value; }
        public System.Drawing.Font Font { get => _font; set => _font = value; }
        public OCC_TYPE OccType { get => _occType; set => _occType = value; }
        public Point2 Position { get => _position; set => _position = value; }
        public string Number { get => _number; set => _number = value; }
        public bool IsLeftMainNode { get => _isLeftMainNode; set => _isLeftMainNode = value; }
        public bool IsRightMainNode { get => _isRightMainNode; set => _isRightMainNode = value; }
        public float NumberWidth => Math.Abs(NumberBounds.left - NumberBounds.right);
        public float NameWidth => Math.Abs(NameBounds.left - NameBounds.right);
        public float NumberHeight => Math.Abs(NumberBounds.top - NumberBounds.bottom);
        public float NameHeight => Math.Abs(NameBounds.bottom - NameBounds.top);
        /// <summary>
        /// Half of the larger bound dimension; for example, a measured name of 40×10 gives
        /// NameWidth 40, NameHeight 10 and NameRadius 20.
        /// </summary>
        public float NameRadius => 0.5f * Math.Max(NameHeight, NameWidth);
        public float NumberRadius => 0.5f * Math.Max(NumberHeight, NumberWidth);

        /// <summary>
        /// A square centred on Position whose side is the larger measured number dimension, with
        /// top above bottom (y up); for example, a size of 12×8 gives a 12×12 square and
        /// NumberRadius 6.
        /// </summary>
        public (float left, float top, float right, float bottom) NumberBounds
        {
            get
            {
                var halfBiggerSize = 0.5f * Math.Max(_numberSize.X, _numberSize.Y);
                return (Position.x - halfBiggerSize, Position.y + halfBiggerSize, Position.x + halfBiggerSize, Position.y - halfBiggerSize);
            }
        }

        /// <summary>
        /// A rectangle centred on Position with the measured name's width and height, using the
        /// same y-up top/bottom convention as NumberBounds.
        /// </summary>
        public (float left, float top, float right, float bottom) NameBounds
        {
            get
            {                
                var halfX = 0.5f * _nameSize.X;
                var halfY = 0.5f * _nameSize.Y;
                return (Position.x - halfX, Position.y + halfY, Position.x + halfX, Position.y - halfY);
            }
        }
    }

    /// <summary>
    /// Hands out sequential numbers as strings, starting at "1", the first time each ID is
    /// requested, and returns the same number afterwards.
    /// </summary>
    internal class NodeToNumberTranslator
    {
        private Dictionary<string, string> _nameToNumber;
        private int _lastNumber;


        public NodeToNumberTranslator()
        {
            _nameToNumber = new Dictionary<string, string>();
            _lastNumber = 1;
        }

        /// <summary>
        /// Stores an explicit number for an ID without moving the counter that GetNumber uses for
        /// new IDs.
        /// </summary>
        public void Add(string id, string number)
        {
            _nameToNumber[id] = number;
        }

        /// <summary>
        /// For example, IDs a, b, a yield "1", "2", "1": unknown IDs get the current counter, which
        /// is then post-incremented. A null ID makes the dictionary throw ArgumentNullException.
        /// </summary>
        public string GetNumber(string id)
        {
            if(_nameToNumber.TryGetValue(id, out var retVal))
            {
                return retVal;
            }
            _nameToNumber[id] = _lastNumber.ToString();
            return _lastNumber++.ToString();
        }

        public IEnumerable<string> IDs => _nameToNumber.Keys.AsReadOnly();
    }
}
