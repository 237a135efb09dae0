/*
 * Event-argument types that carry the command an event concerns. CommandFinishedEventArgs holds
 * that command and is the base for the start, status-change and sub-command variants, so a handler
 * can read Command whichever of them it receives; the subclasses only add data.
 * CommandBaseEventArgs derives straight from EventArgs and carries nothing.
 */
using System;
using QUADATO.Harness.Core.Commands.Interfaces;

namespace QUADATO.Harness.Core.Commands.Events
{
	public class CommandBaseEventArgs : EventArgs
    {
    }

	public class CommandFinishedEventArgs : EventArgs
    {
        private ICommand _Command = null;
        public CommandFinishedEventArgs( ICommand Command )
        {
            this._Command = Command;
        }

        /// <summary>
        /// obtain Command
        /// </summary>
        public ICommand Command
        {
            get { return this._Command; }
        }
    }

    public class SubCommandFinishEventArgs : CommandFinishedEventArgs
    {
        private readonly ICommand _previousCommand;
        private readonly ICommand _nextCommand;

        /// <summary>
        /// The finished command goes to the base; previous and next are stored as given, and either
        /// is null if the caller passes null.
        /// </summary>
        public SubCommandFinishEventArgs(ICommand command, ICommand previousCommand, ICommand nextCommand) : base(command)
        {
            _previousCommand = previousCommand;
            _nextCommand = nextCommand;
        }

        public ICommand NextCommand
        {
            get { return _nextCommand; }
        }

        public ICommand PreviousCommand
        {
            get { return _previousCommand; }
        }
    }

    public class CommandStartEventArgs : CommandFinishedEventArgs
    {
        public CommandStartEventArgs(ICommand Command)
            : base(Command) { }
    }

    public class CommandStatusChanges : CommandFinishedEventArgs
    {
        private readonly CommandStatus _status;

        public CommandStatus Status
        {
            get { return _status; }
        }

        /// <summary>
        /// Status is the value passed at construction; the readonly field does not follow later
        /// changes of the command.
        /// </summary>
        public CommandStatusChanges( ICommand Command, CommandStatus Status )
            : base(Command)
        {
            _status = Status;
        }
    }
}
