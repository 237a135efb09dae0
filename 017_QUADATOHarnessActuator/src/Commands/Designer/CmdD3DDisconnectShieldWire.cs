/*
 * Detaches one end of a shield wire from its shield node. Execute finds the wire's polycylinder at
 * that node and takes the wire out of the bundles along its route. It then snapshots relations
 * three levels deep and records the cylinder's control points and dependent occurrences.
 * DisconnectShieldWire then moves the terminal off the pin, removes the cylinder with its unshared
 * points, drops the pin relations and makes the shield non-conductive, using sub-commands. Undo
 * reverses these roughly in reverse order and Redo reuses the sub-commands from the first run.
 * Removed occurrences are disposed only when the command is disposed while still in effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.Replace;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using static QUADATO.Harness.ProjectCore.Occurrences.Designer.RouteManager;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Command disconnecting single ShieldWire from node.
    /// </summary>
    public class CmdD3DDisconnectShieldWire : CmdBasePointOcc
    {
        #region FieldsAndProperties

        /// <summary>
        /// Resolved on every access: the stored shield node is mapped to the wire's matching node,
        /// so this is null once the wire can no longer be found.
        /// </summary>
        private OccNode NodeToDisconnect => ShieldWire?.GetCorrespondingNode(GetOcc<OccNode>(_parentShieldNodeId));

        /// <summary>
        /// The wire, shield and node are kept as IDs and looked up through GetOcc at each use
        /// rather than held as references.
        /// </summary>
        private readonly string _shieldWireId;

        private readonly string _parentShieldId;

        private readonly string _parentShieldNodeId;

        /// <summary>
        /// IDs of the control points on the removed cylinder; filled in Execute and used by
        /// detaching, reattaching and disposal.
        /// </summary>
        private HashSet<string> _controlPointsOfCylinder;

        /// <summary>
        /// IDs that are unlinked from the cylinder but never removed or disposed: the wire's outer
        /// and inner points plus every control point of the parent shield.
        /// </summary>
        private HashSet<string> _controlPointsShared;

        /// <summary>
        /// IDs of other slave occurrences of the wire whose master includes a cylinder control
        /// point; they are removed and restored together with the cylinder.
        /// </summary>
        private HashSet<string> _miscellaneousOccsToDetach;

        private OccShieldWire ShieldWire => GetOcc<OccShieldWire>(_shieldWireId);

        private OccCablesShieldGraph ParentShield => GetOcc<OccCablesShieldGraph>(_parentShieldId);

        private R3DPolycylinderBendChecking _shieldCylinder;

        /// <summary>
        /// Relations captured before any detaching; Undo restores them after the cylinder and its
        /// points are added back.
        /// </summary>
        private Dictionary<BaseOccurrence, RelSnapshot> _startRelSnapshot;

        private CmdOccMultiCmdHandler _cmdRemoveFromParentBundles;

        private CmdD3DShieldToNonConductiveDynamic _cmdNonConductive;

        private CmdD3DSwitchTerminalBetweenPinAndNode _cmdSwitchTerminal;

        /// <summary>
        /// Point conversion commands used when the shield is conductive; kept so Redo can replay
        /// them instead of building new ones.
        /// </summary>
        private HashSet<IUndoable> _cmdsMultiLayerPoints;

        #endregion

        #region constructor

        /// <summary>
        /// The node must have a cable subpart, since its ID is read directly. The wire ID stays
        /// null when that subpart is not an OccCablesShieldGraphCond, and Execute then stops
        /// because no cylinder is found.
        /// </summary>
        public CmdD3DDisconnectShieldWire(FlexBaseOrganizer org, OccNode nodeToDisconnect) : base(org, null)
        {
            _cmdsMultiLayerPoints = new HashSet<IUndoable>();

            _parentShieldNodeId = nodeToDisconnect.ID;
            _parentShieldId = nodeToDisconnect.GetCableSubpart().ID;
            _shieldWireId = (nodeToDisconnect.GetCableSubpart() as OccCablesShieldGraphCond)?.ShieldWire?.ID;

            _cmdRemoveFromParentBundles = new CmdOccMultiCmdHandler(org, false, true, false);
            _render = true;
            _repeatable = false;
            _UndoName = "DisconnectShieldWire " + nodeToDisconnect.Name;
            _UndoDescription = "Disconnects shield wire based on provided node - either right or left side.";
        }

        #endregion

        #region publicMethods

        public override object Clone()
        {
            // Rebuilt from the node ID only, so nothing gathered during Execute is carried into
            // the clone.
            return new CmdD3DDisconnectShieldWire(Designer, GetOcc<OccNode>(_parentShieldNodeId));
        }

        public override void Execute()
        {
            base.Execute();
            // The wire's point at the node selects the cylinder to remove. A missing wire or
            // cylinder ends the command here via Break, before anything is changed.
            _shieldCylinder = ShieldWire?.GetCylinderbyControlPoint(OccNode.GetPoint(ShieldWire, NodeToDisconnect));
            if (_shieldCylinder == null)
            {
                RedPillMod.Fail("developer.one", "No shield or cylinder to disconnect, check arguments.", false);
                Break();
                return;
            }
            // Bundle removal runs before the snapshot, so Undo restores relations first and undoes
            // the bundle command last.
            RemoveSideFromBundles();

            _startRelSnapshot = Designer.CreateRelationSnaphotOccNLevel(ShieldWire, 3, null, null);

            _controlPointsOfCylinder = ShieldWire
                .GetControlPoints(_shieldCylinder.ID)
                .EmptyIfNull()
                .Select(cp => cp.ID)
                .ToHashSet();

            // WhereNotNull drops outer or inner points the wire does not have.
            _controlPointsShared = new[] { ShieldWire.OuterPoint1, ShieldWire.OuterPoint2, ShieldWire.InnerPoint1, ShieldWire.InnerPoint2 }
                .WhereNotNull()
                .EmptyIfNull()
                .Select(point => point.ID)
                .Concat(ParentShield.GetAllControlPoints())
                .ToHashSet();

            // Pins, control points and nodes are excluded; only occurrences with at least one
            // master among the cylinder's control points are kept.
            _miscellaneousOccsToDetach = ShieldWire
                .GetSlaveOccs()
                .WhereNot(occ => occ is IOccPin or OccControlPoint or OccNode)
                .Where(occ => Designer.GetMasterOccs(occ).Any(m => _controlPointsOfCylinder.Contains(m.ID)))
                .Select(occ => occ.ID)
                .EmptyIfNull()
                .ToHashSet();

            DisconnectShieldWire();
            Finish();
        }

        public override void Undo()
        {
            DisableTreeViewUpdate();
            _cmdsMultiLayerPoints.ForEach(cmd => cmd.Undo());
            _cmdNonConductive?.Undo();
            _cmdSwitchTerminal?.Undo();
            // The snapshot is null when Execute stopped early, so nothing is reattached in that
            // case.
            if (_startRelSnapshot != null && ShieldWire != null)
            {
                AttachAndAdd();
                Designer.RestoreRelationSnapshotOcc(_startRelSnapshot, null);
                // Outer points are recomputed only after the restored relations are in place.
                ParentShield.ResetOuterPointsRecursive();
            }
            _cmdRemoveFromParentBundles?.Undo();
            RenderControl();
            base.Undo();
            EnableTreeViewUpdate();
        }

        public override void Redo()
        {
            // Bundle removal is redone first, matching Execute; DisconnectShieldWire then replays
            // the stored sub-commands.
            _cmdRemoveFromParentBundles?.Redo();
            DisconnectShieldWire();
            base.Redo();
        }

        public override void Dispose()
        {
            _cmdRemoveFromParentBundles?.Dispose();
            _cmdNonConductive?.Dispose();
            _cmdsMultiLayerPoints.ForEach(cmd => cmd.Dispose());
            _cmdSwitchTerminal?.Dispose();

            // Occurrences are disposed only while the disconnect is in effect. After Undo they are
            // back in the model and stay alive, and shared points are excluded through Except.
            if (!_unDone && _miscellaneousOccsToDetach != null)
            {
                _miscellaneousOccsToDetach
                    .Select(GetOcc<BaseOccurrence>)
                    .WhereNotNull()
                    .ForEach(o => o.Dispose());

                _controlPointsOfCylinder
                    .Except(_controlPointsShared)
                    .Select(GetOcc<BaseOccurrence>)
                    .WhereNotNull()
                    .ForEach(cp => cp.Dispose());
            }
            _controlPointsOfCylinder = null;
            _shieldCylinder = null;
            _startRelSnapshot = null;
            _cmdNonConductive = null;
            _cmdsMultiLayerPoints = null;
            _cmdRemoveFromParentBundles = null;
            base.Dispose();
        }

        #endregion

        #region privateMethods

        /// <summary>
        /// SwitchTerminals and RemovePinRelations both look up the pin connected to the node, so
        /// they must run before DisconnectFromAllPins clears that connection.
        /// </summary>
        private void DisconnectShieldWire()
        {
            DisableTreeViewUpdate();
            SwitchTerminals();
            DetachAndRemove();
            RemovePinRelations();
            NodeToDisconnect.DisconnectFromAllPins();
            ChangeToNonConductive();
            ParentShield.ResetOuterPointsRecursive();
            RenderControl();
            EnableTreeViewUpdate();
        }

        /// <summary>
        /// The first call builds and executes the switch command only if a pin is connected; later
        /// calls redo the stored command.
        /// </summary>
        private void SwitchTerminals()
        {
            if (_cmdSwitchTerminal != null)
            {
                _cmdSwitchTerminal.Redo();
                return;
            }
            if (NodeToDisconnect.GetConnectedIOccPin(false) is { } pin)
            {
                _cmdSwitchTerminal = new CmdD3DSwitchTerminalBetweenPinAndNode(Designer, pin, NodeToDisconnect, null);
                _cmdSwitchTerminal.Execute();
            }
        }

        /// <summary>
        /// A conductive shield gets its points converted through multi-layer point commands.
        /// Otherwise the shield is converted with CmdD3DShieldToNonConductiveDynamic. In both cases
        /// commands made on the first run are redone afterwards.
        /// </summary>
        private void ChangeToNonConductive()
        {
            if (ShieldWire.ParentShield.IsConductive())
            {
                if (_cmdsMultiLayerPoints.Any())
                {
                    _cmdsMultiLayerPoints.ForEach(cmd => cmd.Redo());
                }
                else
                {
                    _cmdsMultiLayerPoints.AddRange(CmdD3DPlaceCableForked.GetConvertPointCommandsForNonConductive(ParentShield));
                    _cmdsMultiLayerPoints.ForEach(cmd => cmd.Execute());
                }
            }
            else
            {
                if (_cmdNonConductive != null)
                {
                    _cmdNonConductive.Redo();
                    return;
                }
                _cmdNonConductive = new CmdD3DShieldToNonConductiveDynamic(Designer, ShieldWire.ParentShield, null);
                _cmdNonConductive.Execute();
            }
        }

        private void RemovePinRelations()
        {
            // With no connected pin the failure is reported and no relations are removed.
            if (NodeToDisconnect.GetConnectedIOccPin(false) is not BaseOccurrence pin)
            {
                RedPillMod.Fail("developer.one", "CmdD3DDisconnectShieldWire No pin to disconnect, something is wrong!", false);
                return;
            }
            Designer.RemoveOccRelations(ShieldWire, pin);
            // For a virtual pin, the wire's relations to every pin holder are removed as well.
            if (pin is OccVirtualPin virtualPin)
            {
                foreach (BaseOccurrence holder in virtualPin.GetPinHolderList().OfType<BaseOccurrence>())
                {
                    Designer.RemoveOccRelations(ShieldWire, holder);
                }
            }
        }

        private void DetachAndRemove()
        {
            // Every cylinder control point is unlinked from the wire, but shared ones remain in
            // the model and keep their graphics.
            foreach (OccControlPoint cp in _controlPointsOfCylinder.Select(GetOcc<OccControlPoint>).WhereNotNull())
            {
                ShieldWire.RemoveControlPointAndRelations(cp, _shieldCylinder);
                if (_controlPointsShared.Contains(cp.ID))
                {
                    continue;
                }
                cp.DetachGraphics();
                Designer.RemoveOccurrence(cp);
            }

            foreach (BaseOccurrence mOcc in _miscellaneousOccsToDetach.Select(GetOcc<BaseOccurrence>).WhereNotNull())
            {
                mOcc.DetachGraphics();
                Designer.RemoveOccurrence(mOcc);
            }

            // The cylinder itself is removed last, after all its points are unlinked.
            ShieldWire.RemovePolycylinder(_shieldCylinder);
        }

        private void AttachAndAdd()
        {
            // The mirror of DetachAndRemove: the cylinder is added first so its control points can
            // be linked back to it.
            ShieldWire.AddPolycylinder(_shieldCylinder);
            foreach (OccControlPoint cp in _controlPointsOfCylinder.Select(GetOcc<OccControlPoint>).WhereNotNull())
            {
                if (!_controlPointsShared.Contains(cp.ID))
                {
                    Designer.TryAddOccurrence(cp);
                    cp.AttachGraphics(Designer.CurrentView.Scene);
                }
                ShieldWire.AddControlPointAndRelations(cp, _shieldCylinder, true);
            }

            foreach (BaseOccurrence mOcc in _miscellaneousOccsToDetach.Select(GetOcc<BaseOccurrence>).WhereNotNull())
            {
                Designer.TryAddOccurrence(mOcc);
                mOcc.AttachGraphics(Designer.CurrentView.Scene);
            }

            // Radii are refreshed for special components and dummy pins once all points are back.
            ShieldWire.UpdateCPRadius<OccSpecialComponentBase>(true, false);
            ShieldWire.UpdateCPRadius<OccDummyPin>(true, false);
        }

        private void RemoveSideFromBundles()
        {
            // The route runs from the shield's point at the node to the wire's point at the
            // disconnected node.
            List<RouteSegment> route = OccControlPath.GetControlPathRoute(ShieldWire,
                OccNode.GetPoint(ParentShield, GetOcc<OccNode>(_parentShieldNodeId)).ID, OccNode.GetPoint(ShieldWire, NodeToDisconnect).ID);

            HashSet<IOccBundle> bundles = new();

            foreach (RouteSegment rs in route)
            {
                if (GetOcc<BaseOccurrence>(rs.SegmentID) is not IOccBundle ib)
                    continue;

                // Cable subparts are skipped, so the wire is only taken out of ordinary bundles.
                if (Utils.ObjectIs<IOccCablesSubpart>(ib))
                    continue;

                bundles.Add(ib);
            }

            // One remove-from-bundle command is created per bundle. The HashSet keeps a bundle
            // from appearing twice even if the route crosses it more than once.
            _cmdRemoveFromParentBundles.CreateCommandsFromRelActionItem(bundles.Select(
                ib => new DynamicCommandItem(ShieldWire, 
                    DynamicCommands.CmdRemoveWireFromBundle, 
                    OccBundle.TransferOutData.Create(ib, ShieldWire))).ToList());

            _cmdRemoveFromParentBundles.Execute();
        }

        #endregion
    }
}
