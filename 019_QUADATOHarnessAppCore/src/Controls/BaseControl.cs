using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.AppCore.Shared;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Primitives.ActionControls;
using Action = QUADATO.Harness.Common.Actions.Action;
using ActionListProvider = QUADATO.Harness.Common.Actions.ActionListProvider;

namespace QUADATO.Harness.AppCore.Controls
{
    /// <summary>
    /// Base of the views a document (BaseDoc) hosts. BaseDoc
    /// drives its life cycle (CI_CreateControls, CI_LoadLayout, CI_AttachControls, CI_LoadData,
    /// CI_ShowActions, Activate, CI_SaveLayout, BeforeDestroy), and the views built on it
    /// (BaseStudioControl and the document views of the parts above) override the OnCI_*
    /// steps and the command hooks. Each view runs its commands through its own CommandInvoker,
    /// exposes its actions to the ribbon through the document's UI provider, and reports its
    /// Modified flag to the document.
    /// </summary>
    [Core.Attributes.SkipControlTest]
    public class BaseControl : UserControl
    {
        /// <summary>
        /// While false, starting and finishing commands does not switch the side bar (the
        /// command panel); a long import turns it off for its duration.
        /// </summary>
        public static bool AllowSwitchSidebarOnCommand = true;

        #region Fields

        private IContainer _baseComponents;
        private bool _modified;
        private int _drawingSuspended;

        protected BaseUIProvider _uiProvider;
        protected BarUIProvider _barUIProvider;
        protected CommandInvoker _commandInvoker;
        protected ICommand _defaultCommand;
        protected ExposeActionImpl _exposeActions;
        /// <summary>The action control of each command started through RunCommand.</summary>
        protected Dictionary<ICommand, ActionControlBase> _commands = new Dictionary<ICommand, ActionControlBase>();
        protected ICommand _lastCmd;
        protected ActionControlBase _lastCmdAction;
        protected string _lrsNamespace = "Controls";
        protected bool _isLoaded;
        /// <summary>The program module the view belongs to (set in the view's constructor): its plug-ins are shown while the view is active.</summary>
        protected HpDModule _hpdModule;
        /// <summary>True between Activate(true) and Activate(false).</summary>
        protected bool __Active;

        protected ActionListProvider alpBaseLC;
        protected LangRes langRes1;
        protected SuperTooltip superTooltip1;
        protected HoverTip _toolTipInfo;
        protected bool _handleHover = true;
        protected Point _lastHover;
        protected object _lastHovered;

        protected Action acCmdRecord;
        protected Action acCmdPlay;
        protected Action acCmdPlayOne;
        protected Action acCmdStop;

        #endregion

        #region Events

        public event EventHandler ModifiedChanged;

        public event ProgressHandler NeedProgress;

        #endregion

        #region Construction

        public BaseControl()
        {
            InitializeBase();
        }

        public BaseControl(BaseUIProvider uiprov) : this()
        {
            _uiProvider = uiprov;
            _barUIProvider = uiprov as BarUIProvider;
            _commandInvoker = new CommandInvoker(InitializeCommand, this);
            _commandInvoker.UndoSteps = Core.Settings.Settings.Common.UndoSteps;
            _commandInvoker.CommandStart += _CommandInvoker_CommandStart;
            _commandInvoker.CommandFinished += _CommandInvoker_CommandFinished;
            _commandInvoker.HistoryChanged += _CommandInvoker_HistoryChanged;
            Singleton<Core.Events.EventProvider>.Instance.Register(Core.Events.NamedEvents.Settings_Changed, OnSettingsChanged);
        }

        private void InitializeBase()
        {
            _baseComponents = new Container();
            alpBaseLC = new ActionListProvider(_baseComponents) { InstanceName = "BaseControl, alpBaseLC" };
            langRes1 = new LangRes(_baseComponents) { Parent = this, Namespace = "Controls", ControlClass = "BaseControl", CallInEndInit = false };
            superTooltip1 = new SuperTooltip(_baseComponents);
            _toolTipInfo = new HoverTip();
            acCmdRecord = new Action(_baseComponents);
            acCmdPlay = new Action(_baseComponents);
            acCmdPlayOne = new Action(_baseComponents);
            acCmdStop = new Action(_baseComponents);
            acCmdRecord.Execute += acCmdRecord_Execute;
            acCmdPlay.Execute += acCmdPlay_Execute;
            acCmdPlayOne.Execute += acCmdPlayOne_Execute;
            acCmdStop.Execute += acCmdStop_Execute;
            alpBaseLC.AddAction(acCmdRecord);
            alpBaseLC.AddAction(acCmdPlay);
            alpBaseLC.AddAction(acCmdPlayOne);
            alpBaseLC.AddAction(acCmdStop);
        }

