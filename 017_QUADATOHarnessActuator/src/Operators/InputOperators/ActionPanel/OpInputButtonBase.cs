namespace QUADATO.Harness.Actuator.Operators.InputOperators.ActionPanel
{
    using QUADATO.Harness.Common.Actions;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
    using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
    using QUADATO.Harness.Primitives.ActionControls;
    using System.Collections.Generic;

    /// <summary>
    /// Input operator showing a single button which confirms a fixed input
    /// </summary>
    public abstract class OpInputButtonBase : OpInputActionPanel
    {
        private Action _actButton;

        /// <summary>
        /// The action panel category of the button
        /// </summary>
        protected string _panelCategory = "aFin";

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="requestor"></param>
        protected OpInputButtonBase(IRecordableCommand requestor)
            : base(requestor)
        {
        }

        /// <summary>
        /// The action ID to be used in LRS
        /// </summary>
        protected abstract string ActionID { get; }

        /// <summary>
        /// The input passed when the button is pressed
        /// </summary>
        protected abstract Input ActionInput { get; }

        /// <summary>
        /// Creates the button action
        /// </summary>
        /// <returns></returns>
        protected abstract Action CreateAction();

        /// <summary>
        /// Enabled state of the button
        /// </summary>
        public bool ActionEnabled
        {
            get
            {
                // Before SetUpActions has run there is no button yet, so the button reads as
                // disabled.
                return _actButton != null && _actButton.Enabled;
            }
            set
            {
                // Setting the state before the button exists is silently dropped and is not
                // applied later.
                if (_actButton != null)
                {
                    _actButton.Enabled = value;
                }
            }
        }

        /// <summary>
        /// add the button to ActionPanel
        /// </summary>
        /// <returns></returns>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            // This relies on SetUpActions having already created _actButton; the panel calls
            // SetUpActions before it builds the exposed list.
            return new List<ActionControlBase>()
            {
                new ActionControlButton(_actButton, _panelCategory, ActionID),
            };
        }

        /// <summary>
        /// This is an iterator, so CreateAction runs and the handler is attached only when the
        /// sequence is enumerated, which happens once, on the first attach.
        /// </summary>
        protected override IEnumerable<Action> SetUpActions()
        {
            _actButton = CreateAction();
            _actButton.Execute += ActButtonExecute;
            yield return _actButton;
        }

        private void ActButtonExecute(object sender, System.EventArgs e)
        {
            // Each press confirms the same fixed Input given by the subclass, with nothing read
            // from the UI.
            RaiseValueConfirmed(ActionInput);
        }
    }
}
