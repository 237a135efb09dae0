namespace QUADATO.Harness.Actuator.Operators.InputOperators.ActionPanel
{
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Actions;
    using QUADATO.Harness.Common.LrsSystem;
    using QUADATO.Harness.Core.Collections;
    using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
    using QUADATO.Harness.Core.Common;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Contains information for the ActionPanel to generate the UI
    /// </summary>
    public abstract class OpInputActionPanel : OpInputBase, IUserInputOperatorActionBar
    {
        private readonly List<Action> _detachedActions;
        private bool _actionsSetup;

        protected OpInputActionPanel(IRecordableCommand requestor) : base(requestor)
        {
            _detachedActions = new List<Action>();
            ActHelper = new InputActionHelper();
            CreatedActions = new ObservableClearableCollection<Action>();
            ExposedActionControls = new ObservableClearableCollection<ActionControlBase>();
        }

        protected InputActionHelper ActHelper { get; private set; }

        /// <summary>
        /// List of auto generated action to be passed to the ActionPanel
        /// The Panel actitivity is used as OK to confirm the operator
        /// </summary>
        public ObservableClearableCollection<Action> CreatedActions { get; private set; }


        /// <summary>
        /// List of ActionControls exposed to the UI. cross referenced to the above "CreatedActions".
        /// All Actions passed to ExposedActionControls need to be regsitered to the CreatedActions
        /// </summary>
        public ObservableClearableCollection<ActionControlBase> ExposedActionControls { get; private set; }

        protected abstract IEnumerable<Action> SetUpActions();

        protected abstract List<ActionControlBase> CreateExposedActionList();

        /// <summary>
        /// The actions are created and loaded into LRS only on the first attach; later attaches
        /// reuse the same action instances, so event handlers are never attached twice.
        /// </summary>
        protected override void OnAttach()
        {
            if (_actionsSetup == false)
            {
                CreatedActions.AddRange(SetUpActions());

                //*****Loading LRS for each actions from SetupAction*****
                Singleton<LRS>.Instance.LoadActions(GetLRSableActions(), "Commands");

                _actionsSetup = true;
            }
            else
            {
                // Actions parked at detach are restored here, keeping their identity and their
                // handlers.
                CreatedActions.AddRange(_detachedActions);
                _detachedActions.Clear();
            }

            //Create the exposed ActionControls which are crossed referenced to the actions basically for the presentation
            ExposedActionControls.AddRange(CreateExposedActionList());

            base.OnAttach();
        }

        protected override void OnDetach()
        {
            // The actions are parked rather than thrown away so a later re-attach can restore them
            // without calling SetUpActions again.
            _detachedActions.AddRange(CreatedActions);

            CreatedActions.Clear();
            ExposedActionControls.Clear();
            base.OnDetach();
        }

        public override void Dispose()
        {
            _detachedActions?.Clear();
            base.Dispose();
        }

        /// <summary>
        /// LRSable actions
        /// </summary>
        /// <returns></returns>
        protected IEnumerable<Action> GetLRSableActions()
        {
            // This is evaluated lazily over CreatedActions, so it must be enumerated while the
            // actions are still in that collection.
            return CreatedActions.Where(a => a.LRSable);
        }

        /// <summary>
        /// The default does nothing; subclasses raise the confirmed value themselves.
        /// </summary>
        public virtual void InputConfirmed()
        {
            //Some operators may not have actions for the button click as it is required to have the op attached all the time
            //when the user click we raise OperatorFinished to call detachop method and call next action of QueueItem, etc
        }
    }
}
