/*
 * A display-only request that shows a given WinForms control through a user-control input
 * operator. It never accepts a value and ignores both continuous and final input.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Operators.InputOperators.ActionPanel;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;

namespace QUADATO.Harness.Actuator.DataRequests
{
    public class DataInfo : DataRequest
    {
        /// <summary>
        /// The control is supplied by the caller and only held here.
        /// </summary>
        private readonly Control _ctrl;
        public DataInfo(IRecordableCommand requestor, Control ctrlToDisplay)
            : base(requestor, "Dummy")
        {
            _ctrl = ctrlToDisplay;
        }

        public override IEnumerable<IUserInputOperator> CreateOperators()
        {
            yield return new OpInputUserControl(this.Requestor, _ctrl);
        }

        public override void SendContinuousValue(object input)
        {
        }

        public override void SendInputValue(object input)
        {
        }

        public override bool IsValueAcceptable(object input)
        {
            // Every input is rejected, so no value ever counts as valid for this request.
            return false;
        }
    }
}
