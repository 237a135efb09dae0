/*
 * Turns a platform connection line into commands that move the ends of an existing wire to the
 * control points the line now requires. GetCommand finds the wire, asks PlatformSearchHelper for
 * its current and required end pairs, and records one ReconnectData for each end that has to move.
 * One entry gives one dynamic path reconnect. Two entries may first have their targets swapped
 * when that shortens the wire, and are then grouped into one multi-command. Any step that finds
 * nothing usable returns null.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers
{
    public class ReconnectDataModelHandler : DataModelActionHandler
    {
        public ReconnectDataModelHandler(FlexDesigner org, PlatformDataSearcher dataSearcher) : base(org, dataSearcher) { }

        protected override Command GetCommand(BaseLine baseLine, ProjectImportSettings settings)
        {
            // Only connection lines describe wire ends; other line types produce no command.
            if (!(baseLine is ConnectionLine connectionLine)) return null;
            var baseOccurrence = _dataSearcher.FindOccurrence(connectionLine);
            // A shield graph conductor is handled through its shield wire, so both occurrence
            // kinds reduce to one OccSingleWireBase.
            OccSingleWireBase wire = baseOccurrence as OccSingleWireBase
                                     ?? (baseOccurrence as OccCablesShieldGraphCond)?.ShieldWire;
            if (wire == null) return null;
            var endPairs = PlatformSearchHelper.GetWireEndPairs(connectionLine, wire, _dataSearcher);
            // Stops unless the pairs exist, are marked for reconnecting and have valid required
            // ends.
            if (endPairs == null || !endPairs.IsForReconnect() || !endPairs.AreRequiredWireEndsValid()) return null;
            var reconnectList = new List<ReconnectData>();
            OccOrientedControlPoint sourceConnectedCp = endPairs.SourceConnectedCp;
            OccOrientedControlPoint targetConnectedCp = endPairs.TargetConnectedCp;
            OccOrientedControlPoint requiredSourceConnectedCp = endPairs.RequiredSourceConnectedCp;
            OccOrientedControlPoint requiredTargetConnectedCp = endPairs.RequiredTargetConnectedCp;
            // An end is queued only when both its current and required points are known and the
            // equality flag allows it; with EndsEquality.Source only the source end is queued and
            // the target end stays as it is.
            if (sourceConnectedCp != null && requiredSourceConnectedCp != null)
                if (endPairs.WireEndsEquality == WireEndsPairs.EndsEquality.None ||
                    endPairs.WireEndsEquality == WireEndsPairs.EndsEquality.Source)
                    reconnectList.Add(new ReconnectData(wire, sourceConnectedCp, requiredSourceConnectedCp));
            if (targetConnectedCp != null && requiredTargetConnectedCp != null)
                if (endPairs.WireEndsEquality == WireEndsPairs.EndsEquality.None ||
                    endPairs.WireEndsEquality == WireEndsPairs.EndsEquality.Target)
                    reconnectList.Add(new ReconnectData(wire, targetConnectedCp, requiredTargetConnectedCp));
            // The single command can still be null when the wire has no cylinder at the connected
            // point.
            if (reconnectList.Count == 1)
                return GetReconnectCommand(reconnectList[0]);
            // Two entries mean both ends move, and they are in source-then-target order, which the
            // swap check relies on.
            if (reconnectList.Count == 2 && endPairs.WireEndsEquality == WireEndsPairs.EndsEquality.None)
            {
                if (CanSwapEndsOfWire(wire, reconnectList[0], reconnectList[1]))
                    SwapEndsOfWire(reconnectList[0], reconnectList[1]);
                var multiCmd = new CmdOccMultiCmdHandler(_org, true, true);
                foreach (var data in reconnectList)
                {
                    var cmd = GetReconnectCommand(data);
                    if (cmd != null)
                        multiCmd.AddCommand(cmd, true);
                }
                // Null instead of an empty multi-command when neither end could be turned into a
                // command.
                if (!multiCmd.Any())
                    return null;
                return multiCmd;
            }
            return null;
        }

        /// <summary>
        /// Builds the reconnect from the IDs of the wire, the cylinder holding the connected point,
        /// that point and its new target; without a cylinder there is nothing to reroute.
        /// </summary>
        protected Command GetReconnectCommand(ReconnectData reconnectData)
        {
            if (reconnectData.WireCylinder == null) return null;
            return new CmdD3DReconnectPathDynamic(_org, reconnectData.Wire.ID, reconnectData.WireCylinder.ID,
                                                  reconnectData.ConnectedControlPoint.ID,
                                                  reconnectData.TargetControlPoint.ID);
        }

        /// <summary>
        /// Sums, for each end, the distance from its new target to the point opposite its connected
        /// point on the same cylinder, then compares that with the sum for the exchanged targets.
        /// For example, 10 + 10 = 20 against a swapped 2 + 3 = 5 gives true. Equal sums keep the
        /// original order.
        /// </summary>
        protected bool CanSwapEndsOfWire(OccSingleWireBase wire, ReconnectData sourceData, ReconnectData targetData)
        {
            if (sourceData.WireCylinder == null || targetData.WireCylinder == null) return false;
            var oppositeSource = wire.GetOpositePointOnSameCylinder(sourceData.ConnectedControlPoint);
            var oppositeTarget = wire.GetOpositePointOnSameCylinder(targetData.ConnectedControlPoint);
            if (oppositeSource == null || oppositeTarget == null) return false;
            var distSourceTarget = Math3D.DistanceD(sourceData.TargetControlPoint.Center, oppositeSource.Center) +
                                   Math3D.DistanceD(targetData.TargetControlPoint.Center, oppositeTarget.Center);
            var distSourceTargetSwap = Math3D.DistanceD(targetData.TargetControlPoint.Center, oppositeSource.Center) +
                                       Math3D.DistanceD(sourceData.TargetControlPoint.Center, oppositeTarget.Center);
            return distSourceTarget > distSourceTargetSwap;
        }

        /// <summary>
        /// Only the targets are exchanged; connected points and cylinders stay, and because
        /// ReconnectData is a class the entries in the caller's list change in place.
        /// </summary>
        protected void SwapEndsOfWire(ReconnectData sourceData, ReconnectData targetData)
        {
            var tmp = sourceData.TargetControlPoint;
            sourceData.TargetControlPoint = targetData.TargetControlPoint;
            targetData.TargetControlPoint = tmp;
        }

        /// <summary>
        /// One wire end to move: the point it is on now, the point it should go to, and the
        /// cylinder looked up once from the connected point.
        /// </summary>
        protected class ReconnectData
        {
            public OccSingleWireBase Wire { get; }
            public R3DPolycylinderBendChecking WireCylinder { get; }
            public OccOrientedControlPoint ConnectedControlPoint { get; set; }
            public OccOrientedControlPoint TargetControlPoint { get; set; }

            public ReconnectData(OccSingleWireBase wire, OccOrientedControlPoint connectedControlPoint,
                                 OccOrientedControlPoint targetControlPoint)
            {
                Wire = wire;
                ConnectedControlPoint = connectedControlPoint;
                TargetControlPoint = targetControlPoint;
                WireCylinder = wire.GetCylinderbyControlPoint(connectedControlPoint);
            }
        }
    }
}
