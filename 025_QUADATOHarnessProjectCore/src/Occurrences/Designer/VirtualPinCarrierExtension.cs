/*
 * Creates virtual pins on a carrier and links them to it. The parameterless overload generates a
 * name from the carrier's prefix plus the smallest free number. That name goes into the connection
 * point designations for some carrier kinds and into the designation for the others. Every
 * overload ends in the full CreateVirtualPin, which only builds the pin. AddVirtualPinRelation
 * then registers it in the organizer if needed and adds the VirtualPin relation.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    public static class VirtualPinCarrierExtension
    {
        public static OccVirtualPin CreateVirtualPin(this IVirtualPinCarrierRP carrier)
        {
            if (DoesPinCarrierFillsCpdAsDefaultInNewPin(carrier))
            {
                // The generated name is passed as the connection point designations, with an empty
                // designation.
                return carrier.CreateVirtualPin("", null, null, GetFirstVirtualPinNameAvailable(carrier));
            }
            return carrier.CreateVirtualPin(GetFirstVirtualPinNameAvailable(carrier));
        }

        private static string GetFirstVirtualPinNameAvailable(this IVirtualPinCarrierRP carrier)
        {
            // A null carrier gets a fixed placeholder name.
            if (carrier == null) return "###";

            string namePref = carrier.GetRPVirtualPinNamePrefix();
            // Existing names are read from the same field the new name will fill, so numbering
            // stays consistent per carrier kind.
            List<string> existingNames = carrier.GetVirtualPins().Select(bo => { if (DoesPinCarrierFillsCpdAsDefaultInNewPin(carrier)) {return bo.ConnectionPointDesignationsString;}else {return bo.Name;} }).Where(n => n.StartsWith(namePref)).OrderBy(n => n).ToList();

            // Picks the lowest unused number, e.g. prefix P with P1, P2 and P4 existing gives P3.
            for (int n = 1; n < int.MaxValue; n++)
            {
                if (!existingNames.Contains(namePref + n))
                    return namePref + n;
            }

            // Reached only if every number up to int.MaxValue is taken.
            return namePref + "##";
        }

        private static bool DoesPinCarrierFillsCpdAsDefaultInNewPin(IVirtualPinCarrierRP carrier)
        {
            if (!(carrier is OccSpecialComponentBase))
            {
                // Super pins on coax, connector, D-sub, shield or terminal parts fill the
                // connection point designations.
                if (carrier is OccSuperPin asCarrier && asCarrier.PinParentPart is OccConnector conn && (conn.ConnectableObjectType == ConnectableObjectType.Coax || conn.ConnectableObjectType == ConnectableObjectType.Connector || conn.ConnectableObjectType == ConnectableObjectType.DSubConnector || conn.ConnectableObjectType == ConnectableObjectType.Shield || conn.ConnectableObjectType == ConnectableObjectType.Terminal))
                {
                    return true;
                }
                else if (carrier.GetLibEntity() is PinBaseEnt asPin)
                {
                    // Otherwise a pin library entity decides: every pin type except Plug fills the
                    // connection point designations.
                    return asPin.PinType != PinType.Plug;
                }
                return false;
            }
            // Special components always fill the connection point designations.
            return true;
        }

        public static OccVirtualPin CreateVirtualPin(this IVirtualPinCarrierRP carrier, string pinDesignation, string plugDt = null, string contactCoilIndex = null, string connectionPointDesignations = null, string level = null, string delimiter = null)
        {
            // The designation string is split with the given delimiter; a null result becomes an
            // empty list.
            return carrier.CreateVirtualPin(pinDesignation, plugDt, contactCoilIndex, new StringList(PinInfo.GetCPDarray(connectionPointDesignations, delimiter).EmptyIfNull()), level);
        }

        public static OccVirtualPin CreateVirtualPin(this IVirtualPinCarrierRP carrier, string pinDesignation, string plugDt, string contactCoilIndex, StringList connectionPointDesignations, string level)
        {
            if (carrier?.ParentOrganizer == null)
            {
                // Without a carrier or organizer nothing is created and null is returned.
                return null;
            }

            OccVirtualPin virtualPin = new OccVirtualPin(carrier.ParentOrganizer)
            {
                PinDesignation = pinDesignation,
                PlugDT = plugDt,
                ContactCoilIndex = contactCoilIndex,
            };
            virtualPin.ConnectionPointDesignations = connectionPointDesignations ?? new StringList();
            virtualPin.Level = level;

            // The pin info is taken from the carrier's first pin info, or null if it has none.
            PinInfo pinInfo = carrier.GetPinInfos().FirstOrDefault();
            virtualPin.PinInfo = pinInfo;

            return virtualPin;
        }

        public static OccVirtualPin CreateVirtualPin(this IVirtualPinCarrierRP carrier, List<PinID> pinNames)
        {
            // An empty list gives a pin with an empty designation and no further values.
            if (pinNames.Count == 0)
                return carrier.CreateVirtualPin(string.Empty);

            // Designation, plug, coil index and level come from the first PinID, while the
            // connection point designations are gathered from all of them.
            PinID firstPin = pinNames.First();
            return carrier.CreateVirtualPin(firstPin.TerminalPinDesignation, firstPin.PlugDt, firstPin.ContactCoilIndex, new StringList(pinNames.Select(pin => pin.ConnectionPointDesignationString)), firstPin.Level);
        }

        public static void AddVirtualPinRelation(this IVirtualPinCarrierRP carrier, OccVirtualPin vp)
        {
            if (carrier?.ParentOrganizer == null)
            {
                return;
            }
            // Registration is skipped for a pin already known to the organizer.
            if (!carrier.ParentOrganizer.IsOccRegistered(vp))
            {
                carrier.ParentOrganizer.AddOccurrence(vp);
            }
            carrier.ParentOrganizer.AddOccOccRelation(carrier as BaseOccurrence, vp, Core.RelationType.VirtualPin, actions: Organization.Designer.RelationActionDefaults.VirtualPin);
        }
    }
}
