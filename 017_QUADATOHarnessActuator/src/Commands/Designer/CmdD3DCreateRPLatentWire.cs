/*
 * Creates rapid prototype latent wires under a cable subpart graph whose top cable is a rapid
 * prototype forked cable. The wires are linked as combined tree children with the cable-layer
 * relation actions and shown in the treeview. TestParent is the gate for the base Execute and for
 * the wire-selection code. CreateOccurrence repeats its type checks and returns null for an
 * unsuitable parent instead of casting it. When Wirename is set, each created wire gets that name;
 * otherwise the parameterless factory on the cable is used.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer {
    public class CmdD3DCreateRPLatentWire : CmdD3DCreateOccurrence<OccLatentWire> {
        /// <summary>
        /// Create Rapid Prototype latent wire command constructor
        /// </summary>
        /// <param name="designer">Parent designer</param>
        /// <param name="parentLayer">branch in the treeview Structure</param>
        /// <param name="count">How many wires</param>
        public CmdD3DCreateRPLatentWire(FlexDesigner designer, BaseOccurrence parentLayer, int count) :
            base(designer, parentLayer, RelationType.CombinesTree, RelationActionDefaults.CableLayers, true, count) {
            // Empty means no explicit name, and CreateOccurrence tests with IsNotNullOrEmpty, so
            // null behaves the same.
            Wirename = string.Empty;
        }

        protected override OccLatentWire CreateOccurrence() {
            if(!_parentOcc.ObjectIs<OccCablesSubpartGraph>()) {
                return null;
            }

            OccCableForked topCable = ((OccCablesSubpartGraph)_parentOcc).GetTopCable() as OccCableForked;
            if(topCable == null) {
                return null;
            }

            if(Wirename.IsNotNullOrEmpty()) {
                return topCable.CreateLatentWireRP(Wirename);
            }
            return topCable.CreateLatentWireRP();
        }

        protected override bool TestConditions() {
            return TestParent(_parentOcc);
        }

        /// <summary>
        /// Maps an occurrence to its top cable entity, either directly for a forked cable or
        /// through the top cable of a cables subpart. Anything else, or a top cable that is not
        /// forked, gives null.
        /// </summary>
        public static BaseOccurrence GetOccOfAcceptableType(BaseOccurrence bo) {
            OccCableForked cable = bo as OccCableForked;
            if(cable == null && bo.ObjectIs<IOccCablesSubpart>()) {
                cable = ((IOccCablesSubpart)bo).GetTopCable() as OccCableForked;
            }
            if(cable != null) {
                return cable.GetTopCableEntity();
            }
            return null;
        }

        public static bool TestParent(BaseOccurrence parent) {
            if(!parent.ObjectIs<OccCablesSubpartGraph>()) {
                return false;
            }

            OccCableForked topCable = ((OccCablesSubpartGraph)parent).GetTopCable() as OccCableForked;
            if(topCable == null) {
                return false;
            }

            // Latent wires are allowed only when the top cable is flagged as rapid prototype.
            return topCable.RapidPrototype;
        }

        public string Wirename {
            get; set;
        }
    }
}
