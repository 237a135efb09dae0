/*
 * Defines input operators that report a value through the ValueConfirmed event. OpInputBase tracks
 * attachment with a two-state flag. Attach moves it from Ready to Running and then calls the
 * OnAttach hook, Detach reverses it and calls OnDetach, and Dispose detaches if still attached.
 * OpInputEmpty and OpInputName confirm their value inside OnAttach, so handlers must be subscribed
 * before Attach or the value is lost. OpInputContinuousBase adds a second event, ContinuousValue,
 * for values reported before confirmation.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Graphics.Operators;
using System;

namespace QUADATO.Harness.Actuator.Operators.InputOperators
{
    public class OpInputEmpty : OpInputBase
    {
        public OpInputEmpty(ICommand requestor) : base(requestor)
        {
        }

        protected override void OnAttach()
        {
            base.OnAttach();
            // Confirms a dummy input holding false as soon as the operator attaches, so it
            // completes without waiting for the user.
            RaiseValueConfirmed(new DummyInput(default(Boolean)));
        }
    }
    /// <summary>
    /// This class outputs just input (returns value set before entering operator)
    /// </summary>
    public class OpInputName : OpInputBase
    {
        private readonly String _name;

        public OpInputName(ICommand requestor, String defName) : base(requestor)
        {
            _name = defName;
        }

        protected override void OnAttach()
        {
            base.OnAttach();
            // Reports the name passed to the constructor unchanged, flagged as Generated.
            RaiseValueConfirmed(new NameInput(_name) {Generated = true});
        }
    }

    public abstract class OpInputBase : IUserInputOperator
    {
        #region Private Members

        protected readonly ICommand _requestor;
        private OperatorState _state;
        protected bool _finished;

        #endregion Private Members

        #region Constructor

        protected OpInputBase(ICommand requestor)
        {
            _requestor = requestor;
            // New operators start Ready, so IsAttached stays false until Attach is called.
            _state = OperatorState.Ready;
        }

        #endregion Constructor

        #region Properties

        public bool IsAttached
        {
            get { return _state == OperatorState.Running; }
        }

        public virtual void Dispose()
        {
            if (IsAttached)
                Detach();
        }

        public void Attach()
        {
            // A repeated Attach is ignored, so OnAttach runs at most once per attachment.
            if (IsAttached)
                return;
            // The state is set before OnAttach, so a subclass that raises ValueConfirmed inside
            // OnAttach already sees IsAttached as true.
            _state = OperatorState.Running;
            OnAttach();
        }

        protected virtual void OnAttach()
        {
            BaseOperator.LogVerbose("Attach {0}".FormatMe(this.GetTypeName()));
        }

        public void Detach()
        {
            if (IsAttached)
            {
                BaseOperator.LogVerbose("Detach {0}".FormatMe(this.GetTypeName()));
                // The state is reset before OnDetach runs, so the hook already sees the operator
                // as detached.
                _state = OperatorState.Ready;
                OnDetach();
            }
        }

        protected virtual void OnDetach()
        {
        }

        #endregion Properties

        #region Interface Members

        /// <summary>
        /// This event will be raised when the input completes with the entered value.
        /// </summary>
        public event Core.Commands.Recordable.Events.UserInput ValueConfirmed;

        #endregion Interface Members

        #region Event Raisers

        /// <summary>
        /// This event raiser must be used for raising the value event.
        /// </summary>
        /// <param name="value">The input value.</param>
        protected void RaiseValueConfirmed(Input value)
        {
            // With no subscribers the value is dropped silently.
            if (ValueConfirmed != null)
                ValueConfirmed(this, value);
        }

        protected Input ConvertInput(object value)
        {
            return InputConvertor.ToInput(value, true);
        }

        #endregion Event Raisers
    }

    public abstract class OpInputContinuousBase : OpInputBase, IUserInputOperatorContinuous
    {
        protected OpInputContinuousBase(ICommand requestor) : base(requestor)
        {
        }

        public event Core.Commands.Recordable.Events.UserInput ContinuousValue;

        protected virtual void RaiseContinuousValue(Input input)
        {
            // Null inputs are filtered out here, while RaiseValueConfirmed passes any value
            // through.
            if (ContinuousValue != null && input != null)
                ContinuousValue(this, input);
        }
    }
}
