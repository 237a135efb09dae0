/*
 * Builds maps that pair pins of one occurrence with pins of another, so that wires attached to the
 * first can be found and reattached to matching pins of the second. The public
 * CreatePinMapOfConnectedPins checks the runtime types of both occurrences and picks a path: two
 * connectors, two virtual-pin carriers, or two single pins. Each map is keyed by wire, and each
 * wire holds the list of (from, to) pin pairs it was found on. CreatePinMapOfAllPins pairs pins by
 * name whether or not they are connected, and SwitchPinMap reverses the direction of an instance
 * PinMap.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

#endregion

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace {
    public class ReconnectWiresHelper {
        public static Dictionary<IOccWire, List<Tuple<IOccPin, IOccPin>>> CreatePinMapOfConnectedPins(
            BaseOccurrence occFrom, BaseOccurrence occTo) {
            // The connector case returns at once, so a connector pair never reaches the carrier or
            // single-pin branches below.
            if (Utils.ObjectIs<OccConnector>(occFrom) && Utils.ObjectIs<OccConnector>(occTo)) {
                return CreatePinMapOfConnectedPins(occFrom as OccConnector, occTo as OccConnector);
            }

            var pinMap = new Dictionary<IOccWire, List<Tuple<IOccPin, IOccPin>>>();
            if (Utils.ObjectIs<IVirtualPinCarrier>(occFrom) && Utils.ObjectIs<IVirtualPinCarrier>(occTo)) {
                pinMap = CreatePinMapOfConnectedPins((occFrom as IVirtualPinCarrier).GetAssociatedPins().OfType<IOccPin>(),
                    (occTo as IVirtualPinCarrier).GetAssociatedPins().OfType<IOccPin>());
            }

            // This adds to whatever the carrier branch produced, so an object that is both a
            // carrier and a pin gets entries from both branches.
            if (Utils.ObjectIs<IOccPin>(occFrom) && Utils.ObjectIs<IOccPin>(occTo)) {
                var pinFrom = occFrom as IOccPin;
                // If the source pin is not connected, this branch adds nothing.
                if (pinFrom.Connected) {
                    foreach (var wire in pinFrom.GetConnectedWires()) {
                        if (pinMap.ContainsKey(wire)) {
                            pinMap[wire].Add(new Tuple<IOccPin, IOccPin>(occFrom as IOccPin, occTo as IOccPin));
                        }
                        else {
                            pinMap[wire] = new List<Tuple<IOccPin, IOccPin>> { new Tuple<IOccPin, IOccPin>(occFrom as IOccPin, occTo as IOccPin) };
                        }
                    }
                }
            }

            return pinMap;
        }

        private static Dictionary<IOccWire, List<Tuple<IOccPin, IOccPin>>> CreatePinMapOfConnectedPins(
            OccConnector connectorFrom, OccConnector connectorTo) {
            // Both arguments come from "as" casts, so an empty map is returned when either is
            // null.
            if (connectorFrom == null || connectorTo == null) {
                return new Dictionary<IOccWire, List<Tuple<IOccPin, IOccPin>>>();
            }

            var pinMap = CreatePinMapOfConnectedPins(connectorFrom.Pins, connectorTo.Pins);
            if (Utils.ObjectIs<OccSuperPin>(connectorFrom.SuperPin) &&
                Utils.ObjectIs<OccSuperPin>(connectorTo.SuperPin)) {
                // Wires are taken from the source super pin's GetNotConnectedWireList. Each one is
                // paired with the super pins and appended to any entry already made for that wire
                // from ordinary pins.
                foreach (var wire in connectorFrom.SuperPin.GetNotConnectedWireList()) {
                    if (pinMap.ContainsKey(wire)) {
                        pinMap[wire].Add(new Tuple<IOccPin, IOccPin>(connectorFrom.SuperPin, connectorTo.SuperPin));
                    }
                    else {
                        pinMap[wire] = new List<Tuple<IOccPin, IOccPin>> { new Tuple<IOccPin, IOccPin>(connectorFrom.SuperPin, connectorTo.SuperPin) };
                    }
                }
            }

            return pinMap;
        }

        private static Dictionary<IOccWire, List<Tuple<IOccPin, IOccPin>>> CreatePinMapOfConnectedPins(
            IEnumerable<IOccPin> pinsFrom, IEnumerable<IOccPin> pinsTo) {
            if (pinsFrom.IsNullOrEmpty() || pinsTo.IsNullOrEmpty()) {
                return new Dictionary<IOccWire, List<Tuple<IOccPin, IOccPin>>>();
            }

            var pinMap = new Dictionary<IOccWire, List<Tuple<IOccPin, IOccPin>>>();
            // Only connected source pins are used, and of those only IOccPinDesignation pins; any
            // other pin is skipped.
            foreach (var pinDefinitionFrom in pinsFrom.Where(p => p.Connected)) {
                if (pinDefinitionFrom is IOccPinDesignation pinDes) {
                    var pinFromType = pinDefinitionFrom.GetPinType();
                    foreach (var wire in pinDefinitionFrom.GetConnectedWires()) {
                        foreach (var pinDefinitionTo in pinsTo) {
                            // A target pin matches when any of its pin IDs matches the source
                            // designation for the source's pin type.
                            if (pinDefinitionTo.PinInfo.GetPinIDs(true)
                                .Any(pinId => pinDes.HasMatchingPin(pinId, pinFromType))) {
                                if (pinMap.ContainsKey(wire)) {
                                    pinMap[wire]
                                        .Add(new Tuple<IOccPin, IOccPin>(pinDefinitionFrom, pinDefinitionTo));
                                }
                                else {
                                    pinMap[wire] = new List<Tuple<IOccPin, IOccPin>> {
                                        new Tuple<IOccPin, IOccPin>(pinDefinitionFrom, pinDefinitionTo)
                                    };
                                }

                                // Only the first matching target pin is recorded for each wire. If
                                // target pins B and C both match source pin A, only (A, B) is
                                // stored.
                                break;
                            }
                        }
                    }
                }
            }

            return pinMap;
        }

        public static List<Tuple<IOccPin, IOccPin>> CreatePinMapOfAllPins(IEnumerable<IOccPin> pins1,
            IEnumerable<IOccPin> pins2) {
            if (pins1 == null || pins2 == null) {
                return new List<Tuple<IOccPin, IOccPin>>();
            }

            // A lookup is used so that duplicate names in pins2 do not throw. With duplicates, the
            // first pin with that name is the one paired.
            var toPinLookup = pins2.ToLookup(ip => ip.Name);

            // Pins in pins1 with no same-named pin in pins2 are dropped. For example, pins1 {1, 2,
            // 3} and pins2 {2, 3, 4} give (2, 2) and (3, 3).
            var resultPinMap =
                pins1.Where(p => toPinLookup.Contains(p.Name))
                    .Select(p => new Tuple<IOccPin, IOccPin>(p, toPinLookup[p.Name].First())).ToList();

            return resultPinMap;
        }

        public Dictionary<IOccWire, List<Tuple<IOccPin, IOccPin>>> PinMap { get; set; }

        /// <summary>
        /// SwitchPinMap builds a new dictionary in which every pair has Item1 and Item2 swapped,
        /// keeping the same wire keys. A null PinMap is left as it is.
        /// </summary>
        public void SwitchPinMap() {
            if (PinMap == null) return;
            var pinMap = new Dictionary<IOccWire, List<Tuple<IOccPin, IOccPin>>>();

            foreach (var pinMapEntry in this.PinMap) {
                var swappedList = new List<Tuple<IOccPin, IOccPin>>();
                pinMapEntry.Value.ForEach(tup => swappedList.Add(new Tuple<IOccPin, IOccPin>(tup.Item2, tup.Item1)));
                pinMap.Add(pinMapEntry.Key, swappedList);
            }

            this.PinMap = pinMap;
        }
    }
}
