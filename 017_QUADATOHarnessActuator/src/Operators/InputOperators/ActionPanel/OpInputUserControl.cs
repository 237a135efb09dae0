namespace QUADATO.Harness.Actuator.Operators.InputOperators.ActionPanel
{
    using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
    using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Primitives.ActionControls;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Action = QUADATO.Harness.Common.Actions.Action;

    /// <summary>
    /// The generic input operator which displays a user provided control.
    /// </summary>
    public class OpInputUserControl : OpInputActionPanelOK
    {
        private readonly Control _ctrl;
        private readonly bool _showOK;
        private readonly Func<object, Input> _inputConverter;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="requestor">The requestor of the command</param>
        /// <param name="ctrlToDisplay">The user control to display</param>
        /// <param name="showOK">indiation weather the OK button needs to be shown</param>
        /// <param name="inputConverter">converter from the user control gettable value to conceret input</param>
        public OpInputUserControl(IRecordableCommand requestor, Control ctrlToDisplay,
                                                                bool showOK = false, Func<object, Input> inputConverter = null)
                                                                : base(requestor)
        {
            _ctrl = ctrlToDisplay;
            _showOK = showOK;
            _inputConverter = inputConverter;
            // The OK button is put into the same panel category the button operators use.
            _grpOK = "aFin";
        }

        protected override IEnumerable<Action> SetUpActions()
        {
            // Without OK no actions are registered, so confirmation then has to be triggered by
            // the control or the command itself.
            if (_showOK)
            {
                return base.SetUpActions();
            }
            else
            {
                return Enumerable.Empty<Action>();
            }
        }

        /// <summary>
        /// add the controls to ActionPanel
        /// </summary>
        /// <returns></returns>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            const string CUSTOM = "CustomCtrl";
            // Create controls for input box
            var ctrl = new ActionControlCustom(CUSTOM, _ctrl);
            if (_showOK)
            {
                // The custom control is placed in front of the OK controls.
                return base.CreateExposedActionList().Prepend(ctrl).ToList();
            }
            else
            {
                return new List<ActionControlBase>() { ctrl };
            }
        }

        /// <summary>
        /// in case if the _ctrl can be cast to IInputActionControl then we can call the GetInputData
        /// method to get the input.
        /// </summary>
        public override void InputConfirmed()
        {
            // If the control does not implement IInputActionControl, confirming does nothing and
            // no value is raised.
            if (_ctrl is IInputActionControl customInputProvider)
            {
                // A supplied converter replaces ConvertInput completely for the control's raw
                // value.
                var input = (_inputConverter ?? ConvertInput)(customInputProvider.GetInputData());
                RaiseValueConfirmed(input);
            }
        }
    }
}
