/*
 * Moves one end of an API-level harness element (insulator, ribbon cable, ribbon cable wire,
 * shield, single wire or twist) from one pin to another in a flexible designer. Each entry point
 * first validates the two API pins and opens the underlying occurrence with HpdAccessBegin. It
 * then resolves both pins to project occurrences through the parent organizer and applies its own
 * type rules. A move between different control points builds a CmdD3DReconnectPathDynamic and runs
 * it on the organizer's graphic document. A move that stays inside one grouped pin instead edits
 * occurrence relations in ReconnectInGroupedPin. On the normal return paths HpdAccessEnd closes
 * the access opened at the start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;
using IOccPin = QUADATO.Harness.ProjectCore.IOccPin;
using IOccWire = QUADATO.Harness.ProjectCore.IOccWire;

namespace QUADATO.Harness.API.Common
{
    internal static class ReconnectableExtensions
    {
        /// <summary>
        /// Moves an insulator end between grouped pins. Both API pins must be grouped pins, and the
        /// insulator must have a node on from. Neither the insulator nor any of its sub or parent
        /// layers may already end on to. The path command then moves the insulator's cylinder at
        /// the start control point over to the target control point.
        /// </summary>
        internal static void ReconnectInsulator(this IReconnectable reconnectable,
                                                                  IPinBase from,
                                                                  IPinBase to)
        {
            // Runs before any occurrence is opened, so a null or no-longer-valid pin throws
            // without HpdAccessBegin being called.
            CheckInputArgumentsValidity(from, to);

            if(!(from is IOccGroupedPin) || !(to is IOccGroupedPin))
            {
                throw new ReconnectException("Insulator can be connected only with grouped pin");
            }
            // The cast assumes the reconnectable is an API occurrence; any other implementation
            // throws InvalidCastException here.
            var wire = (Occurrences.BaseOccurrence) reconnectable;
            // The as cast turns any occurrence that is not an insulator graph into null, which is
            // rejected just below with an ArgumentException.
            var occInsulator = wire.HpdAccessBegin(ApiDataReaderRequest.Full) as OccCablesInsulatorGraph;
            if(occInsulator == null)
            {
                throw new ArgumentException();
            }

            // Both API pins are resolved by ID through the insulator's own organizer; an ID that
            // does not resolve to an IOccPin there gives null and is rejected.
            var organizer = (FlexDesigner) occInsulator.ParentOrganizer;
            var startPin = organizer.GetOccurrenceByID(from.ID) as IOccPin;
            var endPin = organizer.GetOccurrenceByID(to.ID) as IOccPin;
            if(startPin == null || endPin == null)
            {
                throw new ArgumentException("Invalid pin occurrence.");
            }

            // All over an empty node set is true, so an insulator with no nodes is reported as not
            // connected to from.
            if(occInsulator.GetNodes().All(n => n.GetConnectedIOccPin()?.ID != startPin.ID))
            {
                throw new ReconnectException($"This insulator is not connected to grouped pin: {from.Name}.");
            }

            // A virtual pin is replaced by its MetaPin, the control point the path command and the
            // cylinder lookup work on; other pins are used as they are. The start one is later
            // cast to OccOrientedControlPoint, which throws if it is not one.
            var startMetaPin = startPin is OccVirtualPin ? startPin.MetaPin : startPin;
            var endMetaPin = endPin is OccVirtualPin ? endPin.MetaPin : endPin;

            // The target pin's own ID, not its meta pin, is compared with the insulator's nodes
            // and with the super-pin end points of its sub and parent layers.
            if(IsCableAlreadyConnectedWithPin(occInsulator, endPin.ID, startMetaPin.ID))
            {
                throw new ReconnectException($"This insulator is already connected to grouped pin: {to.Name}.");
            }

            // The cylinder found at the start control point picks which end of the path the
            // command moves.
            var circlePolylineId = occInsulator.GetCylinderbyControlPoint((OccOrientedControlPoint) startMetaPin).ID;
            // Arguments are the organizer, the path owner, the polyline at the moved end, and the
            // old and new control point IDs.
            var cmdReconnect = new CmdD3DReconnectPathDynamic(organizer,
                                                              occInsulator.ID,
                                                              circlePolylineId,
                                                              startMetaPin.ID,
                                                              endMetaPin.ID);

            // The command goes through the organizer's graphic document; the access to the
            // insulator is closed only after the command has run.
            RunCommand(organizer, cmdReconnect);
            wire.HpdAccessEnd(occInsulator);
        }

        /// <summary>
        /// Moves a ribbon cable end between ribbon (flat) pins. Inline super pins are refused at
        /// either end. From must be one of the flat super pins slaved to the cable, and to must not
        /// be one of them. The move runs on the cable's FlatPathRnd polyline between super pins
        /// rather than meta pins.
        /// </summary>
        internal static void ReconnectRibbonCable(this IReconnectable reconnectable,
                                                                    IPinBase from,
                                                                    IPinBase to)
        {
            CheckInputArgumentsValidity(from, to);

            if(!from.IsFlat || !to.IsFlat)
            {
                throw new ReconnectException("Cannot connect ribbon cable to a classic connector.");
            }
            var wire = (Occurrences.BaseOccurrence) reconnectable;
            var occFlatCable = wire.HpdAccessBegin(ApiDataReaderRequest.Full) as OccFlatCable;
            if(occFlatCable == null)
            {
                throw new ArgumentException();
            }

            var organizer = (FlexDesigner) occFlatCable.ParentOrganizer;
            var startPin = organizer.GetOccurrenceByID(from.ID) as IOccPin;
            var endPin = organizer.GetOccurrenceByID(to.ID) as IOccPin;
            if(startPin == null || endPin == null)
            {
                throw new ArgumentException("Invalid pin occurrence.");
            }

            if(startPin is OccInLineSuperPin || endPin is OccInLineSuperPin)
            {
                throw new ReconnectException("For reconnect ribbon cable cannot be used any inline ribbon pin.");
            }
            // GetSlavedOccs is queried once for each check; a cable with no slaved flat super pins
            // fails this first check.
            if(organizer.GetSlavedOccs<OccFlatSuperPin>(occFlatCable).All(p => p.ID != startPin.ID))
            {
                throw new ReconnectException($"This ribbon cable is not connected to ribbon pin '{from.Name}'.");
            }
            if(organizer.GetSlavedOccs<OccFlatSuperPin>(occFlatCable).Any(p => p.ID == endPin.ID))
            {
                throw new ReconnectException($"This ribbon cable is already connected to ribbon pin '{to.Name}'.");
            }

            // A virtual pin maps to its SuperPin; any other pin is cast directly, which throws if
            // it is not an oriented control point.
            var startSuperPin = startPin is OccVirtualPin ? startPin.SuperPin : (OccOrientedControlPoint) startPin;
            var endSuperPin = endPin is OccVirtualPin ? endPin.SuperPin : (OccOrientedControlPoint) endPin;
            var flatPolylineId = occFlatCable.FlatPathRnd.ID;
            var cmdReconnect = new CmdD3DReconnectPathDynamic(organizer,
                                                              occFlatCable.ID,
                                                              flatPolylineId,
                                                              startSuperPin.ID,
                                                              endSuperPin.ID);

            RunCommand(organizer, cmdReconnect);
            wire.HpdAccessEnd(occFlatCable);
        }

        /// <summary>
        /// Moves one wire of a ribbon cable between two pins of the same ribbon connector. Both
        /// pins must resolve to the same super pin, so this method runs no path command and hands
        /// the change to ReconnectInGroupedPin.
        /// </summary>
        internal static void ReconnectRibbonCableWire(this IReconnectable reconnectable,
                                                                        IPinBase from,
                                                                        IPinBase to)
        {
            CheckInputArgumentsValidity(from, to);

            if(!from.IsFlat || !to.IsFlat)
            {
                throw new ReconnectException("Cannot connect ribbon cable wire to a classic connector.");
            }

            var wire = (Occurrences.Base3DOccurrence) reconnectable;
            // The pattern both tests the type and binds occVirtualWire; any other occurrence type
            // throws ArgumentException.
            if(!(wire.HpdAccessBegin(ApiDataReaderRequest.Full) is OccVirtualWire occVirtualWire))
            {
                throw new ArgumentException();
            }
            var organizer = (FlexDesigner) occVirtualWire.ParentOrganizer;
            var startPin = organizer.GetOccurrenceByID(from.ID) as IOccPin;
            var endPin = organizer.GetOccurrenceByID(to.ID) as IOccPin;
            if(startPin == null || endPin == null)
            {
                throw new ArgumentException("Invalid pin occurrence.");
            }

            if(occVirtualWire.GetNodes().All(n => n.GetConnectedIOccPin()?.ID != startPin.ID))
            {
                throw new ReconnectException($"This ribbon cable wire is not connected to pin '{from.Name}'.");
            }

            // The (OccSuperPin) cast throws for a non-virtual pin that is not a super pin.
            var startIOccSuperPin = startPin is OccVirtualPin ? startPin.SuperPin : (OccSuperPin) startPin;
            var endIOccSuperPin = endPin is OccVirtualPin ? endPin.SuperPin : (OccSuperPin) endPin;
            // Pins of one ribbon connector share a super pin and pass; pins from two different
            // connectors give two IDs and throw.
            if(startIOccSuperPin.ID != endIOccSuperPin.ID)
            {
                throw new ReconnectException("Both pins must be related to the same ribbon connector.");
            }

            // The node to move is the one on from: the start node if it points at startPin,
            // otherwise the end node, which is taken without a further check.
            var nodeStart = occVirtualWire.GetStartNode();
            var reconnectedNode = nodeStart.GetConnectedIOccPin()?.ID == startPin.ID ? (OccNode) nodeStart : occVirtualWire.GetEndNode();
            // The shared super pin serves as the grouped-pin control point for the relation edits.
            ReconnectInGroupedPin(reconnectable, startPin, endPin, startIOccSuperPin, reconnectedNode);
            wire.HpdAccessEnd(occVirtualWire);
        }

        /// <summary>
        /// Moves a shield end between pins that are neither ribbon nor classic pins. A conductive
        /// shield (OccCablesShieldGraphCond) may not touch special electrical components, and a
        /// non-conductive one connects only to grouped pins. A move inside one meta pin goes
        /// through ReconnectInGroupedPin. A move between control points runs the path command and,
        /// for a virtual or connection-pin target, adds the wire-to-pin relations afterwards.
        /// </summary>
        internal static void ReconnectShield(this IReconnectable reconnectable,
                                                               IPinBase from,
                                                               IPinBase to)
        {
            CheckInputArgumentsValidity(from, to);

            if(from.IsFlat || to.IsFlat)
            {
                throw new ReconnectException("Cannot connect shield to ribbon pin.");
            }
            // This is the API-level pin interface, not the project IOccPin alias used for the
            // resolved occurrences below.
            if(from is Occurrences.Interfaces.IOccPin || to is Occurrences.Interfaces.IOccPin)
            {
                throw new ReconnectException("Cannot connect shield to a classic pin.");
            }

            var wire = (Occurrences.Base3DOccurrence) reconnectable;
            var occCablesShieldGraph = wire.HpdAccessBegin(ApiDataReaderRequest.Full) as OccCablesShieldGraph;
            if(occCablesShieldGraph == null)
            {
                throw new ArgumentException();
            }

            if(occCablesShieldGraph is OccCablesShieldGraphCond)
            {
                if(from is ISpecialComponentBase || to is ISpecialComponentBase)
                {
                    throw new ReconnectException("Conductive shield cannot be connected to a special electrical component.");
                }
            }
            else if(!(from is IOccGroupedPin) || !(to is IOccGroupedPin))
            {
                throw new ReconnectException("Non-conductive shield can be connected only to a grouped-pin.");
            }

            var organizer = (FlexDesigner) occCablesShieldGraph.ParentOrganizer;
            var startPin = organizer.GetOccurrenceByID(from.ID) as IOccPin;
            var endPin = organizer.GetOccurrenceByID(to.ID) as IOccPin;
            if(startPin == null || endPin == null)
            {
                throw new ArgumentException("Invalid pin occurrence.");
            }

            if(occCablesShieldGraph.GetNodes().All(n => n.GetConnectedIOccPin()?.ID != startPin.ID))
            {
                throw new ReconnectException($"This shield is not connected to pin '{from.Name}'.");
            }

            // Besides virtual pins, a pin whose MetaPin is an OccConnectionPin is also mapped to
            // that meta pin. For example, a virtual pin inside grouped pin G gives G, and G itself
            // gives G.
            var startMetaPin = startPin is OccVirtualPin || startPin.MetaPin is OccConnectionPin ? startPin.MetaPin : startPin;
            var endMetaPin = endPin is OccVirtualPin || endPin.MetaPin is OccConnectionPin ? endPin.MetaPin : endPin;

            // For a conductive shield the layer check ignores an end point equal to startMetaPin,
            // which only changes the result when to is that same meta pin.
            if(IsCableAlreadyConnectedWithPin(occCablesShieldGraph, endPin.ID, startMetaPin.ID))
            {
                throw new ReconnectException($"This shield is already connected to grouped pin '{to.Name}'.");
            }

            // This is checked again on the resolved meta pins, for either shield kind, so a
            // virtual pin whose meta pin is a special component is refused too.
            if(startMetaPin is OccSpecialComponentBase || endMetaPin is OccSpecialComponentBase)
            {
                throw new ReconnectException("Conductive shield cannot be connected to a special electrical component.");
            }

            // fromNode is the end on startPin and toNode the opposite end; the opposite end is
            // tested below so that both shield ends never land on the same grouped pin.
            var nodeStart = occCablesShieldGraph.GetStartNode();
            OccNode fromNode;
            OccNode toNode;
            if(nodeStart.GetConnectedIOccPin()?.ID == startPin.ID)
            {
                fromNode = nodeStart;
                toNode = occCablesShieldGraph.GetEndNode();
            }
            else
            {
                fromNode = occCablesShieldGraph.GetEndNode();
                toNode = nodeStart;
            }

            if(toNode.GetConnectedCPoint()?.ID == endMetaPin.ID)
            {
                throw new
                    ReconnectException($"This shield is already connected to parent grouped pin of '{to.Name}'. Cannot reconnect shield from one grouped pin to the same grouped pin.");
            }

            var pinCp = (OccOrientedControlPoint) startMetaPin;
            // The same meta pin on both sides, such as two virtual pins inside one grouped pin,
            // needs only relation changes and no path command.
            if(startMetaPin.ID == endMetaPin.ID)
            {
                ReconnectInGroupedPin(reconnectable, startPin, endPin, pinCp, fromNode);
                wire.HpdAccessEnd(occCablesShieldGraph);
                return;
            }

            // A null cylinder means the shield has no end of its own at this control point, so the
            // parent layers are searched for the layer that does, and the exception names that
            // layer.
            var circlePolyline = occCablesShieldGraph.GetCylinderbyControlPoint(pinCp);
            if(circlePolyline == null)
            {
                OccControlPath parentOccControlPath = null;
                foreach(var occCablesSubpart in occCablesShieldGraph.GetParentLayersRecursive())
                {
                    var occCablesControlPath = (OccControlPath) occCablesSubpart;
                    var cylinderByControlPoint = occCablesControlPath.GetCylinderbyControlPoint(pinCp);
                    if(cylinderByControlPoint != null)
                    {
                        parentOccControlPath = occCablesControlPath;
                        break;
                    }
                }
                throw new ReconnectException(
                                       $"The shield is packaged in the {parentOccControlPath.Name} on the pin {from.Name.Value}. Use reconnect function for the top layer: {parentOccControlPath.Name}.");
            }

            var circlePolylineId = circlePolyline.ID;
            var cmdReconnect = new CmdD3DReconnectPathDynamic(organizer,
                                                              occCablesShieldGraph.ID,
                                                              circlePolylineId,
                                                              startMetaPin.ID,
                                                              endMetaPin.ID);

            RunCommand(organizer, cmdReconnect);
            // The command has moved the path only to the meta pin, so a virtual or connection-pin
            // target also relates fromNode to endPin itself.
            if(to is IOccVirtualPin || endMetaPin is OccConnectionPin)
            {
                AddConnectWireToPinRelations(reconnectable, fromNode, endPin);
            }
            wire.HpdAccessEnd(occCablesShieldGraph);
        }

        /// <summary>
        /// Moves one end of a single wire between non-ribbon pins. It follows the shield flow
        /// without the shield type rules, and it refuses a target already on any node of the wire.
        /// </summary>
        internal static void ReconnectWire(this IReconnectable reconnectable,
                                                             IPinBase from,
                                                             IPinBase to)
        {
            CheckInputArgumentsValidity(from, to);

            if(from.IsFlat || to.IsFlat)
            {
                throw new ReconnectException("Cannot connect wire to ribbon pin.");
            }

            var wire = (Occurrences.Base3DOccurrence) reconnectable;
            var occSingleWireBase = wire.HpdAccessBegin(ApiDataReaderRequest.Full) as OccSingleWireBase;
            if(occSingleWireBase == null)
            {
                throw new ArgumentException();
            }

            var organizer = (FlexDesigner) occSingleWireBase.ParentOrganizer;
            var startPin = organizer.GetOccurrenceByID(from.ID) as IOccPin;
            var endPin = organizer.GetOccurrenceByID(to.ID) as IOccPin;
            if(startPin == null || endPin == null)
            {
                throw new ArgumentException("Invalid pin occurrence.");
            }

            if(occSingleWireBase.GetNodes().All(n => n.GetConnectedIOccPin()?.ID != startPin.ID))
            {
                throw new ReconnectException($"This wire is not connected to pin: {from.Name}.");
            }

            // Unlike the cable variants, only the wire's own nodes are checked here, not the end
            // points of its layers.
            if(occSingleWireBase.GetNodes().Any(n => n.GetConnectedIOccPin()?.ID == endPin.ID))
            {
                throw new ReconnectException(
                                       $"This wire is already connected to pin: {to.Name}. Cannot connect wire from one pin to the same pin.");
            }

            var startMetaPin = startPin is OccVirtualPin || startPin.MetaPin is OccConnectionPin ? startPin.MetaPin : startPin;
            var endMetaPin = endPin is OccVirtualPin || endPin.MetaPin is OccConnectionPin ? endPin.MetaPin : endPin;

            var nodeStart = occSingleWireBase.GetStartNode();
            // The start node is chosen when it sits on from, otherwise the end node; the same node
            // is passed to ReconnectInGroupedPin or to the relation step after the command.
            var reconnectedNode = nodeStart.GetConnectedIOccPin()?.ID == startPin.ID ? (OccNode) nodeStart : occSingleWireBase.GetEndNode();
            var pinCp = (OccOrientedControlPoint) startMetaPin;
            if(startMetaPin.ID == endMetaPin.ID)
            {
                ReconnectInGroupedPin(reconnectable, startPin, endPin, pinCp, reconnectedNode);
                wire.HpdAccessEnd(occSingleWireBase);
                return;
            }
            // A null cylinder means the wire is bundled into an enclosing layer at this pin, which
            // the exception names.
            var circlePolyline = occSingleWireBase.GetCylinderbyControlPoint(pinCp);
            if(circlePolyline == null)
            {
                OccControlPath parentOccControlPath = null;
                foreach(var occCablesSubpart in occSingleWireBase.GetParentLayersRecursive())
                {
                    var cable = (OccControlPath) occCablesSubpart;
                    var cylinderByControlPoint = cable.GetCylinderbyControlPoint(pinCp);
                    if(cylinderByControlPoint != null)
                    {
                        parentOccControlPath = cable;
                        break;
                    }
                }
                throw new ReconnectException(
                                       $"The wire is packaged in the {parentOccControlPath.Name} on the pin {from.Name.Value}. Use reconnect function for the top layer: {parentOccControlPath.Name}.");
            }

            var circlePolylineId = circlePolyline.ID;

            var cmdReconnect = new CmdD3DReconnectPathDynamic(organizer,
                                                              occSingleWireBase.ID,
                                                              circlePolylineId,
                                                              startMetaPin.ID,
                                                              endMetaPin.ID);

            RunCommand(organizer, cmdReconnect);
            if(to is IOccVirtualPin || endMetaPin is OccConnectionPin)
            {
                AddConnectWireToPinRelations(reconnectable, reconnectedNode, endPin);
            }
            wire.HpdAccessEnd(occSingleWireBase);
        }

        /// <summary>
        /// Moves a twist end between grouped pins with the insulator's checks. A missing cylinder
        /// is reported by naming the enclosing layer, and there is no separate branch for a move
        /// inside one grouped pin.
        /// </summary>
        internal static void ReconnectTwist(this IReconnectable reconnectable,
                                                              IPinBase from,
                                                              IPinBase to)
        {
            CheckInputArgumentsValidity(from, to);

            if(!(from is IOccGroupedPin) || !(to is IOccGroupedPin))
            {
                throw new ReconnectException("Twist can be connected only with grouped pin");
            }
            var wire = (Occurrences.BaseOccurrence) reconnectable;
            var occTwist = wire.HpdAccessBegin(ApiDataReaderRequest.Full) as OccCablesTwistGraph;
            if(occTwist == null)
            {
                throw new ArgumentException();
            }

            var organizer = (FlexDesigner) occTwist.ParentOrganizer;
            var startPin = organizer.GetOccurrenceByID(from.ID) as IOccPin;
            var endPin = organizer.GetOccurrenceByID(to.ID) as IOccPin;
            if(startPin == null || endPin == null)
            {
                throw new ArgumentException("Invalid pin occurrence.");
            }

            // !Any(== id) is the same test as the All(!= id) form used by the other methods.
            if(!occTwist.GetNodes().Any(n => n.GetConnectedIOccPin()?.ID == startPin.ID))
            {
                throw new ReconnectException($"This twist is not connected to grouped pin '{from.Name}'.");
            }

            var startMetaPin = startPin is OccVirtualPin ? startPin.MetaPin : startPin;
            var endMetaPin = endPin is OccVirtualPin ? endPin.MetaPin : endPin;

            if(IsCableAlreadyConnectedWithPin(occTwist, endPin.ID, startMetaPin.ID))
            {
                throw new ReconnectException($"This twist is already connected to grouped pin '{to.Name}'.");
            }

            var pinCp = (OccOrientedControlPoint) startMetaPin;
            var circlePolyline = occTwist.GetCylinderbyControlPoint(pinCp);
            if(circlePolyline == null)
            {
                OccControlPath parentOccControlPath = null;
                foreach(var occCablesSubpart in occTwist.GetParentLayersRecursive())
                {
                    var occCablesControlPath = (OccControlPath) occCablesSubpart;
                    var cylinderByControlPoint = occCablesControlPath.GetCylinderbyControlPoint(pinCp);
                    if(cylinderByControlPoint != null)
                    {
                        parentOccControlPath = occCablesControlPath;
                        break;
                    }
                }
                throw new ReconnectException(
                                       $"The twist is packaged in the {parentOccControlPath.Name} on the pin {from.Name.Value}. Use reconnect function for the top layer: {parentOccControlPath.Name}.");
            }

            var cmdReconnect = new CmdD3DReconnectPathDynamic(organizer,
                                                              occTwist.ID,
                                                              circlePolyline.ID,
                                                              startMetaPin.ID,
                                                              endMetaPin.ID);

            RunCommand(organizer, cmdReconnect);
            wire.HpdAccessEnd(occTwist);
        }

        /// <summary>
        /// Reconnects a node inside one grouped pin by editing relations rather than running a
        /// command. Virtual-to-grouped removes the links occurrence–startPin and startPin–node,
        /// then welds the node to the grouped-pin control point. Grouped-to-virtual removes that
        /// weld and ties the node to endPin. Virtual-to-virtual removes the startPin links and ties
        /// the node to endPin. Any other pair throws OperationFailedException.
        /// </summary>
        internal static void ReconnectInGroupedPin(this IReconnectable reconnectable,
                                                                     IOccPin startPin,
                                                                     IOccPin endPin,
                                                                     OccOrientedControlPoint groupedPinCp,
                                                                     OccNode reconnectedNode)
        {
            // The occurrence is opened for full access to reach its organizer and to use it as a
            // relation endpoint.
            var baseOccurrence = ((Occurrences.Base3DOccurrence) reconnectable).HpdAccessBegin(ApiDataReaderRequest.Full);
            FlexBaseOrganizer occOrganizer = baseOccurrence.ParentOrganizer;
            // The three tests are tried in this order, so a pair matching more than one is handled
            // by the first match.
            if(FromVirtualPinToGroupedPin(startPin, endPin))
            {
                occOrganizer.RemoveOccRelations(baseOccurrence, (BaseOccurrence) startPin);
                occOrganizer.RemoveOccRelations((BaseOccurrence) startPin, reconnectedNode);
                // Adds a NodeWeld relation from the grouped-pin control point to the node with
                // value 0, listing translation and deletion as its relation actions.
                occOrganizer.AddOccOccRelation(groupedPinCp,
                                               reconnectedNode,
                                               RelationType.NodeWeld,
                                               0,
                                               new[] {RelationAction.Translation, RelationAction.Deleted},
                                               false);
            }
            else if(FromGroupedPinToVirtualPin(startPin, endPin))
            {
                occOrganizer.RemoveOccRelations(groupedPinCp, reconnectedNode);
                AddConnectWireToPinRelations(reconnectable, reconnectedNode, endPin);
            }
            else if(FromVirtualPinToVirtualPin(startPin, endPin))
            {
                occOrganizer.RemoveOccRelations(baseOccurrence, (BaseOccurrence) startPin);
                occOrganizer.RemoveOccRelations((BaseOccurrence) startPin, reconnectedNode);
                AddConnectWireToPinRelations(reconnectable, reconnectedNode, endPin);
            }
            else
            {
                throw new OperationFailedException();
            }
        }
        /// <summary>
        /// Returns the API pin at each node of a single wire, in node order. A node with no
        /// connected pin passes null to the factory. The cast to OccSingleWireBase throws for other
        /// occurrence kinds, and the list is filled completely before HpdAccessEnd is called.
        /// </summary>
        internal static IEnumerable<IPinBase> GetPinsConnected(this IReconnectable wire)
        {
            var lstPins = new List<IPinBase>();
            var reconnectableBase = (Occurrences.BaseOccurrence) wire;
            var baseOccurrence = (OccSingleWireBase) reconnectableBase.HpdAccessBegin(ApiDataReaderRequest.Full);
            foreach(var occNode in baseOccurrence.GetNodes())
            {
                var pin = occNode.GetConnectedIOccPin();
                var apiOccurrence = (IPinBase) reconnectableBase._occFactory.GetApiOccurrence(pin as BaseOccurrence);
                lstPins.Add(apiOccurrence);
            }
            reconnectableBase.HpdAccessEnd(baseOccurrence);
            return lstPins;
        }
        private static bool FromVirtualPinToGroupedPin(IOccPin startPin, IOccPin endPin)
        {
            // Matches a move from a pin inside a grouped pin onto the grouped pin itself: a
            // virtual pin to a super pin or special component, or an OccPin to an
            // OccConnectionPin.
            return startPin is OccVirtualPin && (endPin is OccSuperPin || endPin is OccSpecialComponentBase) ||
                   startPin is OccPin && endPin is OccConnectionPin;
        }

        private static bool FromGroupedPinToVirtualPin(IOccPin startPin, IOccPin endPin)
        {
            // The mirror case: from a super pin, special component or connection pin down to a
            // virtual pin or OccPin inside it.
            return (startPin is OccSuperPin || startPin is OccSpecialComponentBase) && endPin is OccVirtualPin ||
                   startPin is OccConnectionPin && endPin is OccPin;
        }

        private static bool FromVirtualPinToVirtualPin(IOccPin startPin, IOccPin endPin)
        {
            // Matches a move between two pins inside grouped pins, either both virtual pins or
            // both OccPin.
            return startPin is OccVirtualPin && endPin is OccVirtualPin ||
                   startPin is OccPin && endPin is OccPin;
        }

        /// <summary>
        /// Ties the node to endPin through RelationsContructor.ConnectWireToPin. The occurrence
        /// goes in through an as cast to IOccWire, so a non-wire occurrence is passed as null.
        /// </summary>
        internal static void AddConnectWireToPinRelations(this IReconnectable reconnectable,
                                                                            OccNode reconnectedNode,
                                                                            IOccPin endPin)
        {
            var baseOccurrence = ((Occurrences.Base3DOccurrence) reconnectable).HpdAccessBegin(ApiDataReaderRequest.Full);
            var relationConstructor = new RelationsContructor(baseOccurrence.ParentOrganizer, true);
            relationConstructor.ConnectWireToPin(baseOccurrence as IOccWire, endPin, reconnectedNode);
        }

        /// <summary>
        /// Returns true when a node of the subpart already sits on pinId, or when a super-pin real
        /// end point of any sub layer or parent layer has that ID. For example, a twist inside a
        /// cable that ends on grouped pin G gives true for G even when the twist's own nodes are
        /// elsewhere.
        /// </summary>
        internal static bool IsCableAlreadyConnectedWithPin(IOccCablesSubpart cableSubPart,
                                                                             string pinId,
                                                                             string fromVisiblePinId)
        {
            if(cableSubPart.GetNodes().Any(n => n.GetConnectedIOccPin()?.ID == pinId))
            {
                return true;
            }
            // Sub layers are flattened from the structure's value lists and deduplicated, then the
            // parent layers are appended.
            var layers = cableSubPart.GetSubpartsStructure().Values.SelectMany(l => l).Distinct()
                                   .Concat(cableSubPart.GetParentLayersRecursive());
            // OfType skips layers that are not control paths and end points that are not super
            // pins.
            foreach(var layer in layers.OfType<OccControlPath>())
            {
                foreach(var cpEnd in layer.GetRealEndPoints().OfType<OccSuperPin>())
                {
                    // For a conductive shield an end point equal to fromVisiblePinId is skipped;
                    // for any other subpart every matching end point counts.
                    if(!(cableSubPart is OccCablesShieldGraphCond && cpEnd.ID == fromVisiblePinId) &&
                       cpEnd.ID == pinId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The null check comes first, so IsValid is never read on a null pin; each pin must then
        /// still exist in the designer, and the message carries the missing ID.
        /// </summary>
        private static void CheckInputArgumentsValidity(IPinBase from, IPinBase to)
        {
            Validations.ValidateNonNullArguments(() => new object[] {from, to});

            if(!from.IsValid)
            {
                throw new OccurrenceMissingInDocumentException("Occurrence (" + from.ID + ") does not exist in this designer.");
            }
            if(!to.IsValid)
            {
                throw new OccurrenceMissingInDocumentException("Occurrence (" + to.ID + ") does not exist in this designer.");
            }
        }
        /// <summary>
        /// If the organizer's API document is not a GraphicDocument, the null-conditional call
        /// leaves the command unrun and raises no error.
        /// </summary>
        private static void RunCommand(FlexBaseOrganizer organizer, ICommand command)
        {
            (ApiObjectFactory.GetApiDocument(organizer) as Projects.Documents.GraphicDocument)?.RunCommand(command);
        }
    }
}
