/*
 * Moves a set of wires from one pin assignment to another on a master occurrence and makes the
 * move undoable. The constructor takes the new and old pin-to-wire maps and records which keys are
 * virtual dummy pins. Redo applies the new map and Undo applies the old one, both through
 * UpdateWiresOnPins, which detaches wire nodes, relinks wires to pins and re-terminates leftover
 * nodes. Redo queues terminal switch commands and runs them, and Undo reverses that same list, so
 * Undo relies on a prior Redo. Virtual pins present on only one side are added under the master or
 * removed around the relinking.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DOganizeSuperPin : BasePointCmdOcc
    {
        #region Fields

        /// <summary>
        /// Target assignment applied by Redo, mapping each pin to the wires that should connect to
        /// it. It is held by reference, and Redo adds empty entries to it for virtual pins that
        /// exist only in the old map.
        /// </summary>
        protected Dictionary<IOccPin, List<BaseOccurrence>> _listPinWire;

        /// <summary>
        /// Previous assignment restored by Undo and searched by GetOldPin. Undo adds empty entries
        /// to it for virtual pins that exist only in the new map.
        /// </summary>
        protected Dictionary<IOccPin, List<BaseOccurrence>> _oldListPinWire;

        // DUMMY PIN MANAGMENT
        protected List<OccDummyPinVirtual> _dpvBefore;

        /// <summary>
        /// Comparing this list with _dpvBefore decides which virtual pins each Redo and Undo
        /// creates or removes.
        /// </summary>
        protected List<OccDummyPinVirtual> _dpvAfter;

        // PIN MANAGMENT
        protected BaseOccurrence _masterOcc;

        // routing
        protected List<CmdD3DSwitchTerminalBetweenPinAndNode> _listCmdSwitchWireTerminal;

        #endregion Fields

        #region Constructors

        public CmdD3DOganizeSuperPin(FlexBaseOrganizer organizer, Dictionary<IOccPin, List<BaseOccurrence>> listPinWire,
            Dictionary<IOccPin, List<BaseOccurrence>> oldListPinWire, BaseOccurrence master) : base(organizer)
        {
            _listPinWire = listPinWire;
            _oldListPinWire = oldListPinWire;

            _listCmdSwitchWireTerminal = new List<CmdD3DSwitchTerminalBetweenPinAndNode>();

            _masterOcc = master;

            _dpvBefore = new List<OccDummyPinVirtual>();

            // Only OccDummyPinVirtual keys are kept, because RemoveOccurrence and AddOccurrence
            // are only ever called on virtual pins.
            foreach (IOccPin p in oldListPinWire.Keys)
            {
                if (p is OccDummyPinVirtual)
                {
                    _dpvBefore.Add(p as OccDummyPinVirtual);
                }
            }

            _dpvAfter = new List<OccDummyPinVirtual>();

            foreach (IOccPin p in listPinWire.Keys)
            {
                if (p is OccDummyPinVirtual)
                {
                    _dpvAfter.Add(p as OccDummyPinVirtual);
                }
            }
        }

        #endregion Constructors

        #region Methods Public

        public override void Execute()
        {
            // Redo does the real work, so Execute and Redo share one path between the base start
            // and finish calls.
            base.Execute();
            Redo();
            base.Finish();
        }

        public override void Undo()
        {
            base.Undo();

            // Tree view updates stay off during the many relation changes and are turned back on
            // at the end.
            base.DisableTreeViewUpdate();

            // Gestion des pin virtuels
            foreach (OccDummyPinVirtual pin in _dpvBefore)
            {
                // A virtual pin that Redo removed (old side only) is restored and composed under
                // the master before wires are relinked to it.
                if (!_dpvAfter.Contains(pin))
                {
                    _organizer.AddOccurrence(pin, true);
                    _organizer.AddOccOccRelation(_masterOcc, pin, RelationType.Compose, 0,
                        RelationActionDefaults.VirtualPin, true);
                }
            }
            foreach (OccDummyPinVirtual pin in _dpvAfter)
            {
                // Virtual pins created by Redo get an empty wire list, so UpdateWiresOnPins strips
                // their wires and nodes before they are removed below. Undo passes false, so no
                // new switch commands are queued, and the list from the last Redo is undone
                // afterwards.
                if (!_dpvBefore.Contains(pin) && !_oldListPinWire.ContainsKey(pin))
                {
                    _oldListPinWire.Add(pin, new List<BaseOccurrence>());
                }
            }

            // On force les node ou devaient etre les fils a agir
            UpdateWiresOnPins(_oldListPinWire, false);

            // On supprime toutes les pin du node
            _listCmdSwitchWireTerminal.ForEach((c) => { c.Undo(); });

            // Gestion des pin virtuels
            foreach (OccDummyPinVirtual pin in _dpvAfter)
            {
                // Only pins created by Redo are removed; virtual pins on both sides stay in place.
                if (!_dpvBefore.Contains(pin))
                {
                    _organizer.RemoveOccurrence(pin);
                }
            }

            // Dimensions along the master are recomputed once the pin and wire layout is final.
            OccActiveDimensionControlPath.UpdateDimensions(_masterOcc);

            base.EnableTreeViewUpdate();
        }

        public override void Redo()
        {
            base.Redo();
            base.DisableTreeViewUpdate();

            // Gestion des pin virtuels
            foreach (OccDummyPinVirtual pin in _dpvAfter)
            {
                // New virtual pins must exist under the master before UpdateWiresOnPins connects
                // wires to them.
                if (!_dpvBefore.Contains(pin))
                {
                    _organizer.AddOccurrence(pin, true);
                    _organizer.AddOccOccRelation(_masterOcc, pin, RelationType.Compose, 0,
                        RelationActionDefaults.VirtualPin, true);
                }
            }
            foreach (OccDummyPinVirtual pin in _dpvBefore)
            {
                // Example: old map {V: [w1]} and a new map without V. Redo adds V: [] here, so w1
                // and its node are detached from V before V is removed.
                if (!_dpvAfter.Contains(pin) && !_listPinWire.ContainsKey(pin))
                {
                    _listPinWire.Add(pin, new List<BaseOccurrence>());
                }
            }

            // The list is rebuilt on each Redo, so it holds only the switch commands of the latest
            // relinking, which Undo then reverses.
            _listCmdSwitchWireTerminal = new List<CmdD3DSwitchTerminalBetweenPinAndNode>();

            UpdateWiresOnPins(_listPinWire, true);

            // On supprime toutes les pin du node
            _listCmdSwitchWireTerminal.ForEach((c) => { c.Execute(); });

            // Gestion des pin virtuels
            foreach (OccDummyPinVirtual pin in _dpvBefore)
            {
                // Pins that existed only before are removed after their wires have moved off them.
                if (!_dpvAfter.Contains(pin))
                {
                    _organizer.RemoveOccurrence(pin);
                }
            }

            OccActiveDimensionControlPath.UpdateDimensions(_masterOcc);

            base.EnableTreeViewUpdate();
        }

        public override object Clone()
        {
            return null;
        }

        #endregion Methods Public

        #region Methods Private

        public override void Dispose()
        {
            // Undo and Redo read both maps, so neither may run after Dispose.
            _listPinWire = null;
            _oldListPinWire = null;

            base.Dispose();
        }

        private FlexDesigner Designer
        {
            // Passed to the switch commands and OccNode.ConnectToPoint; the as-cast yields null
            // when the organizer is not a FlexDesigner.
            get { return _organizer as FlexDesigner; }
        }

        #region Pin - Wire

        /// <summary>
        /// Works in four steps. It swaps shielded conductors for their shield wire, detaches each
        /// listed pin's Connect masters, terminal nodes and the master's wire-bearing terminals,
        /// connects each wire to its pin and moves one detached node onto it, then returns leftover
        /// detached nodes to the master.
        /// </summary>
        private void UpdateWiresOnPins(Dictionary<IOccPin, List<BaseOccurrence>> listPinWires,
            bool shouldCreateTerminalSwictchCommands)
        {
            // On regarde si il y a des fils shielded a gerer.
            foreach (KeyValuePair<IOccPin, List<BaseOccurrence>> pair in listPinWires)
            {
                // These are the points the pin itself stands on. Nulls are dropped, so a key with
                // none of the three leaves its list untouched.
                List<OccControlPoint> listTemp =
                    new List<OccControlPoint>(
                        new List<OccControlPoint>
                        {
                            pair.Key?.SuperPin,
                            pair.Key?.ConnectionPin,
                            pair.Key?.SpecialComponent
                        }.WhereNotNull());
                if (!listTemp.IsNullOrEmpty())
                {
                    for (int i = 0; i < pair.Value.Count; i++)
                    {
                        // Example: a pin with SuperPin S and conductor C whose outer points P1 and
                        // P2 are not S, with shield W. The entry C becomes W in the caller's list,
                        // but if P1 were S, C would stay.
                        if ((pair.Value[i] is OccCablesShieldGraphCond temp) &&
                            (temp.ShieldWire != null) &&
                            !listTemp.Contains(temp.OuterPoint1) &&
                            !listTemp.Contains(temp.OuterPoint2))
                        {
                            pair.Value[i] = temp.ShieldWire;
                        }
                    }
                }
            }

            // On enleve tous les fils des pins.
            Dictionary<string, OccNode> listOldNode = new Dictionary<string, OccNode>();
            // listOldNode keys detached nodes by ID, so a node reached from both a pin and the
            // master is recorded once. listConnectedNode holds the nodes reconnected in step
            // three.
            Dictionary<OccNode, IOccPin> listConnectedNode = new Dictionary<OccNode, IOccPin>();

            foreach (KeyValuePair<IOccPin, List<BaseOccurrence>> pair in listPinWires)
            {
                IOccPin pin = pair.Key;
                // ToList copies the masters first, because relations are removed while iterating.
                foreach (BaseOccurrence occ in _organizer.GetMasterOccs(pin as BaseOccurrence, RelationType.Connect).ToList())
                {
                    if (!(occ is OccConnector))
                    {
                        // Connectors are never unlinked here. With a connection-pin master, only
                        // occurrences owned by the master or by one of its cable subpart graphs
                        // lose their link.
                        if (!(_masterOcc is OccConnectionPin) ||
                            _masterOcc.ParentOrganizer.ContainsMasterOccurrence(_masterOcc, occ) ||
                            _masterOcc.ParentOrganizer.GetMasterOccsIs<OccCablesSubpartGraph>(_masterOcc).Any(c => c.GetAllChildrenOccurrences().Any(cs => cs.ID == occ.ID)))
                        {
                            _organizer.RemoveOccRelations(occ, pin as BaseOccurrence);
                        }
                    }
                }

                foreach (BaseOccurrence occ in _organizer.GetSlavedOccs(pin as BaseOccurrence, RelationType.Terminal)
                    .ToList())
                {
                    if (_masterOcc is OccConnectionPin)
                    {
                        BaseOccurrence wire = (occ as OccNode)?.GetWire() as BaseOccurrence;
                        // Nodes whose wire lies outside the master and its subpart graphs stay on
                        // the pin and are not recorded.
                        if (wire == null ||
                            !_masterOcc.ParentOrganizer.ContainsMasterOccurrence(_masterOcc, wire) &&
                            !_masterOcc.ParentOrganizer.GetMasterOccsIs<OccCablesSubpartGraph>(_masterOcc).Any(c => c.GetAllChildrenOccurrences().Any(cs => cs.ID == wire.ID)))
                        {
                            continue;
                        }
                    }

                    listOldNode[occ.ID] = occ as OccNode;
                    _organizer.RemoveOccRelations(pin as BaseOccurrence, occ);
                    if (shouldCreateTerminalSwictchCommands)
                    {
                        // The command is queued with a null target pin, recording the node leaving
                        // this pin.
                        _listCmdSwitchWireTerminal.Add(new CmdD3DSwitchTerminalBetweenPinAndNode(Designer, pin,
                            occ as OccNode, null));
                    }
                }
            }
            // on enleve les etree du master
            foreach (BaseOccurrence occ in _organizer.GetSlavedOccs(_masterOcc, RelationType.Terminal).ToList())
            {
                (occ as OccNode).GetControlPath();

                // Only master terminals that carry a wire are detached and recorded; the others
                // stay on the master.
                if ((occ as OccNode).GetWire() != null)
                {
                    listOldNode[occ.ID] = occ as OccNode;
                    _organizer.RemoveOccRelations(_masterOcc, occ);
                }
            }

            foreach (KeyValuePair<IOccPin, List<BaseOccurrence>> pair in listPinWires)
            {
                IOccPin pin = pair.Key;
                foreach (BaseOccurrence occ in pair.Value)
                {
                    List<RelationAction> listActionTemp = new List<RelationAction>
                        {RelationAction.MasterDeletion, RelationAction.SlaveDeletion};
                    // Each wire is linked to its pin with both deletion actions. At most one of
                    // its nodes is then moved: the first that was detached above and has no
                    // connected pin.
                    _organizer.AddOccOccRelation(occ, pin as BaseOccurrence, RelationType.Connect, 0, listActionTemp,
                        false);

                    // On place les node sur les pins.
                    foreach (OccNode occNode in (occ as IOccWire).GetNodes())
                    {
                        if (listOldNode.ContainsKey(occNode.ID) && occNode.GetConnectedPin(false) == null)
                        {
                            if (shouldCreateTerminalSwictchCommands)
                            {
                                // The command records the move from the wire's pin in the old map
                                // (null if none) to this pin.
                                _listCmdSwitchWireTerminal.Add(new CmdD3DSwitchTerminalBetweenPinAndNode(Designer,
                                    GetOldPin(occ), occNode, pin));
                            }

                            OccNode.ConnectToPoint(Designer, occNode, pin as BaseOccurrence);
                            listConnectedNode[occNode] = pin;
                            break;
                        }
                    }
                }
            }

            List<IOccWire> listNotConnectedWire = new List<IOccWire>();

            // Detached nodes that were not reconnected belong to wires that lost an end. Each such
            // wire gives one eligible node back to the master as a terminal.
            foreach (OccNode occNode in listOldNode.Values)
            {
                if (!listConnectedNode.ContainsKey(occNode) && occNode.GetWire() != null)
                {
                    // A wire is added once per such node, so it can appear more than once.
                    listNotConnectedWire.Add(occNode.GetWire());
                }
            }

            foreach (IOccWire wire in listNotConnectedWire)
            {
                foreach (OccNode occNode in wire.GetNodes())
                {
                    if (listOldNode.ContainsKey(occNode.ID) && occNode.GetConnectedPin(false) == null)
                    {
                        List<RelationAction> listActionTemp = new List<RelationAction>();
                        listActionTemp.Add(RelationAction.MasterDeletion);
                        listActionTemp.Add(RelationAction.SlaveDeletion);
                        _organizer.AddOccOccRelation(_masterOcc, occNode, RelationType.Terminal, 0, listActionTemp, false);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first old-map pin whose list holds this exact wire instance, or null when
        /// the wire was on no old pin.
        /// </summary>
        private IOccPin GetOldPin(BaseOccurrence wireToSearch)
        {
            foreach (KeyValuePair<IOccPin, List<BaseOccurrence>> pair in _oldListPinWire)
            {
                foreach (BaseOccurrence wire in pair.Value)
                {
                    if (wire == wireToSearch)
                    {
                        return pair.Key;
                    }
                }
            }

            return null;
        }

        #endregion Pin - Wire

        #endregion Methods Private
    }
}