        #endregion

        #region Properties

        public CommandInvoker CommandInvoker => _commandInvoker;

        /// <summary>Setting it tells the document through ModifiedChanged.</summary>
        public bool Modified
        {
            get { return _modified; }
            set
            {
                _modified = value;
                ModifiedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Sets the flag without telling the document (the document pushes its own flag down).</summary>
        public void Modify_SetOnly(bool modified)
        {
            _modified = modified;
        }

        public bool IsLoaded() => _isLoaded;

        #endregion

        #region Life cycle (called by BaseDoc)

        public void CI_CreateControls()
        {
            langRes1.ControlClass = GetLrsName();
            langRes1.Namespace = _lrsNamespace;
            if (!Core.Utils.Utils.IsInDesigner())
                Singleton<LRS>.Instance.Load(langRes1);
            OnCI_CreateControls();
            AfterLRSLoaded();

            BeforeCreateExposedActionList();
            _exposeActions = new ExposeActionImpl(alpBaseLC, Name);
            _exposeActions.FillActions(CreateExposedActionList());
            _uiProvider?.Add(_exposeActions, SHOW_ACTION_LEVEL.SubMain);
            // The running command's inputs (its requests' actions) go to the view's command panel.
            _uiProvider?.Add(_commandInvoker?.InputProvider as Core.Interfaces.IExposeAction, SHOW_ACTION_LEVEL.Minor);
        }

        public void CI_LoadLayout() => OnCI_LoadLayout();

        public void CI_AttachControls()
        {
            OnCI_AttachControls();
            OnAfterCI_AttachControls();
            alpBaseLC.InitKeys();
        }

        public void CI_LoadData()
        {
            OnCI_LoadData();
            SetUpDefaultCommand();
            _isLoaded = true;
        }

        public void CI_SaveLayout() => OnCI_SaveLayout();

        public void CI_ShowActions() => _exposeActions?.DoShowActions();

        /// <summary>Called on the view about to be shown, before the document hides the others.</summary>
        public virtual void BeginSelecting()
        {
        }

        public void Activate(bool on)
        {
            __Active = on;
            if (on)
            {
                if (_hpdModule != 0 && _barUIProvider?.PluginsMenu != null)
                    _uiProvider.RegisterPlugins(_hpdModule);
                ActivateControl();
                BeforeCommandsAwaken();
                _commandInvoker?.AwakeSuspendCommands(null);
            }
            else
            {
                _exposeActions?.DoHideActions();
                _commandInvoker?.SuspendRunningCommands(null);
                DeactivateControl();
                if (_hpdModule != 0 && _barUIProvider?.PluginsMenu != null)
                    _uiProvider.DeRegisterPlugins();
            }
        }

        public virtual void BeforeDestroy()
        {
            CloseAllAssociatedRedPillWindows();
            if (_uiProvider != null && _exposeActions != null)
                _uiProvider.Remove(_exposeActions);
            _uiProvider?.Remove(_commandInvoker?.InputProvider as Core.Interfaces.IExposeAction);
            Singleton<Core.Events.EventProvider>.Instance.DeRegister(Core.Events.NamedEvents.Settings_Changed, OnSettingsChanged);
            if (_commandInvoker != null)
            {
                _commandInvoker.CommandStart -= _CommandInvoker_CommandStart;
                _commandInvoker.CommandFinished -= _CommandInvoker_CommandFinished;
                _commandInvoker.HistoryChanged -= _CommandInvoker_HistoryChanged;
                _commandInvoker.KillAllRunningAndSuspendedCommands(null);
                // While the document's data still lives (the history's commands free what they hold).
                _commandInvoker.Dispose();
            }
            _commands.Clear();
        }

        public virtual void AfterWindowRegistered()
        {
        }

        public virtual void BeforeSaveDocument()
        {
        }

        public virtual void AfterSaveDocument()
        {
        }

        public virtual bool ValidateContent(StringBuilder errorMsg, StringBuilder warnings)
        {
            return true;
        }

        /// <summary>
        /// Reports every text box of the view whose text is longer than the box allows (text put in
        /// by code is not cut by MaxLength).
        /// </summary>
        public bool ValidateControlsTextLength(StringBuilder errorMsg, StringBuilder warnings)
        {
            bool ret = true;
            foreach (TextBoxBase tb in AllControls(this).OfType<TextBoxBase>())
            {
                if (tb.MaxLength > 0 && tb.Text != null && tb.Text.Length > tb.MaxLength)
                {
                    errorMsg.AppendLine(Singleton<LRS>.Instance["Controls", "textTooLong", "The text is too long ({0} > {1}): {2}", tb.Text.Length, tb.MaxLength, tb.Name]);
                    ret = false;
                }
            }
            return ret;
        }

        public virtual IEnumerable<SideBarItem> GetSideBarItems()
        {
            return null;
        }

        #endregion

        #region Life cycle steps for the views

        protected virtual string GetLrsName() => langRes1.ControlClass;

        protected virtual void OnCI_CreateControls()
        {
        }

        protected virtual void AfterLRSLoaded()
        {
        }

        protected virtual void OnCI_LoadLayout()
        {
        }

        protected virtual void OnCI_AttachControls()
        {
        }

        protected virtual void OnAfterCI_AttachControls()
        {
        }

        protected virtual void OnCI_LoadData()
        {
        }

        protected virtual void OnCI_SaveLayout()
        {
        }

        protected virtual void ActivateControl()
        {
            RegisterToIoC();
        }

        protected virtual void DeactivateControl()
        {
            UnregisterFromIoC();
        }

        protected virtual void BeforeCommandsAwaken()
        {
        }

        protected virtual void RegisterToIoC()
        {
        }

        protected virtual void UnregisterFromIoC()
        {
        }

        protected virtual void CloseAllAssociatedRedPillWindows()
        {
        }

        protected virtual void OnSettingsChanged(object sender, Core.Events.EPEventArg e)
        {
            if (_commandInvoker != null)
                _commandInvoker.UndoSteps = Core.Settings.Settings.Common.UndoSteps;
            alpBaseLC.BuildKeys(true);
        }

        /// <summary>The organizer of the view has been saved: its changes are no longer pending.</summary>
        protected virtual void OnDataSaved(object sender)
        {
            Modified = false;
        }

        #endregion

        #region Actions

        protected virtual void BeforeCreateExposedActionList()
        {
        }

        /// <summary>The recorder actions every view exposes; views add their own in front.</summary>
        protected virtual List<ActionControlBase> CreateExposedActionList()
        {
            return new List<ActionControlBase>
            {
                new ActionControlButton(acCmdRecord, "CmdRecorder", "CmdRec"),
                new ActionControlButton(acCmdPlay, "CmdRecorder", "CmdPlay"),
                new ActionControlButton(acCmdPlayOne, "CmdRecorder", "CmdPlayOne"),
                new ActionControlButton(acCmdStop, "CmdRecorder", "CmdStop"),
            };
        }

        /// <summary>
        /// Checks one radio action and clears the others of its category in the exposed list.
        /// </summary>
        protected void CheckActionRadio(ActionControlRadio radio)
        {
            if (radio == null)
                return;
            var list = _exposeActions?.ExposedMainActions ?? new List<ActionControlBase>();
            foreach (var other in list.OfType<ActionControlRadio>())
            {
                if (other == radio || other is ActionControlCheck || other.Category != radio.Category || !other.Checked)
                    continue;
                other.Checked = false;
                other.NotifyCheckedChanged();
            }
            radio.Checked = true;
            radio.NotifyCheckedChanged();
        }

        /// <summary>Keeps the check action of a dock panel in step with the panel's visibility.</summary>
        protected void DockItemVisibleChanged(DockContainerItem item, List<ActionControlBase> actionControls, Action action)
        {
            if (item == null || actionControls == null)
                return;
            foreach (var check in actionControls.OfType<ActionControlCheck>().Where(a => a.Action == action))
            {
                check.Checked = item.Visible;
                check.NotifyCheckedChanged();
            }
        }

        #endregion

        #region Commands

        protected void RunCommand(ICommand c)
        {
            RunCommand(c, null);
        }

        /// <summary>
        /// Runs a command through the view's invoker; the action control it came from is checked
        /// while it runs and remembered for running it again.
        /// </summary>
        protected virtual void RunCommand(ICommand c, ActionControlBase ab)
        {
            if (c == null || _commandInvoker == null)
                return;
            if (ab != null)
                _commands[c] = ab;
            _lastCmd = c;
            _lastCmdAction = ab;
            _commandInvoker.ExecuteCommand(c);
        }

        protected virtual void SetUpDefaultCommand()
        {
        }

        protected virtual void InitializeCommand(IRecordableCommand c)
        {
        }

        public void KillRunningCommands()
        {
            _commandInvoker?.KillAllRunningAndSuspendedCommands(null);
        }

        /// <summary>Starts the default command again when no command runs.</summary>
        public void RunDefaultCommand()
        {
            if (_defaultCommand == null || _commandInvoker == null)
                return;
            if (_commandInvoker.RunningCommands.Count > 0)
                return;
            _commands.TryGetValue(_defaultCommand, out ActionControlBase ab);
            RunCommand(_defaultCommand, ab);
        }

        public bool AllowBackup()
        {
            return _commandInvoker == null || !_commandInvoker.RunningOrSuspendedCommandExistExceptDefault();
        }

        protected virtual void _CommandInvoker_CommandStart(object sender, CommandStartEventArgs e)
        {
            if (e?.Command != null && _commands.TryGetValue(e.Command, out ActionControlBase ab) && ab is ActionControlRadio radio && !(radio is ActionControlCheck))
                CheckActionRadio(radio);
        }

        protected virtual void _CommandInvoker_CommandFinished(object sender, CommandFinishedEventArgs e)
        {
            if (e?.Command != null && e.Command != _defaultCommand)
                _commands.Remove(e.Command);
            // With only the default command left, its action is checked again.
            if (_defaultCommand != null && _commandInvoker.RunningCommands.Count <= 1
                && _commands.TryGetValue(_defaultCommand, out ActionControlBase ab) && ab is ActionControlRadio radio && !(radio is ActionControlCheck))
                CheckActionRadio(radio);
        }

        protected virtual void _CommandInvoker_HistoryChanged(object sender, EventArgs e)
        {
        }

        private void acCmdRecord_Execute(object sender, EventArgs e)
        {
            using (var dlg = new SaveFileDialog { Filter = "Command record (*.xml)|*.xml|*.*|*.*" })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    _commandInvoker?.RecordingStart(dlg.FileName);
            }
        }

        private void acCmdPlay_Execute(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog { Filter = "Command record (*.xml)|*.xml|*.*|*.*" })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    _commandInvoker?.ReplayBatch(dlg.FileName);
            }
        }

