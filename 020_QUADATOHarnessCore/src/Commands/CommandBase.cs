using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Utils;
using System.Windows.Forms;

namespace QUADATO.Harness.Core.Commands
{
    /// <summary>
    /// Base command implementation. 
    /// </summary>
    public abstract class CommandBase : ICommand
    {
        protected CommandInvoker _invoker;

        /// <summary>
        /// The status
        /// </summary>
        protected CommandStatus _cmdStatus   = CommandStatus.READY;

        /// <summary>
        /// The can run more
        /// </summary>
        protected bool  _repeatable     = true;

        /// <summary>
        /// The disposed
        /// </summary>
        protected bool _disposed = false;

        /// <summary>
        /// The allow setdesc
        /// </summary>
        protected bool __allowSetDescription = true;
        private bool _selectLastPanelOnFinish   = true;
        private bool _selectCommandPanelOnStart = true;
        private bool _handleCommandPannels      = true;
        private bool _handleTreeviewUpdate      = true;
        private bool _requiresWaitCursor        = false;

        /// <summary>
        /// The environment in which this command runs.
        /// </summary>
        protected internal CmdRunEnv _runEnv;

        public abstract void Suspend();
        public abstract void Awake();
        public abstract HistoryList PropagatedHistory { get; }
        public abstract object Clone();

        /// <summary>
        /// Query wether the command can run more then once.
        /// </summary>
        /// <value><c>true</c> if repeatable; otherwise, <c>false</c>.</value>
        public bool Repeatable { get { return _repeatable; } }

        /// <summary>
        /// Gets the environment in which this command runs.
        /// </summary>
        /// <value>The environment.</value>
        public CmdRunEnv RuntimeEnvironment
        {
            get { return _runEnv; }
            protected set { _runEnv = value; }
        }

        /// <summary>
        /// Query this command properties to determine if it runs in given environment.
        /// </summary>
        /// <param name="env">Environment type to check.</param>
        /// <returns>True if command is in given environment, false otherwise.</returns>
        public bool IsInEnvironment(CmdRunEnv env)
        {
            return Utils.Utils.CompareEnvironment(_runEnv, env);
        }

        /// <summary>
        /// Checks if valid enum value is passed as env.
        /// Does not check if it matches anything in the system.
        /// </summary>
        /// <param name="e">Environment type to check.</param>
        /// <returns>True if valid command environment type, false otherwise.</returns>
        private bool IsEnvValid(CmdRunEnv e)
        {
            // Valid means exactly one flag set: x & (x - 1) clears the lowest bit, e.g. 4 & 3 = 0
            // passes, 6 & 5 = 4 fails, and 0 is rejected explicitly.
            var valueAsUint = (uint)e;

            // zero / more than one flag in env
            if (((valueAsUint != 0) && ((valueAsUint & (valueAsUint - 1)) == 0)) == false)
                return false;

            // valid value
            return true;
        }

        /// <summary>
        /// Executes this command.
        /// </summary>
        public virtual void Execute()
        {
            // BeforeExecute handlers run while the status is still the previous one; WORKING is
            // set only afterwards.
            OnBeforeExecute(new CommandBaseEventArgs());
            _cmdStatus = CommandStatus.WORKING;
            LogCommandEvent("Execute", this);
        }

        /// <summary>
        /// Breaks execution of this command, which ends in with command being in "Finished and unsuccessful" state. Executes AfterExecute.
        /// </summary>
        public virtual void Break()
        {
            // Status is set before AfterExecute is raised so handlers see the command as canceled;
            // logging comes last.
            _cmdStatus = CommandStatus.FINISHED_UNSUCCESSFUL;
            OnAfterExecute(new CommandBaseEventArgs());
            LogCommandEvent("Break", this);
        }

        /// <summary>
        /// Finishes execution of this command, which ends in with command being in "Finished and successful" state. Executes AfterExecute.
        /// </summary>
        public virtual void Finish()
        {
            // Clearing goes through SetDescription, so it is skipped when description changes are
            // disallowed.
            ClearDescription();
            // Set before AfterExecute so handlers, such as a sequence executor moving on, see the
            // command as finished successfully.
            _cmdStatus = CommandStatus.FINISHED_SUCCESSFUL;
            OnAfterExecute(new CommandBaseEventArgs());
            LogCommandEvent("Finish", this);
        }

        /// <summary>
        /// Fired before the execute.
        /// </summary>
        public event CommandEventHandler BeforeExecute;

        /// <summary>
        /// Fires when propagated history changes.
        /// </summary>
        public event CommandEventHandler PropagatedHistoryChange;

        /// <summary>
        /// Fired after the execute.
        /// </summary>
        public event CommandEventHandler AfterExecute;

        /// <summary>
        /// Called when before execution
        /// </summary>
        /// <param name="e">The e.</param>
        protected virtual void OnBeforeExecute(CommandBaseEventArgs e)
        {
            if(BeforeExecute != null)
            {
                BeforeExecute(this, e);
            }
        }

        /// <summary>
        /// Called when propagated history changes.
        /// </summary>
        /// <param name="e">The e.</param>
        protected virtual void OnPropagatedHistoryChange(CommandBaseEventArgs e)
        {
            if (PropagatedHistoryChange != null)
            {
                PropagatedHistoryChange(this, e);
            }
        }

        /// <summary>
        /// Called when after execution
        /// </summary>
        /// <param name="e">The e.</param>
        protected virtual void OnAfterExecute(CommandBaseEventArgs e)
        {
            if (AfterExecute != null)
            {
                AfterExecute(this, e);
            }
        }

        /// <summary>
        /// Returns if this object is disposed. Override to implement your own disposing.
        /// </summary>
        public bool Disposed
        {
            get { return _disposed; }
        }

