/*
 * Moves connector symbols and tables on a nailboard so they no longer cover the wire runs from a
 * fan point to a connector's pins, then moves tables off symbols. For each connector among the new
 * occurrences, GetIntersectingPins collects the fan-to-pin segments crossing an item's bounding
 * box, and AvoidIntersections pushes the item away from the fan point using the longest such
 * segment. A second pass checks each table against the symbol boxes taken after that move, and
 * AvoidTableSymbolCollision slides the table until its bounding circle clears the symbol's. Items
 * passed in dontAvoidWireCollision skip the wire pass.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools.NailBoard
{
    //Purpose of this class is to help to avoid collisions for all symbols and tables when fanPoint is moved.
    public class SymbolTableCollisionsHelper
    {
        private readonly FlexNailboard _nailboard;
        private readonly IEnumerable<BaseOccurrence> _newOccs;
        public SymbolTableCollisionsHelper(FlexNailboard nailboard, IEnumerable<BaseOccurrence> newOccs)
        {
            _newOccs = newOccs;
            _nailboard = nailboard;
        }

        // Based on: FlexNailboard.AvoidCollisions() through the visitor design pattern and derived methods
        public void AvoidCollisions(IEnumerable<OccBaseNailboard> dontAvoidWireCollision = null)
        {
            var connectors = _newOccs.OfType<OccNConnector>();
            foreach (var connector in connectors)
            {
                IEnumerable<OccBaseNailboard> symbols = connector.Symbols;
                IEnumerable<OccBaseNailboard> tables = connector.Tables;

                // Union drops an item listed as both symbol and table, so each is moved at most
                // once here; a null exclusion list excludes nothing.
                foreach (OccBaseNailboard symbolOrTable in symbols.Union(tables).Except(dontAvoidWireCollision ?? Enumerable.Empty<OccBaseNailboard>()))
                {
                    var symbolOrTableBox = symbolOrTable.BoundingBox;//symbol or table
                    if (symbolOrTableBox.IsValid())
                    {
                        var intersectingPins = GetIntersectingPins(symbolOrTable, symbolOrTableBox);
                        if (intersectingPins.Any())
                        {
                            AvoidIntersections(intersectingPins, symbolOrTable, symbolOrTableBox);
                        }
                    }
                }

                // Boxes are read after the first loop, so they reflect symbols already moved away
                // from wires.
                var symbolBoxes = connector.Symbols.Select(symbol => symbol.BoundingBox).ToList();

                foreach (OccNConnectorTable table in connector.Tables)
                {
                    //After symbols avoid collisions, avoid collisions beetween table and symbols.
                    foreach (var symbolBox in symbolBoxes)
                    {
                        // Read inside the inner loop because an earlier symbol may already have
                        // moved the table.
                        var tableBox = table.BoundingBox;//symbol or table
                        if (tableBox.IsValid() && tableBox.Intersects(symbolBox))
                        {
                            AvoidTableSymbolCollision(table, tableBox, symbolBox);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Orders segments by squared length, which ranks them as true length does without a square
        /// root; used to pick the longest wire.
        /// </summary>
        private class PointDistanceComparer : IComparer<FanPointPinPositions>
        {
            public int Compare(FanPointPinPositions x, FanPointPinPositions y)
            {
                Single distX = Math3D.DistanceSquared(x.FanPosition, x.PinPosition);
                Single distY = Math3D.DistanceSquared(y.FanPosition, y.PinPosition);

                if (distX < distY) return -1;
                if (distX > distY) return 1;

                return 0;
            }
        }

        private class FanPointPinPositions
        {
            public Point3 FanPosition;
            public Point3 PinPosition;

            public FanPointPinPositions(Point3 fanPosition, Point3 pinPosition)
            {
                FanPosition = fanPosition;
                PinPosition = pinPosition;
            }
        }

        #region Base on FlexNailboard.AvoidIntersections()
        /// <summary>
        /// Only the longest crossing segment sets how far the item moves.
        /// </summary>
        private void AvoidIntersections(HashSet<FanPointPinPositions> intersectingWires, OccBaseNailboard symbolOrTable, Box symbolOrTableBox)
        {
            // find longest, eliminate collision by this one
            var longestWire = intersectingWires.MaxElement(new PointDistanceComparer());
            var circle = symbolOrTableBox.ToCircle();

            var counterLength = Math2D.GetPointPointDistance(longestWire.FanPosition, longestWire.PinPosition);
            // The offset from the fan position toward the circle center is the longest wire's
            // length plus the circle radius; a 5-unit wire and radius 1 give an offset of 6.
            var newSumPoint = Math2D.GetRelativePoint(longestWire.FanPosition, new Vector3(longestWire.FanPosition, circle.Center), counterLength + circle.Radius);
            symbolOrTable.TransformBy(new Vector3(circle.Center, newSumPoint));
            // Related occurrences are asked to re-arrange so they follow the moved item.
            _nailboard.InvokeRelatedObjectsOcc(symbolOrTable, symbolOrTable.ID, Core.RelationAction.Arrange);
        }

        /// <summary>
        /// Returns an empty set when the item has no connector parent or no fan control point
        /// parent.
        /// </summary>
        private HashSet<FanPointPinPositions> GetIntersectingPins(OccBaseNailboard symbolOrTable, Box symbolOrTableBox)
        {
            var intersectingWires = new HashSet<FanPointPinPositions>();
            var comparer = new OccurrenceIDComparer();
            if (symbolOrTable.Parents.OfType<OccNConnector>().FirstOrDefault() is OccNConnector connector)
            {
                // Pins are matched by occurrence ID; a connector without children gives an empty
                // set.
                var pins = connector.Children?.OfType<OccNPin>().ToHashSet(comparer) ?? new HashSet<OccNPin>();
                if (symbolOrTable.Parents.OfType<IFanPoint>().OfType<OccNControlPoint>().FirstOrDefault() is OccNControlPoint fanPoint)
                {
                    Point3 fPoint = (Point3)fanPoint.Translation;

                    // The fan-out and fan-in branches are exclusive; a missing FanSupp counts as
                    // fan-out.
                    if (!((fanPoint as IFanPoint).FanSupp?.FanInMode ?? false))
                    {
                        foreach (var wire in fanPoint.Parents.OfType<OccNWireBase>())
                        {
                            // Only the first pin of the wire that belongs to this connector is
                            // used.
                            var pin = wire.Pins.FirstOrDefault(localPin => pins.Contains(localPin));
                            if (pin != null)
                            {
                                // The endpoint is a wire node that is a child of both this pin and
                                // this wire, so nodes of other wires on the same pin are ignored.
                                foreach (var wn in pin.Children.OfType<OccNWireNode>().Where(wn => wire.Children.Contains(wn)))
                                {
                                    Point3 wPoint = (Point3)wn.Translation;
                                    if (Math2D.Intersect(symbolOrTableBox, fPoint, wPoint))
                                    {
                                        intersectingWires.Add(new FanPointPinPositions(fPoint, wPoint));
                                    }
                                }
                            }
                        }
                    }

                    if ((fanPoint as IFanPoint).FanSupp?.FanInMode ?? false)
                    {
                        // In fan-in mode the segment runs straight to the first fan-in pin whose
                        // parent is this connector.
                        var expectedPin = (fanPoint as IFanPoint).GetFanInPins().FirstOrDefault(localFanInPin => localFanInPin.Parents.Any(parent => parent.ID == connector.ID));
                        if (expectedPin != null && Math2D.Intersect(symbolOrTableBox, fPoint, (Point3)expectedPin.Translation))
                        {
                            intersectingWires.Add(new FanPointPinPositions(fPoint, (Point3)expectedPin.Translation));
                        }
                    }
                }
            }
            return intersectingWires;
        }

        #endregion

        #region Base on FlexNailboard.AvoidTableSymbolCollision()
        /// <summary>
        /// Places the table's center on the line through its box center in the fan-to-table
        /// direction, at the distance where its bounding circle touches the symbol's.
        /// </summary>
        private void AvoidTableSymbolCollision(OccNConnectorTable table, Box tableBox, Box symbolBox)
        {
            if (table.Parents.OfType<IFanPoint>().OfType<OccNControlPoint>().FirstOrDefault() is OccNControlPoint fanPoint)
            {
                Point3 fPoint = (Point3)fanPoint.Translation;
                var circleTable = tableBox.ToCircle();
                var circleSymbol = symbolBox.ToCircle();
                // A table circle centered anywhere on this circle just touches the symbol circle;
                // radii 2 and 1 give a radius of 3.
                Circle2 c3 = new Circle2(circleSymbol.Center, circleTable.Radius + circleSymbol.Radius);
                Point2[] result = Math2D.Intersect(new Line2(tableBox.Center.ToPoint2(), new Vector2(fPoint, circleTable.Center)), c3);

                // should be always double intersection
                if (result.Any())
                {
                    // Of two intersections the one farther from the fan point is taken, pushing
                    // the table outward rather than back toward the fan.
                    var newPoint = result.Length > 1 ? (Math2D.GetPointPointDistanceSquared(fPoint, result[0]) > Math2D.GetPointPointDistanceSquared(fPoint, result[1]) ? result[0] : result[1]) : result[0];
                    table.TransformBy(new Vector3(circleTable.Center, newPoint));
                }
            }
        }
        #endregion
    }
}
