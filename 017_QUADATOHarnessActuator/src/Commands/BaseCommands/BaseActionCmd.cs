/*
 * Provides the base for interactive commands that show a set of action buttons while they run. The
 * constructor builds an ActionListProvider, registers an abort action and a proceed action in it,
 * loads resources into it from the Commands section of the LRS singleton, and then ends its
 * initialization. The button list handed to listeners is built lazily from the derived class's
 * list plus an abort button and, optionally, a proceed button, and it is rebuilt after being set
 * to null. Execute shows the actions and the stage description, Break and Finish hide them and let
 * the invoker wake suspended commands, and setting Stage refreshes the description and raises
 * OnStageChanged.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Core.Commands.Interfaces;

namespace QUADATO.Harness.Actuator.Commands.BaseCommands
{
    public abstract class BaseActionCmd : Command, IExposeAction, IActionListProxy, IRenderSuppressible
    {
        protected IRenderable _parentNode;
        protected IGraphicsControl _graphicsControl;

        /// <summary>
        /// Built lazily by the ExposedMainActions getter. A null value means the list must be
        /// rebuilt on the next read, which ReloadActions relies on.
        /// </summary>
        protected List<ActionControlBase> _exposedMainActions;

        protected ActionListProvider _actionListProvider;

        protected QUADATO.Harness.Common.Actions.Action _actAbort;
        protected QUADATO.Harness.Common.Actions.Action _actProceed;
        protected bool _isShown;
        /// <summary>
        /// When true, Execute asks the invoker to kill other running and suspended commands, and
        /// Finish asks it to wake suspended ones. Break wakes them whatever this flag holds.
        /// </summary>
        protected bool _exposeActions = true;

        /// <summary>
        /// Starts as true here, so RenderControl draws unless AllowRender is set to false.
        /// </summary>
        protected bool _render = true;

        /// <summary>
        /// Current stage index, starting at 0. Set it through Stage so that the description and
        /// OnStageChanged follow. Its value plus one forms the LRS description key.
        /// </summary>
        protected int _stage;
        protected const TextBoxEvents TxtBoxEvents = TextBoxEvents.SelectTextOnFocus | TextBoxEvents.EnableDecimalSeparator | TextBoxEvents.SelectedTextAlignLeft;

        /// <summary>
        /// Category given to the abort and proceed buttons built in GetAditionalExposedActions. The
        /// two ID constants below are the identifiers of those buttons.
        /// </summary>
        internal const string ACTION_GROUP_COMMAND = "aFin";
        internal const string ACTION_GROUP_COMMON = "";
        internal const string ABORT_ID = "abort";
        internal const string PROCEED_ID = "nxt";
        protected abstract List<Core.Common.ActionControlBase> CreateExposedActionList();

        /// <summary>
        /// Raised by the Stage setter after the description has been updated, with the new stage as
        /// the only element of the argument array.
        /// </summary>
        internal event EPEventHandler OnStageChanged;
        protected BaseActionCmd(IGraphicsControl view, IRenderable parentNode)
            : this(view, parentNode, CmdRunEnv.NotSet)
        {

        }
        /// <summary>
        /// The order matters: the actions must be in the provider before LoadALP runs, and EndInit
        /// comes last. SetUpActions is virtual and runs here, before any derived constructor body,
        /// so an override sees derived fields only at their initializer values.
        /// </summary>
        protected BaseActionCmd(IGraphicsControl view, IRenderable parentNode, CmdRunEnv runtimeEnvironment)
        {
            _graphicsControl = view;
            _parentNode = parentNode;
            _runEnv = runtimeEnvironment;
            ActHelper = new InputActionHelper();
            InitALP();
            SetUpActions();

            Singleton<LRS>.Instance.LoadALP(_actionListProvider, "Commands");

            _actionListProvider.EndInit();
        }
        private void InitALP()
        {
            _actionListProvider = new ActionListProvider();
            // The as cast yields null when the view is not a WinForms Control, and the provider is
            // then left without a parent.
            _actionListProvider.Parent = _graphicsControl as Control;
            // The name comes from the runtime type, so a derived class named XCmd gets the
            // provider name ALPXCmd.
            _actionListProvider.InstanceName = "ALP" + GetType().Name;
        }
        protected InputActionHelper ActHelper { get; private set; }
        /// <summary>
        /// Plain flag. Nothing in this class reads or sets it.
        /// </summary>
        public bool IsShown
        {
            get { return _isShown; }
            set
            {
                _isShown = value;
            }
        }

        /// <inheritdoc cref="IExposeAction.ExposeActions" />
        public bool ExposeActions
        {
            get { return _exposeActions; }
            set { _exposeActions = value; }
        }

        /// <inheritdoc cref="IExposeAction.ExposedActionsChanged" />
        public event System.EventHandler<ActionEventArgs> ExposedActionsChanged;

        /// <summary>
        /// Do we need to include button for go to next stage
        /// </summary>
        protected virtual bool ShowProceedButton
        {
            get { return false; }
        }

        /// <inheritdoc cref="IExposeAction.ExposedOneActionChanged" />
        public event EventHandlerT<ActionControlBase> ExposedOneActionChanged;

        /// <summary>
        /// Raises the event with empty arguments. Nothing in this class calls it.
        /// </summary>
        protected void OnExposedActionsChanged()
        {
            if (ExposedActionsChanged != null)
            {
                ExposedActionsChanged(this, new ActionEventArgs());
            }
        }

        protected void OnExposedOneActionChanged(ActionControlBase acb)
        {
            ExposedOneActionChanged?.Invoke(this, new EventArgs<ActionControlBase>(acb));
        }

        /// <inheritdoc cref="IExposeAction.HideActions" />
        public event System.EventHandler<ActionEventArgs> HideActions;


        /// <inheritdoc cref="IExposeAction.ShowActions" />
        public event System.EventHandler<ActionEventArgs> ShowActions;

        /// <inheritdoc cref="IActionListProxy.ActionProvider" />
        public ActionListProvider ActionProvider
        {
            get
            {
                return _actionListProvider;
            }
        }

        /// <inheritdoc cref="IExposeAction.ExposedMainActions" />
        public List<ActionControlBase> ExposedMainActions
        {
            get
            {
                // Runs on the first read after construction or after the list was set to null. The
                // hook runs first, resources are loaded into the provider again, and then the list
                // is rebuilt.
                if (_exposedMainActions == null)
                {
                    SetUpActionsBeforeExpose();
                    Singleton<LRS>.Instance.LoadALP(_actionListProvider, "Commands");
                    CreateExposedMainActions();
                }

                return _exposedMainActions;
            }
            set { _exposedMainActions = value; }
        }

        /// <summary>
        /// Last possibility to set up ALP before command expose actions
        /// </summary>
        protected virtual void SetUpActionsBeforeExpose()
        {
        }

        /// <summary>
        /// The derived list is extended in place. CreateExposedActionList must therefore return a
        /// new, non-null list on each call, because a list reused across rebuilds would gain
        /// another abort button every time.
        /// </summary>
        private void CreateExposedMainActions()
        {
            _exposedMainActions = CreateExposedActionList();
            _exposedMainActions.AddRange(GetAditionalExposedActions());
        }
        /// <inheritdoc />
        protected virtual IEnumerable<Core.Common.ActionControlBase> GetAditionalExposedActions()
        {
            // The abort button is always appended. The proceed button is appended only when
            // ShowProceedButton is true, and it stays false unless overridden. Both buttons wrap
            // the actions created in SetUpActions.
            yield return new ActionControl_OK_Button(_actAbort, ACTION_GROUP_COMMAND, ABORT_ID);

            if (ShowProceedButton)
            {
                yield return new ActionControl_OK_Button(_actProceed, ACTION_GROUP_COMMAND, PROCEED_ID);
            }
        }

        /// <summary>
        /// Show this command actions
        /// </summary>
        public void DoShowActions()
        {
            OnShowActions();
        }
        /// <summary>
        /// Hide actions of this command
        /// </summary>
        public void DoHideActions()
        {
            OnHideActions();
        }
        /// <summary>
        /// Listeners are told first, and the provider is disabled afterwards.
        /// </summary>
        protected void OnHideActions()
        {
            HideActions?.Invoke(this, new ActionEventArgs());
            if (ActionProvider != null) ActionProvider.Enabled = false;
        }

        /// <summary>
        /// SetACFocus travels in the event arguments. The provider is enabled only after the
        /// listeners have run.
        /// </summary>
        protected void OnShowActions()
        {
            if (ShowActions != null)
            {
                ShowActions(this, new ActionEventArgs(SetACFocus));
            }
            if (ActionProvider != null) ActionProvider.Enabled = true;
        }

        /// <summary>
        /// The abort action's Execute is wired to Break and the proceed action's to
        /// OnProceedRequest. An override that skips this base call loses both actions and both
        /// hooks.
        /// </summary>
        protected virtual void SetUpActions()
        {
            _actAbort = CreateAbortAction();
            _actAbort.Execute += actAbort_Execute;
            _actionListProvider.AddAction(_actAbort);

            _actProceed = CreateProceedAction();
            _actProceed.Execute += _actNext_Execute;
            _actionListProvider.AddAction(_actProceed);
        }
        /// <summary>
        /// Recreate exposing actions. Use this method after changes in actions properties like text etc. Operates with current state of command
        /// </summary>
        public void ReloadActions()
        {
            DoHideActions();
            // Setting the list to null only invalidates it. The rebuild happens on the next read
            // of ExposedMainActions.
            ExposedMainActions = null; //DIRTY Trick to invalidate actual actions
            DoShowActions();
        }

        protected virtual bool SetACFocus
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override void Execute()
        {
            base.Execute();
            // This runs only when ExposeActions is true. With no invoker set, the call is skipped.
            if (ExposeActions) _invoker?.KillAllRunningAndSuspendedCommands(this);
            DoShowActions();
            UpdateDescription();
        }

        /// <summary>
        /// Hides the actions and clears the description before the base break, then runs the
        /// BeforeAwakeSuspend hook. It always asks the invoker to wake suspended commands, whereas
        /// Finish does so only when ExposeActions is true.
        /// </summary>
        public override void Break()
        {
            DoHideActions();
            ClearDescription();
            base.Break();
            BeforeAwakeSuspend();
            if (_invoker != null) _invoker.AwakeSuspendCommands(this);
        }

        /// <summary>
        /// Last possibility to clean command before it awake or break
        /// </summary>
        protected virtual void BeforeAwakeSuspend()
        {
        }

        /// <summary>
        /// Returns null, so commands of this family cannot be copied through Clone.
        /// </summary>
        public override object Clone()
        {
            return null;
        }

        /// <summary>
        /// Hides the actions before the base finish. Waking suspended commands depends on
        /// ExposeActions.
        /// </summary>
        public override void Finish()
        {
            DoHideActions();
            base.Finish();
            if (ExposeActions) _invoker?.AwakeSuspendCommands(this);
        }

        /// <summary>
        /// The Disposed check guards only the releases made in this class. base.Dispose runs on
        /// every call.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed)
            {
                _parentNode = null;

                _exposedMainActions = null;

                _actionListProvider.Dispose();
                _actionListProvider = null;

                _graphicsControl = null;

                ActHelper.Dispose();
                if (_actAbort != null)
                {
                    _actAbort.Dispose();
                    _actAbort = null;
                }
            }
            base.Dispose();
        }

        /// <summary>
        /// Executing the abort action breaks the command, along with everything Break does.
        /// </summary>
        private void actAbort_Execute(object sender, System.EventArgs e)
        {
            Break();
        }

        private void _actNext_Execute(object sender, System.EventArgs e)
        {
            OnProceedRequest();
        }

        /// <summary>
        /// Hook for the proceed action. It is empty here, so proceeding does nothing unless a
        /// derived class overrides it.
        /// </summary>
        protected virtual void OnProceedRequest()
        {
        }

        protected ActionControlLabel CreateLabel(QUADATO.Harness.Common.Actions.Action act, string category, string id)
        {
            return new ActionControlLabel(act, category, id);
        }

        /// <summary>
        /// Each set updates the description and then raises OnStageChanged, even when the value is
        /// unchanged.
        /// </summary>
        protected int Stage
        {
            get { return _stage; }
            set
            {
                _stage = value;
                UpdateDescription();
                RaiseStateChanged(value);
            }
        }

        protected void RaiseStateChanged(int stage)
        {
            if (OnStageChanged != null)
            {
                OnStageChanged(this, new EPEventArg(new object[] { stage }));
            }
        }

        /// <summary>
        /// Key for querying LRS for message to be set as cmd description.
        /// </summary>
        protected virtual string LrsKeyBase
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// An empty LrsKeyBase yields an empty key, which makes UpdateDescription skip the LRS
        /// lookup. Otherwise the stage is one-based in the key, so a base of Move at stage 2 gives
        /// Move3.
        /// </summary>
        protected virtual string GetLrsKeyForDesc(int stage)
        {
            if (LrsKeyBase.IsNullOrEmpty())
            {
                return string.Empty;
            }
            return LrsKeyBase + (stage + 1);
        }

        /// <summary>
        /// With no key, the description becomes empty, or a fixed marker text when RedPillMod is
        /// active. The call is logged at verbose level before SetDescription.
        /// </summary>
        protected override void UpdateDescription()
        {
            string msg;
            string lrsKey = GetLrsKeyForDesc(_stage);
            if (!string.IsNullOrEmpty(lrsKey))
            {
                msg = GetDescriptionMessage(lrsKey);
            }
            else
            {
                msg = RedPillMod.IsActive ? "# Command nema description !!" : string.Empty;
            }
            Log.WriteVerbose("Command.UpdateDescription: cmd={0}, stage={1}, lrsKey={2}", Core.Utils.Utils.ToString(this), _stage, lrsKey);
            SetDescription(msg);
        }
        /// <summary>
        /// Gets message from LRS with lrsKey. Method can be overriden to change resulting message.
        /// </summary>
        protected virtual string GetDescriptionMessage(string lrskey)
        {
            return Singleton<LRS>.Instance["Commands", lrskey, lrskey];
        }

        /// <inheritdoc />
        public bool AllowRender
        {
            get { return _render; }
            set { _render = value; }
        }

        /// <summary>
        /// Does nothing when rendering is suppressed through AllowRender or when Dispose has
        /// already released the view.
        /// </summary>
        protected void RenderControl()
        {
            if (AllowRender && _graphicsControl != null)
            {
                _graphicsControl.Render();
            }
        }

        /// <summary>
        /// GetType is called with throwOnError and ignoreCase set, so an unknown name throws
        /// instead of returning null. Activator needs a public parameterless constructor, and a
        /// type that is not an IPropertyBarControl gives null through the as cast.
        /// </summary>
        internal static IPropertyBarControl CreateControlByName(string controlFullName)
        {
            return System.Activator.CreateInstance(System.Type.GetType(controlFullName, true, true)) as IPropertyBarControl;
        }

        /// <summary>
        /// Returns a new action on each call. The action is mapped to the global abort action and
        /// has a global shortcut.
        /// </summary>
        internal static QUADATO.Harness.Common.Actions.Action CreateAbortAction()
        {
            return new QUADATO.Harness.Common.Actions.Action()
            {
                MappedAction = MappableAction.Abort_Glob.ToString(),
                GlobalShortCut = true,
                Name = "Abort",
                Text = "@Abort",
                ToolTipText = "Abort current operation"
            };
        }

        /// <summary>
        /// Returns a new action on each call. Unlike the abort action, it has no mapped action.
        /// </summary>
        internal static QUADATO.Harness.Common.Actions.Action CreateProceedAction()
        {
            return new QUADATO.Harness.Common.Actions.Action()
            {
                GlobalShortCut = true,
                Name = "Next",
                Text = "@Next",
                ToolTipText = "Confirm operation",
            };
        }
    }
}
