/*
 * Provides a minimal command base that holds a FlexBaseOrganizer and tracks its own status.
 * Suspend and Awake only set the status, while Finish sets the given end status and raises the
 * after-execute event. The undo name and description start empty, and the command asks that
 * control focus not be taken when it finishes.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;

namespace QUADATO.Harness.Actuator.Commands.BaseCommands
{
    public abstract class BasePointCmdOcc : Command, ICommandPreventCtrlFocus
    {

        protected FlexBaseOrganizer _organizer;

        // Using a string.Empty as setting a value instead of null avoids 
        // System.NotImplementedExceptions on command recording.
        protected string _UndoName = "";
        protected string _UndoDescription = "";

        /// <summary>
        /// The organizer is only stored here, and Dispose clears the reference.
        /// </summary>
        public BasePointCmdOcc(FlexBaseOrganizer organizer)
        {
            _organizer = organizer;
        }

        public override string UndoName
        {
            get
            {
                return _UndoName;
            }
            set
            {
                _UndoName = value;
            }
        }

        public override string UndoDescription
        {
            get
            {
                return _UndoDescription;
            }
            set
            {
                _UndoDescription = value;
            }
        }

        public override void Suspend()
        {
            _cmdStatus = Core.Commands.CommandStatus.SUSPENDED;
        }

        public override void Awake()
        {
            _cmdStatus = Core.Commands.CommandStatus.WORKING;
        }


        public override void Finish()
        {
            Finish(Core.Commands.CommandStatus.FINISHED_SUCCESSFUL);
        }

        /// <summary>
        /// An override that skips this base call leaves the status unchanged and raises no
        /// after-execute event.
        /// </summary>
        protected virtual void Finish(CommandStatus FinishType)
        {
            _cmdStatus = FinishType;
            OnAfterExecute(new CommandBaseEventArgs());
        }

        public override void Dispose()
        {
            _organizer = null;
            base.Dispose();
        }
        public bool PreventCtrlFocusOnFinish
        {
            get { return true; }
        }
    }
}
