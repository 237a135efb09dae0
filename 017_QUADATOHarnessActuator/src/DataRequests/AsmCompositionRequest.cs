/*
 * Asks the user for an assembly's composition data. The static factory builds the request and
 * picks its default value. The operator factory offers a composition dialog input only when the
 * requesting command has an organizer. A value is accepted only when it is composition data with a
 * non-null linked-parts list.
 */
using QUADATO.Harness.Actuator.Operators.InputOperators.Dialog;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Collections;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.DataRequests
{
    public class AsmCompositionRequest : DataRequest<AsmCompositionData>
    {
        readonly Assembly _asm;

        private AsmCompositionRequest(IRecordableCommand requestor, InputHandler callback, Assembly asm)
            : base(requestor, "Composition", callback)
        {
            _asm = asm;
        }

        public override IEnumerable<IUserInputOperator> CreateOperators()
        {
            // Without an OCC command that has an organizer there is no library pool to pass, so
            // nothing is yielded and the operator sequence is empty.
            if (this.Requestor is IRecordableOccCommand occCmd && occCmd.Organizer != null)
            {
                // The assembly's link tree is flattened and filtered down to linked parts before
                // it reaches the dialog input.
                var parts = OccFactory.FilterLinkedParts(_asm.Links.GetLinksFlattened());
                yield return new OpInputAsmComposition(this.Requestor, occCmd.Organizer.LibraryPool, _asm.Composition, parts);
            }
        }

        public static AsmCompositionRequest GetRequest(IRecordableCommand requestor, InputHandler callback, Assembly asm, AsmCompositionData defaultData = null)
        {
            var retval = new AsmCompositionRequest(requestor, callback, asm);

            if (asm.Composition != null)
            {
                // When the linked dialog is shown, the caller's linked parts are reused, and they
                // are null if no default was given. Otherwise an empty list is used.
                var parts = LinkedPartsRequest.ShowLinkedDialog(asm) ? defaultData?.LinkedParts : new GUIDVerLinkEntryList();

                retval.DefaultValue = new AsmCompositionData(parts);
            }
            else
            {
                // With no composition on the assembly, the caller's default is taken as it is,
                // including null.
                retval.DefaultValue = defaultData;
            }

            return retval;
        }

        public override bool IsValueAcceptable(object input)
        {
            return input is AsmCompositionData cd && cd.LinkedParts != null;
        }
    }
}
