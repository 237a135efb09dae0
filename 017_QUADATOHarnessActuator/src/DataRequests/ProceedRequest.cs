/*
 * Offers one proceed button whose press runs a parameterless callback, and the data the button
 * delivers is ignored. ActionEnabled lets the command enable or disable that button.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Operators.InputOperators.ActionPanel;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;

namespace QUADATO.Harness.Actuator.DataRequests
{
    public class ProceedRequest : DataRequest<Core.Commands.Recordable.Recorder.Serializer.ProceedData>
    {
        private readonly OpInputButtonBase _op;


        /// <summary>
        /// The operator is built once here, so CreateOperators yields the same instance every time
        /// and ActionEnabled acts on the button the user sees.
        /// </summary>
        public ProceedRequest(IRecordableCommand requestor, Action callback)
            : base(requestor, "proceed", data => callback(),
                null)
        {
            _op = new OpInputProceed(Requestor);
        }

        public bool ActionEnabled
        {
            get => _op != null && _op.ActionEnabled;
            set
            {
                if (_op != null) _op.ActionEnabled = value;
            }
        }

        public override IEnumerable<IUserInputOperator> CreateOperators()
        {
            yield return _op;
        }
    }
}
