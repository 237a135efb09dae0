/*
 * Helpers for pin occurrences that find the node a wire ends on, resolve pin types and names, and
 * read extra length from the owning part. Node lookup goes through the organizer or the pin's
 * children. For super pins it first tries the associated actual pin that carries the wire, and for
 * shield wires it answers with a node of the parent shield. UpgradePinOccurrence rewrites pin data
 * stored in projects with a compatibility version below 9.2 into the form of the library PinInfo,
 * returning the merged values through its ref parameters.
 */
using QUADATO.Harness.PlatformCore.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    public static class IOccPinExtension
    {
        public static IEnumerable<OccNode> GetNodes(this IOccPin pin)
        {
            BaseOccurrence bo = pin as BaseOccurrence;
            // Pins that are not base occurrences cannot be looked up in an organizer, so they
            // yield no nodes.
            if (bo == null)
            {
                return Enumerable.Empty<OccNode>();
            }

            return bo.ParentOrganizer.GetSlavedOccsIs<OccNode, OccNode>(bo);
        }

        public static OccNode GetNode(this IOccPin pin, IControlPath controlPath)
        {
            string controlPathId = controlPath.ID;

            //for virtual pins, search in actual pins
            if (pin is OccSuperPin superPin)
            {
                // A super pin does not hold the node itself, so the associated pin whose connected
                // wires include this path is searched; if none is found, the search falls back to
                // the super pin's own children below.
                var actualPin = superPin.GetAssociatedPins().Cast<IOccPin>().WhereNotNull().SingleOrDefaultSafe(virtualPin => virtualPin.GetConnectedWires().Any(wire => wire.ID == controlPath.ID));
                if (actualPin != null)
                {
                    return actualPin.Children.OfType<OccNode>().FirstOrDefault(nodeLocal => nodeLocal.Parents.Any(parent => parent.ID == controlPathId));
                }
            }

            // The node of a pin for a path is the child node that lists the path among its
            // parents; it may be null.
            var normalNode = pin.Children.OfType<OccNode>().FirstOrDefault(nodeLocal => nodeLocal.Parents.Any(parent => parent.ID == controlPathId));
            if (!(controlPath is OccShieldWire controlPathShield))
            {
                return normalNode;
            }

            // For shield wires the answer is a node of the parent shield on the same side: a start
            // node maps to the shield's start node, anything else, including null, maps to its end
            // node.
            if (!(normalNode is OccNodeStart))
            {
                return controlPathShield.ParentShield?.GetNodes()?.OfType<OccNodeEnd>()?.FirstOrDefault();
            }

            return controlPathShield.ParentShield?.GetNodes()?.OfType<OccNodeStart>()?.FirstOrDefault();
        }

        public static PinType GetPinType(this IOccPin pin)
        {
            // The pin's own defined type wins; otherwise the parent connectable part's type is
            // used, and AnyPin when the pin or its parent part is missing.
            if (pin?.PinInfo != null && pin.PinInfo.PinType != PinType.Undefined)
            {
                return pin.PinInfo.PinType;
            }

            return (pin?.PinParentPart as IConnectablePart)?.GetPinType() ?? PinType.AnyPin;
        }

        public static string ComposeFullPinName(this IOccPinDesignation pin)
        {
            return PinInfo.ComposePinName(pin.GetPinType(), pin.PlugDT, pin.PinDesignation, pin.Level, pin.ConnectionPointDesignationsString);
        }

        public static bool HasMatchingPin(this IPinDesignation pin, PinID searchedPin, PinType pinType = PinType.Undefined)
        {
            // True when any of the pin's IDs equals the searched ID under the comparison selected
            // by pinType.
            return pin.GetPinIDs().Any(p => searchedPin.Equals(p, pinType));
        }

        /// <summary>
        /// Gets the extra length belonging to this pin that is defined on its parent connectable part (thus configured on the related library entity)
        /// </summary>
        public static Property GetExtraLengthFromParent(this IOccPin pin)
        {
            // A connector's add-on length is returned as is, and any special component is then
            // ignored.
            if (pin.Connector != null)
                return pin.Connector.GetAddOnLength();

            double spliceLength = 0;
            OccSplice spc = pin.SpecialComponent as OccSplice;
            if (spc != null)
            {
                Property prop = spc.GetEmbededLength();
                // For a splice, its embedded length is added on top of the add-on length, e.g.
                // add-on 5 and embedded 3 give 8.
                spliceLength = prop.ValueHolder.NumVal;
            }

            if (pin.SpecialComponent != null)
            {
                // The addition is made on a clone of the component's value holder.
                ValueHolder vh = pin.SpecialComponent.GetAddOnLength().ValueHolder.Clone();
                vh.NumVal += spliceLength;
                return new Property(UNIT_CLASS.LENGTH, vh);
            }

            // With neither connector nor special component, a custom length property with a fixed
            // placeholder definition is returned.
            return new Property(new PropDef(UNIT_CLASS.LENGTH, "---", PROP_TYPE.CUSTOM), true);
        }

        /// <summary>
        /// In case this pin is in the older version, convert its form (designation, plugDt, connection point...) to its new state form, the form matching provided pinInfo 
        /// </summary>
        public static bool UpgradePinOccurrence(this IOccPinDesignation pinOcc, FlexBaseOrganizer organizer, PinInfo entityPinInfo, ref string pinDesignation, ref string plugDt, ref string level, ref string contactCoilIndex, ref StringList connectionPointDesignations)
        {
            //no old occurrences to convert in the undefined project
            if (organizer == null || organizer.CompatibilityVersion >= new Version(9, 2))
            {
                // Returns false with the ref values untouched when there is no organizer or the
                // project is already at version 9.2 or newer.
                return false;
            }

            //in previous version, dummy pins had its designation in place of the connection point designation.
            if (pinOcc is OccDummyPin)
            {
                // Dummy pins get their old designation moved into the connection point
                // designations and cleared; this happens even if the method then returns false for
                // a missing entityPinInfo.
                connectionPointDesignations = new StringList(pinDesignation.Enumerate());
                pinDesignation = "";
            }

            //cannot do much without knowing to what otherwise
            if (entityPinInfo == null)
            {
                return false;
            }

            // Occurrence values are merged into a clone; the entity's own info only receives a
            // resolved type when it had none.
            PinInfo newPinInfo = entityPinInfo.Clone(true);

            //get the type of the pin
            PinType newPintype = newPinInfo.PinType;

            if (newPintype == PinType.Undefined)
            {
                if (pinOcc is OccDummyPin || pinOcc is OccDummyPinVirtual)
                {
                    newPintype = PinType.AnyPin;
                }
                else
                {
                    // Resolution order for non-dummy pins: the function definition category if one
                    // is assigned, then the connector's type, then the special component's, then
                    // AnyPin.
                    newPintype = newPinInfo.HasAssignedFunctionDefinition() ? PlatformCore.FunctionDefinitions.FunctionDefinition.GetPinTypeForNamingFromCategory(newPinInfo.FunctionDefinitionCategory) : pinOcc.Connector?.GetPinType() ?? pinOcc.SpecialComponent?.GetPinType() ?? PinType.AnyPin;
                }

                // The entity's info also gets the resolved type, so later upgrades against it skip
                // this branch.
                entityPinInfo.FuseProperties(newPintype);
                entityPinInfo.PinType = newPintype;
            }

            // Null ref values keep the library values; non-null ones override them.
            if (pinDesignation != null)
            {
                newPinInfo.Name = pinDesignation;
            }

            if (plugDt != null)
            {
                newPinInfo.PlugDesignation = plugDt;
            }

            if (level != null)
            {
                newPinInfo.Level = level;
            }

            if (connectionPointDesignations != null)
            {
                newPinInfo.ConnectionPointDesignations = connectionPointDesignations;
            }

            newPinInfo.FuseProperties(newPintype);
            newPinInfo.PinType = newPintype;

            // The merged name, plug, level and connection point designations are handed back to
            // the caller.
            pinDesignation = newPinInfo.Name;
            plugDt = newPinInfo.PlugDesignation;
            level = newPinInfo.Level;
            connectionPointDesignations = newPinInfo.ConnectionPointDesignations;

            return true;
        }
    }
}
