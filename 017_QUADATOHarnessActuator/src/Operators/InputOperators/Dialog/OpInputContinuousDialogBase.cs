/*
 * Dialog operator that can also push intermediate values to subscribers through ContinuousValue,
 * in addition to the final confirmation that OpInputDialogBase raises on attach.
 */
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Events;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.Dialog
{
    public abstract class OpInputContinuousDialogBase : OpInputDialogBase, IUserInputOperatorContinuous
    {
        #region Construction

        protected OpInputContinuousDialogBase(ICommand requestor)
            : base(requestor)
        {}

        #endregion

        #region Events

        public event UserInput ContinuousValue;

        protected virtual void RaiseContinuousValue(Input input)
        {
            // Null inputs are dropped, and with no subscribers the call does nothing.
            if (ContinuousValue != null && input != null) ContinuousValue(this, input);
        }

        #endregion
    }
}
