/*
 * Supplies an abort request whose only user-input operator is an abort input bound to the
 * requesting command, with the callback handed on to the base request.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Operators.InputOperators.ActionPanel;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;

namespace QUADATO.Harness.Actuator.DataRequests
{
    public class AbortRequestImpl : AbortRequest
    {
        public AbortRequestImpl(IRecordableCommand requestor, Action callback) : base(requestor, callback)
        {
        }

        public override IEnumerable<IUserInputOperator> CreateOperators()
        {
            // One operator is yielded, so the request offers just the abort input.
            yield return new OpInputAbort(this.Requestor);
        }
    }
}