        /// <summary>
        /// Gets or sets whether the command requires a wait cursor while performing its actions.
        /// </summary>
        public virtual bool RequiresWaitCursor
        {
            get { return _requiresWaitCursor; }
            set { _requiresWaitCursor = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="CommandInvoker"/> parent.
        /// </summary>
        /// <value>
        /// The invoker.
        /// </value>
        public virtual CommandInvoker ParentInvoker
        {
            get { return _invoker; }
            set { _invoker = value; }
        }

        /// <summary>
        /// Gets the status of this command.
        /// </summary>
        public CommandStatus Status { get { return _cmdStatus; } }

        /// <summary>
        /// Indicates if this command is finished.
        /// </summary>
        public bool IsFinished { get { return _cmdStatus == CommandStatus.FINISHED_SUCCESSFUL; } }

        /// <summary>
        /// Indicates if this command is canceled.
        /// </summary>
        public bool IsCanceled { get { return _cmdStatus == CommandStatus.FINISHED_UNSUCCESSFUL; } }

        /// <summary>
        /// Indicates if this command is working.
        /// </summary>
        public bool IsWorking { get { return _cmdStatus == CommandStatus.WORKING; } }

        /// <summary>
        /// Gets or sets a value indicating whether command shoul select last panel after FinishExecute.
        /// </summary>
        /// <value>
        /// <c>true</c> if [select last panel on finish]; otherwise, <c>false</c>.
        /// </value>
        public bool SelectLastPanelOnFinish
        {
            get { return _selectLastPanelOnFinish; }
            set { _selectLastPanelOnFinish = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether command should select its panel on start.
        /// </summary>
        /// <value>
        /// <c>true</c> if [select command panel on start]; otherwise, <c>false</c>.
        /// </value>
        public bool SelectCommandPanelOnStart
        {
            get { return _selectCommandPanelOnStart; }
            set { _selectCommandPanelOnStart = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether command should handle command panel history on execute/undo/forward.
        /// Note: in case of command packs, in the pack itself, this is set to false for performance issues.
        /// The commands in the pack will be added to the history anyway, so if the command pack is redone after execute/undo,
        /// the history will be loaded correctly and execute/undo will performed the same way as with the pack itself.
        /// </summary>
        /// <value>
        /// <c>true</c> if [handle command panels]; otherwise, <c>false</c>.
        /// </value>
        public bool HandleCommandPannels
        {
            get { return _handleCommandPannels; }
            set { _handleCommandPannels = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance should communicate with treeview.
        /// Note: in case of command packs, in the pack itself, this is set to false for performance issues.
        /// The commands in the pack will communicate with treeview anyway, so if the command pack is redone after execute/undo,
        /// the treeview will be updated correctly and undo/execute will performed the same way as with the pack itself.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [handle treeview update]; otherwise, <c>false</c>.
        /// </value>
        public bool HandleTreeviewUpdate
        {
            get { return _handleTreeviewUpdate; }
            set { _handleTreeviewUpdate = value; }
        }

        /// <summary>
        /// Dispose this command. You can bind to this if you want to and implement your
        /// own disposing logic.
        /// </summary>
        public virtual void Dispose()
        {
            LogCommandEvent("Dispose", this);
            // Drops the invoker reference; the command cannot be reused through its parent after
            // disposal.
            _invoker = null;

            _disposed = true;
        }

        /// <summary>
        /// Sets the description.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        protected virtual void SetDescription(string msg)
        {
            // When descriptions are disallowed both setting and clearing are no-ops, including the
            // clear in Finish.
            if (!__allowSetDescription)
                return;

            LogCommandEvent("Set description: {0}".FormatMe(msg), this);
            // A null message is sent as an empty string, so listeners never receive null.
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Description_Display, this, msg ?? string.Empty);
        }

        /// <summary>
        /// Clears the description.
        /// </summary>
        protected virtual void ClearDescription()
        {
            SetDescription(string.Empty);
        }

        /// <summary>
        /// Updates the description.
        /// </summary>
        protected virtual void UpdateDescription()
        {
            ClearDescription();
        }

        /// <summary>
        /// Log command event
        /// </summary>
        /// <param name="type">Subject type</param>
        /// <param name="cmd">Subject</param>
        public static void LogCommandEvent(string type, CommandBase cmd)
        {
            LogVerbose("{0} {1}".FormatMe(type, cmd));
        }

        /// <summary>
        /// Log command event
        /// </summary>
        /// <param name="msg">Verbose message</param>
        public static void LogVerbose(string msg)
        {
            Log.WriteVerbose("Command: " + msg);
        }

        /// <summary>
        /// Log command event
        /// </summary>
        /// <param name="msg">Verbose message</param>
        public static void LogSuperVerbose(string msg)
        {
            Log.WriteSuperVerbose("Command: " + msg);
        }

        protected void SetWaitCursor(bool value)
        {
            // The cursor is touched only for commands that declare they need it; otherwise calls
            // have no effect.
            if (RequiresWaitCursor)
            {
                Cursor.Current = value ? Cursors.WaitCursor : Cursors.Default;
            }
        }

        protected void DisableTreeViewUpdate()
        {
            // Begin and end are both gated by the same flag, so a command in a pack with updates
            // off sends neither; the flag should not change between the two calls or they will be
            // unbalanced.
            if (HandleTreeviewUpdate)
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.TreeView_BeginUpdate, this, System.EventArgs.Empty);
        }

        protected void EnableTreeViewUpdate()
        {
            if (HandleTreeviewUpdate)
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.TreeView_EndUpdate, this, System.EventArgs.Empty);
        }
    }
}
