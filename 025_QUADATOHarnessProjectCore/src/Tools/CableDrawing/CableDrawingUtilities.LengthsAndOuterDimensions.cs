/*
 * Measures lengths between occurrences on a flex cable drawing and maintains the connection
 * relations that tie an outer dimension to its two points. CalculateLength first tries the control
 * paths both points share and falls back to routes in the layout graph, while
 * CalculateLengthByLongestPath takes the longest wire segment joining the two points.
 * AdjustLengthBy adds offsets for symbol dimension points and for half the width of entities
 * dimensioned at their left or right edge, using the layout graph's sides, branches and directions
 * to choose the sign. An outer dimension's relation order stores both the dimension end and the
 * dimension point type: the sign bit marks end one and the remaining bits hold the type, which
 * OuterDimRelCreateOrder encodes and the OuterDim getters decode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing {
    static public partial class CableDrawingUtilities {

        /// <summary>
        /// Returns NaN when either input is null or the two do not share the same FlexCableDrawing
        /// organizer. Otherwise it prefers the shortest distance along a shared control path and
        /// only then uses a layout route.
        /// </summary>
        static public float CalculateLength(BaseOccurrence point1, BaseOccurrence point2, CuLayoutGraph layoutGraph){
            if( (point1 == null ) || ( point2 == null )) {
                return float.NaN;
            }
            FlexCableDrawing cdOrgnz = point1.ParentOrganizer as FlexCableDrawing;
            if( ( cdOrgnz == null ) || ( cdOrgnz != point2.ParentOrganizer ) ) {
                return float.NaN;
            }
            // A connectable object is measured at its Point. An input that is neither that nor an
            // OccCPoint leaves the value null and skips straight to the layout-graph search below.
            OccCPoint cpoint1 = ( point1 is OccCConnectableObject ) ? ((OccCConnectableObject) point1).Point : point1 as OccCPoint;
            OccCPoint cpoint2 = (point2 is OccCConnectableObject) ? ((OccCConnectableObject)point2).Point : point2 as OccCPoint;
            OccurrenceIDComparer idComparer = new OccurrenceIDComparer();
            if( (cpoint1 != null) && ( cpoint2 != null ) ) {
                // Both sets use the same comparer, so IntersectWith matches paths by that
                // comparer's equality rather than by reference.
                HashSet<OccCControlPath> crpath1 = CpointGetAllControlPaths( cpoint1 ).ToHashSet(idComparer);
                HashSet<OccCControlPath> crpath2 = CpointGetAllControlPaths( cpoint2 ).ToHashSet(idComparer);
                crpath1.IntersectWith( crpath2 );
                // Cables are dropped from the candidates, so a distance is never taken along an
                // OccCCable path here.
                HashSet<OccCControlPath> connectableObjectsAtPoint = crpath1.Where(path => path is OccCCable).ToHashSet(new OccurrenceIDComparer());
                crpath1.ExceptWith(connectableObjectsAtPoint);
                // When a shield wire and a shield both connect the points, any shield whose
                // ShieldWire is in the set is removed, so the distance is measured on the wire
                // itself. For example, shield S with S.ShieldWire == W and W in the set leaves
                // only W.
                if( crpath1.OfType<OccCCableShieldWire>().Any() && crpath1.OfType<OccCShield>().Any()) {
                    List<OccCCableShieldWire> shieldWires = crpath1.OfType<OccCCableShieldWire>().ToList();
                    List<OccCShield> shieldsToRemove = crpath1.OfType<OccCShield>().Where( shield => shieldWires.Contains( shield.ShieldWire )).ToList();
                    crpath1.RemoveWhere( item => shieldsToRemove.Contains( item ) );

                }
                // The shortest valid distance wins: for path results 120, NaN and 80, the invalid
                // one is skipped and 80 is returned. If no path gives a valid value, control falls
                // through to the layout route search.
                if( crpath1.Count > 0 ) {
                    float minLenght = float.NaN;
                    foreach (OccCControlPath crpath in crpath1.ToList()) {
                        float len = crpath.GetDistance( cpoint1, cpoint2, false );
                        if( len.IsValid()) {
                            if (float.IsNaN(minLenght) || len < minLenght) {
                                minLenght = len;
                            }
                        }
                    }
                    if (!minLenght.IsNaN()) {
                        return minLenght;
                    }
                }
            }
            // The search runs on a clone of the passed graph and uses the original inputs, not the
            // resolved points. Only routes that extend from the main edge count, and the route
            // ordered first by the length comparer gives the result. layoutGraph must not be null
            // once this fallback is reached.
            List<CuLayoutRoute> routes = layoutGraph.Clone().FindRoutes( point1, point2 );
            routes = routes.Where(route => route.ExtendsFromMainEdge).ToList();
            if (routes.Any()) {
                routes.Sort(new CuLayoutRouteLengthComparer(cdOrgnz));
                return routes[0].CalculateLength( cdOrgnz );
            }
            return float.NaN;
        }

        /// <summary>
        /// Resolves each input to an OccCPoint: the point itself, or the Point of a connectable
        /// object or control path end symbol. It returns the longest wire segment joining the two,
        /// or NaN when either input cannot be resolved or no segment joins them.
        /// </summary>
        static public float CalculateLengthByLongestPath(BaseOccurrence point1, BaseOccurrence point2)
        {
            // The drawing is taken from point1 only.
            FlexCableDrawing fc = point1?.ParentOrganizer as FlexCableDrawing;
            OccCPoint point1AsPoint = (point1 is OccCPoint) ? (OccCPoint) point1 :
                (point1 is OccCConnectableObject) ? ((OccCConnectableObject) point1).Point :
                (point1 is OccCControlPathEndSymbol) ? ((OccCControlPathEndSymbol) point1).Point :
                null;
            OccCPoint point2AsPoint = (point2 is OccCPoint) ? (OccCPoint) point2 :
                (point2 is OccCConnectableObject) ? ((OccCConnectableObject) point2).Point :
                (point2 is OccCControlPathEndSymbol) ? ((OccCControlPathEndSymbol) point2).Point :
                null;
            if(fc == null || point1AsPoint == null || point2AsPoint == null) {
                return float.NaN;
            }
            UncoveredLengthsHelper helper = new UncoveredLengthsHelper( fc, fc.GetOrganizerOccurrencesIs<OccCPoint, BaseOccurrence>());
            // A segment matches in either direction, so End1 and End2 may hold point2 and point1.
            // When several wires join the same pair, Max picks the longest, for example 250 over
            // 240.
            List<DimensionableSegment> routed = helper.WireSegmens.Where(wireSeg => ((wireSeg.End1 == point1AsPoint && wireSeg.End2 == point2AsPoint) || (wireSeg.End1 == point2AsPoint && wireSeg.End2 == point1AsPoint ))).ToList();
            if(routed.Count > 0) {
                return routed.Max(segment => segment.Length);
            }
            return float.NaN;
        }


        /// <summary>
        /// Sums corrections to add to a measured length, with each end first resolved by
        /// GetLayoutOccurrence. A connectable object dimensioned at DimensionPoint contributes its
        /// symbol's DimPointLength. An OccCPointLibEntityWithConnPnt dimensioned at anything but
        /// Center contributes a half-width shift. The result is 0 when neither case applies.
        /// </summary>
        static public float AdjustLengthBy(BaseOccurrence point1, BaseOccurrence point2, DimensionPointType dimPointType1,
                DimensionPointType dimPointType2, FlexCableDrawing cableDrawing, CuLayoutGraph layoutGraph) {
            float returnValue = 0;

            BaseOccurrence layoutNode1 = GetLayoutOccurrence( point1 );
            BaseOccurrence layoutNode2 = GetLayoutOccurrence(point2);
            if ((layoutNode1 is OccCConnectableObject) && (dimPointType1 == DimensionPointType.DimensionPoint) ) {
                returnValue += (layoutNode1 as OccCConnectableObject).Symbol.DimPointLength;
            } 
            if ((layoutNode2 is OccCConnectableObject) && (dimPointType2 == DimensionPointType.DimensionPoint)) {
                returnValue += (layoutNode2 as OccCConnectableObject).Symbol.DimPointLength;
            }

            // Each end's shift is judged relative to the other end, so the layout nodes are passed
            // swapped in the second call.
            if( (layoutNode1 is OccCPointLibEntityWithConnPnt) && dimPointType1 != DimensionPointType.Center) {
                returnValue += AdjustDistanceForLcts( layoutNode1 as OccCPointLibEntityWithConnPnt, layoutNode2, dimPointType1, cableDrawing, layoutGraph );
            }
            if ((layoutNode2 is OccCPointLibEntityWithConnPnt ) && dimPointType2 != DimensionPointType.Center) {
                returnValue += AdjustDistanceForLcts(layoutNode2 as OccCPointLibEntityWithConnPnt, layoutNode1, dimPointType2, cableDrawing, layoutGraph);
            }

            return returnValue;
        }

        /// <summary>
        /// Returns plus or minus half the entity's DimensionWidth for a Left or Right dimension
        /// point. It returns 0 for any other type, a null partner, or an Unknown mutual position.
        /// With a width of 10 the result is 5 or -5.
        /// </summary>
        static private float AdjustDistanceForLcts(OccCPointLibEntityWithConnPnt point1, BaseOccurrence point2, DimensionPointType dimPointType1, FlexCableDrawing cableDrawing, CuLayoutGraph layoutGraph) {
            float returnValue = 0;

            if((dimPointType1 != DimensionPointType.Left && dimPointType1 != DimensionPointType.Right) || point2 == null) {
                return 0.0f;
            }

            IWithDimensionPoints iwdp = point1;
            GraphPosition position = EvaluateMutualPosition(point1, point2, layoutGraph);
            // Across sides or branches, the edge closer to the center shortens the length and the
            // far edge lengthens it.
            if(position == GraphPosition.DifferentSides) {

                if(IsCloserToCenter(point1, dimPointType1, layoutGraph, cableDrawing)) {
                    returnValue -= 0.5f * iwdp.DimensionWidth;
                }
                else {
                    returnValue += 0.5f * iwdp.DimensionWidth;
                }
            }
            else if(position == GraphPosition.SameBranch) {
                // On the same branch, that rule holds only when IsFurtherFromCenter returns true
                // for point1 against point2; otherwise the signs are reversed.
                if(layoutGraph.IsFurtherFromCenter(point1.ID, point2.ID, cableDrawing)) {
                    if(IsCloserToCenter(point1, dimPointType1, layoutGraph, cableDrawing)) {
                        returnValue -= 0.5f * iwdp.DimensionWidth;
                    }
                    else {
                        returnValue += 0.5f * iwdp.DimensionWidth;
                    }
                }
                else {
                    if(IsCloserToCenter(point1, dimPointType1, layoutGraph, cableDrawing)) {
                        returnValue += 0.5f * iwdp.DimensionWidth;
                    }
                    else {
                        returnValue -= 0.5f * iwdp.DimensionWidth;
                    }
                }

            }
            else if(position == GraphPosition.DifferentBranch) {
                if(IsCloserToCenter(point1, dimPointType1, layoutGraph, cableDrawing)) {
                    returnValue -= 0.5f * iwdp.DimensionWidth;
                }
                else {
                    returnValue += 0.5f * iwdp.DimensionWidth;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Classifies two nodes by the side the graph assigns them and, when they share a side, by
        /// branch. The organizer for the branch test comes from point1, or from point2 when point1
        /// has none. Unknown is returned only when neither has a FlexCableDrawing.
        /// </summary>
        static private GraphPosition EvaluateMutualPosition(BaseOccurrence point1, BaseOccurrence point2, CuLayoutGraph layoutGraph) {
            DirectionEnum pos1 = layoutGraph.GetSideForNode(point1.ID);
            DirectionEnum pos2 = layoutGraph.GetSideForNode(point2.ID);
            if(pos1 != pos2) {
                return GraphPosition.DifferentSides;
            }
            else {
                FlexCableDrawing fc = point1.ParentOrganizer as FlexCableDrawing;
                if(fc == null) {
                    fc = point2.ParentOrganizer as FlexCableDrawing;
                }
                if(fc != null) {
                    if(layoutGraph.AreOnSameBranch(point1.ID,point2.ID,fc)) {
                        return GraphPosition.SameBranch;
                    }
                    else {
                        return GraphPosition.DifferentBranch;
                    }
                }
            }
            return GraphPosition.Unknown;
        }

        /// <summary>
        /// Combines the node's outward direction with its side and the requested edge. On the Left
        /// side, a Left edge counts as closer when the node is not outward, and a non-Left edge
        /// when it is; any other side inverts both. An unknown direction (null) yields false.
        /// </summary>
        static private bool IsCloserToCenter(BaseOccurrence point, DimensionPointType dimPointType, CuLayoutGraph layoutGraph, FlexCableDrawing organizer) {
            Nullable<bool> returnValue = layoutGraph.IsOnOutwardDirection( point.ID, organizer );
            if(returnValue.HasValue ) { 

                if(layoutGraph.GetSideForNode(point.ID) == DirectionEnum.Left) {
                    if(dimPointType == DimensionPointType.Left) {
                        return !returnValue.Value;
                    }
                    else {
                        return returnValue.Value;
                    }
                }
                else {
                    if(dimPointType == DimensionPointType.Left) {
                        return returnValue.Value ;
                    }
                    else {
                        return !returnValue.Value;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// In the layout graph special component get their representation by a LayoutSpecialComponent without reference
        /// to it's original. This method uses either the special component or it's connected object for dealing with at OCC level.
        /// </summary>
        /// <param name="userInput"></param>
        /// <returns></returns>
        static public BaseOccurrence GetLayoutOccurrence(this BaseOccurrence userInput) {
            if(userInput == null) {
                return null;
            }
            // A connection pin stays the pin unless it is its connectable object's Point. Any
            // other pin maps to its connectable object, then to its special component. A pin with
            // neither continues to the checks below.
            if(userInput is OccCPin) {
                OccCPin pin = (OccCPin) userInput;
                if(pin.IsConnectionPin) {
                    // With no connectable object, the ?. operator yields null, which differs from
                    // the pin, so such a connection pin is returned as itself.
                    if(pin.ConnectableObject?.Point != pin) {
                        return pin;
                    }
                }
                if(pin.HasConnectableObject) {
                    return pin.ConnectableObject;
                }
                if(pin.HasSpecialComponent ) {
                    return pin.SpecialComponent;
                }
            }
            // Points map to their connectable object when they have one, and end symbols map to
            // their ConnectableObject. Any other input is returned unchanged.
            if(userInput is OccCPoint) {
                OccCPoint point = userInput as OccCPoint;
                if(point.HasConnectableObject) {
                    return point.ConnectableObject;
                }
                else {
                    return point;
                }
            }
            if(userInput is OccCControlPathEndSymbol) {
                return ((OccCControlPathEndSymbol) userInput).ConnectableObject;
            }
            return userInput;
        }


        /// <summary>
        /// Use this to get the LayoutPoint for a given node in the layout graph. Returns null if there is no matching 
        /// Layout representation of the node in the graph.
        /// </summary>
        /// <param name="nodeId"></param>
        /// <param name="cableDrawing"></param>
        /// <returns></returns>
        static public OccCPoint GetPointForLayoutNode(string nodeId, FlexCableDrawing cableDrawing) {
            // cableDrawing must not be null. A lookup that yields null, or an occurrence of
            // another type, falls through every test to the null result.
            BaseOccurrence node = cableDrawing.GetOccurrenceByID( nodeId ); 
            if(node is OccCPoint) {
                return node as OccCPoint;
            }
            if(node is OccCConnectableObject) {
                return (node as OccCConnectableObject).Point;
            }
            if(node is OccCControlPathEndSymbol) {
                return (node as OccCControlPathEndSymbol).Point;
            }
            return null;
        }

        /// <summary>
        /// Both points must share the dimension's organizer. Each end gets one connection relation
        /// whose order encodes the end and its dimension point type, and it returns false without
        /// creating anything otherwise. The relation carries a point's move to the dimension.
        /// </summary>
        static public bool OuterDimCreateRelations(OccCOuterDimension dimension, OccCPoint point1, OccCPoint point2, DimensionPointType dimTypeAtPoint1, DimensionPointType dimTypeAtPoint2) {
            // Any null input or organizer mismatch rejects the call before either relation is
            // added.
            if(dimension == null ||  point1 == null || point2 == null || dimension.ParentOrganizer == null || (dimension.ParentOrganizer != point1.ParentOrganizer)  || 
                    dimension.ParentOrganizer != point2.ParentOrganizer) {
                return false;
            }
            FlexBaseOrganizer organizer = dimension.ParentOrganizer;
            // Only point1's order carries the sign bit, which is how OuterDimGetPoints and
            // OuterDimGetPoint later tell the two ends apart.
            int order1 = OuterDimRelCreateOrder(dimTypeAtPoint1,DimensionPoint.Point1);
            int order2 = OuterDimRelCreateOrder( dimTypeAtPoint2, DimensionPoint.Point2 );
            organizer.AddOccOccRelation(dimension, point1, RelationType.Connection, order1, 
                new List<RelationAction>{RelationAction.CanCreate, RelationAction.Translation}, false);
            organizer.AddOccOccRelation( dimension, point2, RelationType.Connection, order2, 
                new List<RelationAction>{RelationAction.CanCreate, RelationAction.Translation}, false );
            return true;
        }

        /// <summary>
        /// Use the returend int as order for a relation of type connection where the dimension is an master and the connected 
        /// occurence is a slave. The return value is calculated out of the dimensions order (which)  and the value of what the connected 
        /// object is refering to (DimensionPoint.Point1 or DimensionPoint.Point2) and the DimensionPointType). 
        /// The returned value indicates the dimension point type of the dimension and the point of the dimension, witch is paired to the connected point.
        /// </summary>
        /// <param name="DimTypeAtPointType"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        static public int OuterDimRelCreateOrder(DimensionPointType DimTypeAtPointType, DimensionPoint point) {
            // The type's integer value fills the low bits, and end one also sets the sign bit. A
            // type with value 3 gives 3 for Point2 and 3 | Int32.MinValue = -2147483645 for
            // Point1. Decoding needs the type value to be non-negative, since a negative value
            // would already set the sign bit.
            int returnValue = (int) DimTypeAtPointType;
            if(point== DimensionPoint.Point1 ) {
                returnValue |= Int32.MinValue;
            }
            return returnValue;
        }

        /// <summary>
        /// Indicates the relation of a dimension and one of it's two points and the associated dimension point type 
        /// probagated by that relation.
        /// </summary>
        /// <param name="relOrder"></param>
        /// <returns></returns>
        static public DimensionPoint OuterDimRelGetDimPoint( int relOrder) {
            // Only the sign bit is read: any negative order means Point1 and any other order means
            // Point2, whatever the low bits hold.
            if( (relOrder & Int32.MinValue) == 0) {
                return DimensionPoint.Point2;
            }
            return DimensionPoint.Point1;
        }

        /// <summary>
        /// Returns Center when an input is null, the organizers differ, or no connection relation
        /// links the dimension to the point.
        /// </summary>
        static public DimensionPointType OuterDimGetDimPointType(OccCOuterDimension dimension, OccCPoint point) { 
            if(dimension == null || point == null || dimension.ParentOrganizer == null || dimension.ParentOrganizer != point.ParentOrganizer ) {
                return DimensionPointType.Center;
            }
            // SingleOrDefault throws if more than one connection relation links this dimension to
            // the same point, for instance when both ends were attached to one point.
            IRelation relation = dimension.ParentOrganizer.GetSlaveRelationsOcc( dimension ).SingleOrDefault(rel => rel.Type == RelationType.Connection && rel.GetObject() == point );
            if(relation != null ) {
                // Masking with Int32.MaxValue clears the end bit, so -2147483645 decodes back to
                // 3.
                return (DimensionPointType)(relation.Order & Int32.MaxValue);
            }
            return DimensionPointType.Center;
        }
                        
        /// <summary>
        /// Scans the dimension's connection relations once and assigns each to an end by its
        /// order's sign bit. It returns both points as soon as each end holds an OccCPoint. A later
        /// relation for an end that is already filled overwrites the earlier one, and null is
        /// returned if either end stays unresolved.
        /// </summary>
        static public Tuple<OccCPoint,OccCPoint> OuterDimGetPoints(OccCOuterDimension dimension) {
            if(dimension == null || dimension.ParentOrganizer == null) {
                return null;
            }
            OccCPoint point1 = null;
            OccCPoint point2 = null;
            foreach(IRelation rel in dimension.ParentOrganizer.GetSlaveRelationsOcc( dimension ).Where(rel => rel.Type == RelationType.Connection )) {
                DimensionPoint point = OuterDimRelGetDimPoint( rel.Order )  ;
                if(point == DimensionPoint.Point1) {
                    point1 = rel.GetObject() as OccCPoint;
                } else if(point == DimensionPoint.Point2) {
                    point2 = rel.GetObject()as OccCPoint;
                }
                if(point1 != null && point2 != null) {
                    return new Tuple<OccCPoint, OccCPoint>(point1, point2);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the object of the first connection relation whose order decodes to the requested
        /// end. If that object is not an OccCPoint, the result is null and no later relation is
        /// tried.
        /// </summary>
        static public OccCPoint OuterDimGetPoint(OccCOuterDimension dimension, DimensionPoint point) {
            if(dimension == null || dimension.ParentOrganizer == null ) {
                return null;
            }
            foreach(IRelation rel in dimension.ParentOrganizer.GetSlaveRelationsOcc( dimension ).Where(rel => rel.Type == RelationType.Connection)) {
                if(OuterDimRelGetDimPoint(rel.Order) == point) { 
                    return rel.GetObject() as OccCPoint;
                }
            }

            return null;
        }

    }
}
