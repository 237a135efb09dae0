/*
 * Builds one virtual-pin creation command for each selected parent, each adding the requested
 * count of rapid prototype pins. The iterator is lazy, so the commands exist only once the caller
 * enumerates the result.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Commands.Designer {
    /// <summary>
    ///     Command for create rapid prototype virtual pins
    /// </summary>
    public class CmdD3DAddRPPins : CmdD3DAddRPSubentitiesBase {
        public CmdD3DAddRPPins(FlexBaseOrganizer organizer, List<BaseOccurrence> parents) :
            base(organizer, parents) {
        }

        protected override IEnumerable<IUndoable> SortOccsAndCreateCommands() {
            foreach (BaseOccurrence parent in _occurrences) {
                // The organizer is cast to FlexDesigner, so this needs a designer-owned command.
                yield return new CmdD3DCreateRPVirtualPin((FlexDesigner) _organizer, parent, _count);
            }
        }
    }
}