        private void acCmdPlayOne_Execute(object sender, EventArgs e)
        {
            _commandInvoker?.ReplayOneCommand();
        }

        private void acCmdStop_Execute(object sender, EventArgs e)
        {
            _commandInvoker?.RecordingStop();
            _commandInvoker?.StopReplay();
        }

        #endregion

        #region Bars and drawing

        /// <summary>The bar of the manager that holds the dock item showing this control.</summary>
        protected static Bar FindBarByContent(Control content, DotNetBarManager manager)
        {
            if (content == null || manager == null)
                return null;
            foreach (Bar bar in manager.Bars)
            {
                foreach (BaseItem item in bar.Items)
                {
                    if (item is DockContainerItem dci && dci.Control == content)
                        return bar;
                }
            }
            return null;
        }

        protected static void ShowBar(Bar bar)
        {
            if (bar == null)
                return;
            bar.Visible = true;
        }

        /// <summary>Stops layout and painting until the matching DrawingResume; calls nest.</summary>
        protected void DrawingSuspend()
        {
            if (_drawingSuspended++ == 0)
                SuspendLayout();
        }

        protected void DrawingResume()
        {
            if (_drawingSuspended == 0)
                return;
            if (--_drawingSuspended == 0)
            {
                ResumeLayout(true);
                Invalidate(true);
            }
        }

        /// <summary>The open forms of the application of one type.</summary>
        public static IEnumerable<T> GetApplicationForms<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().ToList();
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control cc in AllControls(c))
                    yield return cc;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _commandInvoker?.Dispose();
                _commandInvoker = null;
                _toolTipInfo?.Dispose();
                _baseComponents?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The hover tip of a view: the tooltip text is set on it (superTooltip1) and it is shown
        /// where the mouse was.
        /// </summary>
        public class HoverTip : Control
        {
            public Point MouseLocation { get; set; }

            public HoverTip()
            {
                Visible = false;
                Size = new Size(1, 1);
            }
        }
    }
}
