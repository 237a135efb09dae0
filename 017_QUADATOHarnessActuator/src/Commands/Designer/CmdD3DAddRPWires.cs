/*
 * Picks a rapid prototype wire command for each selected parent: a latent wire for a cable subpart
 * graph whose top forked cable is rapid prototype, or a virtual wire added to a flat cable. A
 * single flat-cable selection that passes the virtual-wire test always gets the flat-cable
 * command. With other selections, flat cables that need an operator are skipped, and parents that
 * pass neither test yield nothing.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Actuator.Commands.Designer {
    /// <summary>
    ///     Command for create rapid prototype virtual/latent wires
    /// </summary>
    public class CmdD3DAddRPWires : CmdD3DAddRPSubentitiesBase {
        public CmdD3DAddRPWires(FlexBaseOrganizer organizer, List<BaseOccurrence> parents) :
            base(organizer, parents) {
        }

        protected override IEnumerable<IUndoable> SortOccsAndCreateCommands() {
            // With exactly one parent, the NeedOperator check used in the loop below is not
            // applied.
            if (_occurrences.Count == 1 && Occurrence.ObjectIs<OccFlatCable>() &&
                CmdD3DCreateRPVirtualWire.TestParent(Occurrence)) {
                yield return new CmdD3DAddVirtualWireToRPFlatCable(((FlexDesigner) _organizer),
                    (OccFlatCable) Occurrence, _count);
            } else {
                foreach (var parent in _occurrences) {
                    if (CmdD3DCreateRPLatentWire.TestParent(parent)) {
                        yield return new CmdD3DCreateRPLatentWire((FlexDesigner) _organizer, parent, _count);
                    } else if (parent.ObjectIs<OccFlatCable>() &&
                               CmdD3DCreateRPVirtualWire.TestParent(parent) &&
                               !CmdD3DAddVirtualWireToRPFlatCable.NeedOperator(parent)) {
                        yield return new CmdD3DAddVirtualWireToRPFlatCable(((FlexDesigner) _organizer),
                            (OccFlatCable) parent, _count);
                    }
                }
            }
        }
    }
}
