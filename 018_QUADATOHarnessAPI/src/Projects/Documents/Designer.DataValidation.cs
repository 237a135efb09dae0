/*
 * Checks and orders ribbon-cable wire connections, and turns stored placement positions into
 * control points and snapped position lists for cable routing. ValidateAndFixConnections first
 * calls TryFixConnections to pad the list to the branch wire count and put start-side pins first,
 * then rejects connections that break the ribbon rules. InsertWireMiddleControlPoints adds routing
 * points to each matched wire by running add-control-point commands.
 * CreateCableSubPartsPositionData builds one pair of snapped lists per non-wire entry through
 * CreateCableSnappedPositionData, which converts positions to meters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.LibraryParts.CableEntities;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using IOccCable = QUADATO.Harness.API.Occurrences.Interfaces.IOccCable;

namespace QUADATO.Harness.API.Projects.Documents
{
    public abstract partial class Designer : GraphicDocument
    {
        /// <summary>
        /// This function is checking if we are trying to connect ribbon pins to some classic pin and if all virtual pins are inside of one of
        /// ribbon pin structures. It returns list of connections with only virtual pins.
        /// </summary>
        /// <exception cref="ConnectionException"></exception>
        private List<Connection> ValidateAndFixConnections(List<Connection> connections, List<RibbonCableInputBranchInfo> branches)
        {
            // Only the first branch gives the start pin and the wire count. The end pins come from
            // every branch, with missing end points dropped.
            var startPin = branches.First().StartingPoint as BaseOccurrence;
            var endPins = branches.Select(bi => bi.EndPoint as BaseOccurrence).WhereNotNull().ToList();

            // The list that is passed in is padded in place before the fixed copy is returned.
            connections = TryFixConnections(connections, startPin as IOccRibbonPin, (int)branches[0].WireCount.Value);

            if (connections.Any(c => !c.HasFlatPinsOnly()))
            {
                throw new ConnectionException("Cannot connect ribbon cable to classic pin.", null);
            }

            // Each pin must sit under the start pin or under one of the end pins. Pin1 and Pin2
            // are checked by separate, identical rules.
            if (connections.Select(c => c.Pin1).WhereNotNull().Any(p => !((BaseOccurrence)p).IsChildOf(startPin) && !endPins.Any(ep => ((BaseOccurrence)p).IsChildOf(ep))))
            {
                throw new ConnectionException("List of connections can contain only virtual pins of super pins defined in branch structure.", null);
            }

            if (connections.Select(c => c.Pin2).WhereNotNull().Any(p => !((BaseOccurrence)p).IsChildOf(startPin) && !endPins.Any(ep => ((BaseOccurrence)p).IsChildOf(ep))))
            {
                throw new ConnectionException("List of connections can contain only virtual pins of super pins defined in branch structure.", null);
            }

            if (connections.Where(c => c.Pin1 != null && c.Pin2 != null).Any(c => c.Pin1.ID == c.Pin2.ID))
            {
                throw new ConnectionException("Cannot connect both sides of virtual wire to the same pin.", null);
            }

            if (connections.Where(c => c.Pin1 != null && c.Pin2 != null).Any(IsConnectedToOneRibbonPin))
            {
                throw new ConnectionException("Cannot connect both sides of virtual wire to pins under the same super pin.", null);
            }

            return connections;
        }

        /// <summary>
        /// The result keeps the count and order of the padded input, so wire position i still
        /// matches connection i.
        /// </summary>
        private List<Connection> TryFixConnections(List<Connection> connections, IOccRibbonPin startPin, int totalWireCount = 0)
        {
            var validConnections = new List<Connection>();

            // With a wire count of 4 and 2 connections, two (null, null) connections are appended.
            // A list that is already longer is never cut down.
            while (connections.Count < totalWireCount)
            {
                connections.Add(new Connection(null, null));
            }

            foreach (var connection in connections)
            {
                if (connection == null)
                {
                    validConnections.Add(new Connection(null, null));
                    continue;
                }

                // The pair is swapped so that a start-pin child always ends up in Pin1. For
                // example, (endChild, startChild) becomes (startChild, endChild). A single pin
                // that is not under the start pin is moved to Pin2, so (endChild, null) becomes
                // (null, endChild).
                if (connection.Pin2 != null && startPin.Children.Any(p => p.ID == connection.Pin2.ID) ||
                    connection.Pin2 == null && connection.Pin1 != null && !startPin.Children.Any(p => p.ID == connection.Pin1.ID))
                {
                    validConnections.Add(new Connection(connection.Pin2, connection.Pin1));
                }
                else
                {
                    validConnections.Add(new Connection(connection.Pin1, connection.Pin2));
                }
            }

            return validConnections;
        }

        private void InsertWireMiddleControlPoints(FlexDesigner designer, IOccCable apiCable, CableLayersPositionData positionData, Dictionary<string, Connection> idsConnections)
        {
            // Only wire entries are kept, keyed by their info so each one can be matched to a wire
            // by library id.
            var alignedCordDicts = positionData.SublayersPositionData
                .Where(data => data.Key is CableWireInfo)
                .ToDictionary(data => data.Key, data => data.Value);

            foreach (var wire in apiCable.CableSubParts.OfType<IOccCableWire>())
            {
                List<string> controlPoints;

                // A wire with no matching position entry is left unchanged.
                var ci = alignedCordDicts.Keys.FirstOrDefault(data => data.Id == (wire as BaseOccurrence)?.LibId);

                if (ci == null)
                {
                    continue;
                }

                // The wire's control points must be read before any insert, because the first
                // group is anchored to the segment found from the second control point.
                var wireHpd = (wire as BaseOccurrence).HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Full) as OccControlPath;
                controlPoints = wireHpd.GetAllControlPoints();

                var pcs = wireHpd.GetAllResponsibleRenderables().OfType<R3DPolycylinderBendChecking>();
                var beginEndPc =
                pcs.FirstOrDefault(pc => pc.ID == wireHpd.GetOrderOfControlPoint(controlPoints[1]).FirstOrDefault().Key);
                var positions = alignedCordDicts[ci].Item1;
                // Positions are reversed because each one is inserted at the same index. For
                // example, A,B,C becomes C,B,A; inserting C, then B, then A at index 1 leaves
                // A,B,C in their original order. Reverse changes the group's list in place.
                positions.Reverse();
                var index = 1;
                var iters = 2;
                // There are two passes. The first inserts the first group against the segment at
                // the second control point. The second inserts the second group against the
                // segment at the second-to-last control point. The index argument stays 1 in both
                // passes.
                while (iters > 0)
                {
                    foreach (var position in positions)
                    {
                        var l = position.Position.GetValueHolderList();
                        // The first three values of the position are read as X, Y and Z.
                        var point = new Point3((float)l[0].NumVal, (float)l[1].NumVal, (float)l[2].NumVal);

                        var c1 = new CmdD3DAddControlPointDynamicRender<OccNonOrientedControlPoint, R3DNonOrientedControlPoint>(designer, wireHpd,
                           beginEndPc, point, index);

                        RunCommand(c1);
                    }

                    // The control points are read again because the inserts above have changed
                    // them.
                    controlPoints = wireHpd.GetAllControlPoints();

                    beginEndPc = pcs.FirstOrDefault(pc => pc.ID == wireHpd.GetOrderOfControlPoint(controlPoints[controlPoints.Count - 2])
                    .FirstOrDefault()
                    .Key);

                    positions = alignedCordDicts[ci].Item2;
                    iters--;

                }
            }
        }

        private Dictionary<string, (List<SnappedPositionData> firstGroup, List<SnappedPositionData> secondGroup)> CreateCableSubPartsPositionData(FlexDesigner designer, Dictionary<BaseCablePlaceableEntityInfo, (List<PlacePosition> FirstGroup, List<PlacePosition> SecondGroup)> positionData)
        {
            var middlePointsPositions = new Dictionary<string, (List<SnappedPositionData> firstGroup, List<SnappedPositionData> secondGroup)>();

            // Wire entries are skipped here, because InsertWireMiddleControlPoints handles them.
            foreach (var alignedCordData in positionData.WhereNot(pd => pd.Key is CableWireInfo))
            {
                var positionsList = alignedCordData.Value.FirstGroup;
                // The first entry is treated as the insulator end and the rest as middle points.
                // Because IndexOf matches by equality, any later entry equal to the first is
                // dropped as well.
                IEnumerable<TransformProperty<LengthProperty>> middlePoints = positionsList
                                .Where(i => positionsList.IndexOf(i) != 0)
                                .Select(i => i.Position)
                                .WhereNotNull();

                var middlePositionsCable = CreateCableSnappedPositionData(designer, positionsList.FirstOrDefault(), middlePoints);

                positionsList = alignedCordData.Value.SecondGroup;

                middlePoints = positionsList
                                .Where(i => positionsList.IndexOf(i) != 0)
                                .Select(i => i.Position)
                                .WhereNotNull();

                var middlePositionsSubcable = CreateCableSnappedPositionData(designer, positionsList.FirstOrDefault(), middlePoints);

                // An entry is added only if at least one group gave data. Dictionary.Add throws if
                // two entries share an Id.
                if (middlePositionsCable.Count >= 1 || middlePositionsSubcable.Count >= 1)
                {
                    middlePointsPositions.Add(
                        alignedCordData.Key.Id,
                        (middlePositionsCable,
                        middlePositionsSubcable));
                }
            }

            return middlePointsPositions;
        }

        private List<SnappedPositionData> CreateCableSnappedPositionData(FlexDesigner designer, PlacePosition insulatorEnd1, IEnumerable<TransformProperty<LengthProperty>> middlePoints)
        {
            var middlePositions = new List<SnappedPositionData>();

            // An empty list is returned only when there is no insulator end and no middle point.
            if (insulatorEnd1 == null && middlePoints.IsNullOrEmpty())
            {
                return middlePositions;
            }

            insulatorEnd1?.Position?.Convert(Unit.Meter);
            // Slot 0 is always the insulator slot and holds null when there is no insulator end.
            // For example, no end and two middle points give [null, p1, p2].
            middlePositions.Add(insulatorEnd1?.GetSnappedPositionData(designer));

            foreach (var middlePoint in middlePoints)
            {
                // The conversion changes the middle point in place, before its X, Y and Z are read
                // as meters.
                middlePoint.Convert(Unit.Meter);
                middlePositions.Add(new SnappedPositionData(new Point3((float)middlePoint.X.Value, (float)middlePoint.Y.Value, (float)middlePoint.Z.Value)));
            }

            return middlePositions;
        }
    }
}
