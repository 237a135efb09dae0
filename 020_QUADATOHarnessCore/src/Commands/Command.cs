using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.SessionMessaging;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Utils;
using System;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Core.Commands
{
    /// <summary>
    /// Command base class. Implements basic functionality.
    /// </summary>
    public abstract class Command : CommandBase, IUndoable
    {
        /// <summary>The localized-string table the commands read their texts from.</summary>
        protected static QUADATO.Harness.Common.LrsSystem.LRS LRS => Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance;

        /// <summary>
        /// Dont touch this
        ///   thats kind of the conditinal for undoing
        ///   and we dont want to mess with it
        /// </summary>
        protected bool _unDone;

        /// <summary>
        /// short name of an undo. Is is shown throw everywhere gui type applications
        /// </summary>
        public abstract string UndoName { get; set; }

        /// <summary>
        /// clie this command to history list
        /// </summary>
        public bool AddToHistoryList { get; set; } = true;

        /// <summary>
        /// Description of an undo
        /// </summary>
        public abstract string UndoDescription { get; set; }

        /// <summary>
        /// Initializes the command in ready state
        /// </summary>
        protected Command()
        {
            // Redundant with the field initializer in CommandBase but keeps a new command ready
            // even if that default changes.
            _cmdStatus = CommandStatus.READY;
        }

        /// <summary>
        /// Gets the propagated history.
        /// </summary>
        public override HistoryList PropagatedHistory
        {
            // Commands of this kind carry no history of their own to propagate.
            get { return null; }
        }

        /// <summary>
        /// Executes a command
        /// Prepares various states
        /// Call manually in a command override
        /// </summary>
        public override void Execute()
        {
            // The base call raises BeforeExecute and sets WORKING before the undo flag is reset.
            base.Execute();
            // we want to be able to undo this command later
            _unDone = false;
        }

        /// <summary>
        /// Breaks the current command execution
        /// </summary>
        public override void Break()
        {
            // Marked as undone before the base break raises AfterExecute, so handlers already see
            // a broken command as not undoable.
            _unDone = true;
            base.Break();
        }

        /// <summary>
        /// Undo command. Empty implementation.
        /// </summary>
        public virtual void Undo()
        {
            // Subclasses should call this after reverting their changes; it only logs and sets the
            // flag.
            LogCommandEvent("Undo", this);
            _unDone = true;
        }

        /// <summary>
        /// Redo command
        /// </summary>
        public virtual void Redo()
        {
            // Clears the flag so the command can be undone again after a redo.
            LogCommandEvent("Redo", this);
            // we want to be able to undo this command later
            _unDone = false;
        }

        /// <summary>
        /// During command running this property will return the actual command session
        /// Null, if command is not running in CommandSession mode
        /// </summary>
        protected CmdSession ActiveSession
        {
            get;
            set;
        }

        /// <summary>
        /// Not all post conditions could be checked while the command is still initializing
        /// Some have to wait until the command is executed and completed.
        /// This function queries the CommandSessionManager for an active running session. If it gets one, the ActiveSession property of CommandSession will be set accordingly.
        /// </summary>
        protected void GetActiveSession()
        {
            Log.WriteVerbose("GetActiveSession this={0}", Utils.Utils.ToString(this));
            // Null when no session is active; TranslateID then returns ids unchanged.
            ActiveSession = CmdSessionManager.Instance.ActiveSession;
        }

        /// <summary>
        /// Translates the ID.
        /// </summary>
        /// <param name="from">From.</param>
        /// <returns></returns>
        protected string TranslateID(string from)
        {
            // Outside a session ids are passed through untranslated.
            if (ActiveSession == null)
            {
                return from;
            }

            string to = ActiveSession.TranslateID(from);
            Log.WriteVerbose("CommandSession - TranslateID: {0} -> {1}", from, to);
            return to;
        }

        /// <summary>
        /// Invokes the action asynchronously on the thread of the first open form.
        /// </summary>
        protected void CallAsync(Action act)
        {
            // Uses the first open form only to reach the UI thread; with no form open the action
            // is silently dropped.
            var form = Application.OpenForms.OfType<Control>().FirstOrDefault();
            if (form == null) return;
            // The delegate is kept in a field, so only the latest scheduled action stays
            // referenced.
            __d = act;
            form.BeginInvoke(__d);
        }      
        private Delegate __d;
    }
}
