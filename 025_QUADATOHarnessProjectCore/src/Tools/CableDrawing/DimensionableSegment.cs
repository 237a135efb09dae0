/*
 * Builds a chain of drawing segments that share end points, so that the chain can be dimensioned
 * as one run. The chain starts from one segment and grows at either free end through Add, which
 * keeps _startId and _endId on the outward ends. End1, End2, CalculateLength and the direction
 * properties rely on that order, from the start end at index 0 to the end end at the last index.
 * The horizontal direction comes from every segment's calculated direction. The vertical placement
 * of a dimension comes from the layout graph, or else from the end positions and the neighbouring
 * segments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    public class DimensionableSegment
    {
        /// <summary>
        /// Ordered so that index 0 holds End1 and the last index holds End2; each adjacent pair of
        /// segments shares a point.
        /// </summary>
        private List<OccCSegment> _segments;
        /// <summary>
        /// ID of the free point at the start of the chain, which is not necessarily the FirstPoint
        /// of _segments[0].
        /// </summary>
        private string _startId;
        private string _endId;

        private FlexCableDrawing _cDrawing;

        public FlexCableDrawing CableDrawing
        {
            get { return _cDrawing; }
            set { _cDrawing = value; }
        }

        /// <summary>
        /// The new chain holds one segment; its FirstPoint becomes the start end and its LastPoint
        /// the end end.
        /// </summary>
        public DimensionableSegment(OccCSegment first, FlexCableDrawing cableDrawing )
        {
            _segments = new List<OccCSegment>();
            _segments.Add( first );
            _startId = first.FirstPoint.ID;
            _endId = first.LastPoint.ID;
            _cDrawing = cableDrawing;
        }

        /// <summary>
        /// Attaches the segment only when the point it shares with a chain end is a library entity
        /// point with a connection point. A segment that touches no end, or touches through another
        /// kind of point, is rejected and false is returned.
        /// </summary>
        public bool AddForWireSegment(OccCSegment segment)
        {
            var matches = FindMatchingPoints(segment);

            if (matches != null && matches.Item1 != null && matches.Item1 is OccCPointLibEntityWithConnPnt)
            {
                return Add( segment );
            }

            return false;
        }

        /// <summary>
        /// Item1 is the segment's point that meets a chain end, and Item2 is the chain's own point
        /// at that end. The start end is tested before the end end, and FirstPoint before
        /// LastPoint, so a segment touching both ends reports the start match. Returns null when no
        /// ID matches.
        /// </summary>
        public Tuple<OccCPoint,  OccCPoint> FindMatchingPoints(OccCSegment segment)
        {
            string id1 = segment.FirstPoint.ID;
            string id2 = segment.LastPoint.ID;
            if (id1 == _startId)
            {
                return new Tuple<OccCPoint, OccCPoint>( segment.FirstPoint, _segments[0].FirstPoint.ID == id1 ? _segments[0].FirstPoint : _segments[0].LastPoint );
            }

            if (id2 == _startId)
            {
                return new Tuple<OccCPoint, OccCPoint>(segment.LastPoint, _segments[0].FirstPoint.ID == id2 ? _segments[0].FirstPoint : _segments[0].LastPoint);
            }

            if (id1 == _endId)
            {
                return new Tuple<OccCPoint, OccCPoint>(segment.FirstPoint, _segments[_segments.Count - 1].FirstPoint.ID == id1 ? _segments[_segments.Count - 1].FirstPoint : _segments[_segments.Count - 1].LastPoint);
            }

            if (id2 == _endId)
            {
                return new Tuple<OccCPoint, OccCPoint>(segment.LastPoint, _segments[_segments.Count - 1].FirstPoint.ID == id2 ? _segments[_segments.Count - 1].FirstPoint : _segments[_segments.Count - 1].LastPoint);
            }

            return null;
        }

        /// <summary>
        /// Attaches the segment at whichever free end shares an ID with it, and moves that end to
        /// the segment's other point. Example: for chain A–B with start A and end B, adding C–A
        /// matches its LastPoint with the start, so C–A is inserted at index 0 and the start
        /// becomes C. Returns false, with no change, when no end matches.
        /// </summary>
        public bool Add(OccCSegment segment)
        {
            if (segment.FirstPoint.ID == _startId)
            {
                _segments.Insert( 0, segment );
                _startId = segment.LastPoint.ID;
                return true;
            }
            else if (segment.LastPoint.ID == _startId)
            {
                _segments.Insert( 0, segment );
                _startId = segment.FirstPoint.ID;
                return true;
            }
            else if (segment.FirstPoint.ID == _endId)
            {
                _segments.Add( segment );
                _endId = segment.LastPoint.ID;
                return true;
            }
            else if (segment.LastPoint.ID == _endId)
            {
                _segments.Add( segment );
                _endId = segment.FirstPoint.ID;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Attaches each segment that has a connectable object at either point, provided it touches
        /// a free end. The Add result is ignored, so segments that don't touch are skipped
        /// silently. Input order matters, since a segment only fits once its neighbour has been
        /// added.
        /// </summary>
        public void ExtendWithUncoveredLengths(IEnumerable<OccCSegment> wireSegments)
        {
            foreach (var segment in wireSegments)
            {
                if (segment.FirstPoint.ConnectableObject != null || segment.LastPoint.ConnectableObject != null)
                {
                    this.Add(segment);
                }
            }
        }

        /// <summary>
        /// Walks from the chain end that holds basePoint toward toPoint, adding whole segment
        /// lengths and including the segment that touches toPoint. Only the first segment is
        /// checked for basePoint; otherwise the walk starts at the last segment. Example: for
        /// lengths 10, 20 and 30, with basePoint on the first segment and toPoint at the far point
        /// of the second, the result is 30. If toPoint is never met the full length is returned,
        /// and an empty chain gives NaN.
        /// </summary>
        public float CalculateLength(OccCPoint basePoint, OccCPoint toPoint)
        {
            if (_segments.Count > 0)
            {
                String baseId = basePoint.ID;
                String toId = toPoint.ID;

                int i = _segments[0].FirstPoint.ID == baseId || _segments[0].LastPoint.ID == baseId ? 0 : _segments.Count - 1;
                int inc = i == 0 ? 1 : -1;
                float length = 0;

                while (i >= 0 && i < _segments.Count)
                {
                    length += _segments[i].Length;
                    if (_segments[i].FirstPoint.ID == toId || _segments[i].LastPoint.ID == toId)
                        return length;
                    i += inc;
                }

                return length;
            }
            else
            {
                return float.NaN;
            }
        }

        /// <summary>
        /// Start end of the chain, picked from the first segment by matching _startId.
        /// </summary>
        public OccCPoint End1
        { 
            get
            {
                var first = _segments[0].FirstPoint;
                var last = _segments[0].LastPoint;
                if (first.ID == _startId)
                    return first;
                return last;
            }
        }

        public OccCPoint End2
        {
            get
            {
                var first = _segments[_segments.Count - 1].FirstPoint;
                var last = _segments[_segments.Count - 1].LastPoint;
                if (first.ID == _endId)
                    return first;
                return last;
            }
        }

        /// <summary>
        /// The end with the smaller x; when both ends have equal x, LeftPoint and RightPoint both
        /// return End1.
        /// </summary>
        public OccCPoint LeftPoint
        {
            get
            {
                if (End1.Translation.x <= End2.Translation.x)
                    return End1;
                return End2;
            }
        }

        public OccCPoint RightPoint
        {
            get
            {
                if (End1.Translation.x >= End2.Translation.x)
                    return End1;
                return End2;
            }
        }

        public IEnumerable<OccCSegment> Segments
        {
            get { return _segments; }
        }

        public int Count
        {
            get { return _segments.Count; }
        }

        /// <summary>
        /// Left when every segment runs left, Right when every segment runs right, and Left for a
        /// mixed or empty chain.
        /// </summary>
        public DirectionEnum Direction
        {
            get
            {
                if (this.ToLeft)
                    return DirectionEnum.Left;
                if(ToRight)
                    return DirectionEnum.Right;
                
                return DirectionEnum.Left;
            }
        }

        public bool ToLeft
        { 
            get
            {
                if (Count > 0)
                    return _segments.All(seg => seg.CalculatedDirection == DirectionEnum.Left);
                return false;
            }
        }

        public bool ToRight
        { 
            get
            {
                if (Count > 0)
                    return _segments.All(seg => seg.CalculatedDirection == DirectionEnum.Right);
                return false;
            }
        }

        /// <summary>
        /// True for a non-empty chain whose segments run in more than one direction.
        /// </summary>
        public bool CenterPart => Count > 0 && !ToLeft && !ToRight;

        public float Length
        {
            get
            {
                return _segments?.Sum( seg => seg.Length ) ?? 0;
            }
        }

        /// <summary>
        /// Finds the chain's branch in End1's layout graph and decides on which side of the centre
        /// main node the dimension goes. An end with a connectable object is looked up by that
        /// object's ID. No graph, or an edge on the main line, gives Down. Ends missing from the
        /// graph, or a missing route or centre point, fall back to VerticalDirection.
        /// </summary>
        public VerticalDirectionEnum GetVerticalDirectionForDimLayout(FlexCableDrawing cDrawing)
        {
            var graph = _cDrawing != null ? cDrawing.GetLayoutGraph( End1 ) : null;
            if (graph == null)
            {
                return VerticalDirectionEnum.Down;
            }
            var node1 = !End1.HasConnectableObject ? graph.GetNodeByID( End1.ID ) : graph.GetNodeByID( End1.ConnectableObject.ID );
            var node2 = !End2.HasConnectableObject ? graph.GetNodeByID( End2.ID ) : graph.GetNodeByID( End2.ConnectableObject.ID );
            if (node1 == null || node2 == null)
            {
                return this.VerticalDirection;
            }
            if (graph.IsEdgeMainEdge(node1.ID, node2.ID))
            {
                return VerticalDirectionEnum.Down;
            }
            // The centre node is the left or the right main node, depending on the side that node1
            // lies on.
            var centerNode = graph.GetSideForNode( node1.ID ) == DirectionEnum.Left ? graph.LeftMainNode : graph.RightMainNode;


            List<CuLayoutGraphNode> route = null;
            if (node1.ID == centerNode.ID)
            {
                route = graph.FindRoute( node2, centerNode );
            }
            else if(node2.ID == centerNode.ID)
            {
                route = graph.FindRoute( node1, centerNode );
            }
            else if(graph.IsFurtherFromCenter(node2.ID, node1.ID, cDrawing))
            {
                route = graph.FindRoute( node1, centerNode );
            }
            else
            {
                route = graph.FindRoute( node2, centerNode );
            }


            var centerPoint = CableDrawingUtilities.GetPointForLayoutNode( centerNode.ID, _cDrawing );
            if (route == null  || centerPoint == null)
            {
                return this.VerticalDirection;
            }

            // The first route node that is a point in the drawing decides the result: a y greater
            // than the centre point's gives Up, anything else gives Down.
            for (int i = 0; i < route.Count; i++)
            {
                if (cDrawing.GetOccurrenceByID( route[i].ID ) is OccCPoint connPoint)
                {
                    if (connPoint.Translation.y > centerPoint.Translation.y)
                    {
                        return VerticalDirectionEnum.Up;
                    }
                    else
                    {
                        return VerticalDirectionEnum.Down;
                    }
                }
            }
            return VerticalDirectionEnum.Down;
        }


        public override string ToString()
        {
            if (End1 != null && End2 != null)
            {
                return End1.ToString() + " - " + End2.ToString() + this.Length.ToString();
            }
            return base.ToString();
        }


        /// <summary>
        /// Derived from the end positions and the neighbouring segments. Ends at equal y take their
        /// direction from connected segments; otherwise the slope and the run direction decide, and
        /// a mixed chain gives Unset.
        /// </summary>
        public VerticalDirectionEnum VerticalDirection
        {
            get
            {
                var ep1 = End1 != null ? End1.Translation.ToPoint2() : Point2.Invalid;
                var ep2 = End1 != null ? End2.Translation.ToPoint2() : Point2.Invalid;
                if (!ep1.IsValid() || !ep2.IsValid())
                {
                    return VerticalDirectionEnum.Unset;
                }

                if (_segments.Count == 1 && _segments[0].IsWiresSegment && ep1.y.Equals(ep2.y) || ep1.y.Equals(ep2.y))
                {
                    // For a horizontal run, follows neighbouring segments away from the run: to
                    // the right for a left-running segment, to the left for a right-running one.
                    // The walk stops when no neighbour is found or the neighbour has no vertical
                    // direction. The last segment reached supplies the result, with Down when it
                    // has none.
                    var wireSeg = _segments[0];
                    if (wireSeg.Direction == DirectionEnum.Left)
                    {
                        while (wireSeg != null && wireSeg.RightEnd != null)
                        {
                            var conSeg = wireSeg.RightEnd.Segments.Where(seg => seg != wireSeg && seg.GetOtherPoint( wireSeg.RightEnd ).Translation.x > wireSeg.RightEnd.Translation.x ).ToList().
                                                        FirstOrDefault();
                            if (conSeg == null || conSeg.VerticalDirection == VerticalDirectionEnum.Unset)
                            {
                                break;
                            }
                            wireSeg = conSeg;
                        }
                        if (wireSeg.VerticalDirection == VerticalDirectionEnum.Unset)
                        {
                            return VerticalDirectionEnum.Down;
                        }
                        else
                        { 
                            return wireSeg.VerticalDirection;
                        }                        
                    }
                    else if (wireSeg.Direction == DirectionEnum.Right)
                    {
                        while (wireSeg != null && wireSeg.RightEnd != null)
                        {
                            var conSeg = wireSeg.LeftEnd.Segments.Where(seg => seg != wireSeg && seg.GetOtherPoint( wireSeg.LeftEnd ).Translation.x < wireSeg.LeftEnd.Translation.x ).ToList().
                                                        FirstOrDefault();
                            if (conSeg == null || conSeg.VerticalDirection == VerticalDirectionEnum.Unset)
                            {
                                break;
                            }
                            wireSeg = conSeg;
                        }
                        if (wireSeg.VerticalDirection == VerticalDirectionEnum.Unset)
                        {
                            return VerticalDirectionEnum.Down;
                        }
                        else
                        { 
                            return wireSeg.VerticalDirection;
                        }
                    }
                }
                // For a left run, the result is Down when the right end has the larger y and Up
                // when the left end has. For example, ep1 at (10,5) and ep2 at (0,2) gives Down.
                // Equal y gives Unset.
                if (ToLeft)
                {
                    if (ep1.x > ep2.x)
                    {
                        if (ep1.y > ep2.y)
                        {
                            return VerticalDirectionEnum.Down;
                        }
                        else if( ep1.y < ep2.y)
                        {
                            return VerticalDirectionEnum.Up;
                        }

                        return VerticalDirectionEnum.Unset;
                    }
                    else
                    {
                        if (ep1.y > ep2.y)
                        {
                            return VerticalDirectionEnum.Up;
                        }
                        else if( ep1.y < ep2.y)
                        {
                            return VerticalDirectionEnum.Down;
                        }

                        return VerticalDirectionEnum.Unset;
                    }
                }
                else if (ToRight)
                {
                    // For a right run the rule is reversed: Down when the left end has the larger
                    // y, and Up when the right end has.
                    if (ep1.x < ep2.x)
                    {
                        if (ep1.y > ep2.y)
                        {
                            return VerticalDirectionEnum.Down;
                        }
                        else if (ep1.y < ep2.y)
                        {
                            return VerticalDirectionEnum.Up;
                        }

                        return VerticalDirectionEnum.Unset;
                    }
                    else
                    {
                        if (ep1.y > ep2.y)
                        {
                            return VerticalDirectionEnum.Up;
                        }
                        else if( ep1.y < ep2.y)
                        {
                            return VerticalDirectionEnum.Down;
                        }

                        return VerticalDirectionEnum.Unset;
                    }
                }

                // Reached for a chain that runs both ways, or an empty one.
                return VerticalDirectionEnum.Unset;
            }
        }
        
    }
}
