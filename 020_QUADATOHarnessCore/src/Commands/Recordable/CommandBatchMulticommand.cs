/*
 * Wraps a `CommandBatchHandler` so that a whole batch can run as one command. Execute, break,
 * undo, redo, suspend, awake, clone and dispose are passed on to the handler. When the handler
 * reports the batch finished or canceled, the multicommand removes its event handlers, finishes or
 * breaks through the base command, and asks `_invoker` to wake the suspended commands. `Finish`
 * from outside is refused, so the base finish only happens through `BaseFinish` when the batch
 * ends.
 */
using QUADATO.Harness.Common;
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;

namespace QUADATO.Harness.Core.Commands.Recordable
{
    public class CommandBatchMulticommand : Command
    {
        public CommandBatchMulticommand(IUserInputProvider inputProvider, params Command[] cmds) : this(inputProvider, null, cmds)
        {
        }

        /// <summary>
        /// The coupling is attached to the new handler before the multicommand subscribes to its
        /// events; a null coupling leaves the handler without one.
        /// </summary>
        public CommandBatchMulticommand(IUserInputProvider inputProvider, CommandBatchDataCoupling coupling,
            params Command[] cmds)
            : this(new CommandBatchHandler(inputProvider, cmds).WithDataCoupling(coupling))
        {
        }

        /// <summary>
        /// When true, `Execute` asks `_invoker` to kill all running and suspended commands before
        /// the batch starts.
        /// </summary>
        public bool ShouldKillAllRunningAndSuspendedCommands { get; set; } = true;

        /// <summary>
        /// Each instance subscribes to the handler it is given, so a clone listens only to its own
        /// copied handler.
        /// </summary>
        private CommandBatchMulticommand(CommandBatchHandler cmdHandler)
        {
            this._cmdHandler = cmdHandler;
            this.AttachCmdHandlerEvents(this._cmdHandler);
        }

        public bool SupressRender
        {
            get
            {
                return this._cmdHandler.SuppressRender;
            }
            set
            {
                this._cmdHandler.SuppressRender = value;
            }
        }

        public bool CancelProgressOnBreak
        {
            get
            {
                return this._cmdHandler.CancelProgressOnBreak;
            }
            set
            {
                if (this._cmdHandler != null)
                {
                    this._cmdHandler.CancelProgressOnBreak = value;
                }
            }
        }

        public IEnumerable<CommandBase> Commands => this._cmdHandler.Commands;

        public void AddCommand(CommandBase command, IEnumerable<Input> inputs = null)
        {
            this._cmdHandler.AddCommand(command, inputs);
        }

        public void AddCommands(IEnumerable<Tuple<Command, IEnumerable<Input>>> commands)
        {
            this._cmdHandler.AddCommands(commands);
        }

        /// <summary>
        /// The base command is started first, then other commands are cleared through `_invoker`
        /// when enabled, and only then does the batch begin running.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            if (this._invoker != null && this.ShouldKillAllRunningAndSuspendedCommands)
            {
                this._invoker.KillAllRunningAndSuspendedCommands(this);
            }
            this._cmdHandler.Execute();
        }

        /// <summary>
        /// Does not break the base command directly: the handler raises `BatchCanceled` or
        /// `BatchFinished`, and the matching handler below breaks or finishes the base command.
        /// </summary>
        public override void Break()
        {
            this._cmdHandler.Break();
        }

        protected void BaseBreak()
        {
            base.Break();
        }

        /// <summary>
        /// Calls `RedPillMod.FailByPET` instead of finishing; the base command is finished only by
        /// `CmdHandler_BatchFinished`.
        /// </summary>
        public override void Finish()
        {
            RedPillMod.FailByPET("CommandBatchMulticommand can't be Finished from outside!");
        }

        protected void BaseFinish()
        {
            base.Finish();
        }

        public override string UndoName
        {
            get
            {
                return this._undoName;
            }
            set
            {
                this._undoName = value;
            }
        }

        public override string UndoDescription
        {
            get
            {
                return this._undoDescription;
            }
            set
            {
                this._undoDescription = value;
            }
        }

        /// <summary>
        /// The value is also passed to the handler, which copies it onto every sub-command.
        /// </summary>
        public override bool RequiresWaitCursor
        {
            get { return base.RequiresWaitCursor; }
            set
            {
                base.RequiresWaitCursor = value;
                _cmdHandler.RequireWaitCursor = value;
            }
        }

        /// <summary>
        /// The sub-commands are undone in reverse order before the base undo runs.
        /// </summary>
        public override void Undo()
        {
            this._cmdHandler.Undo();
            base.Undo();
        }

        public override void Redo()
        {
            this._cmdHandler.Redo();
            base.Redo();
        }

        public override void Suspend()
        {
            this._cmdHandler.Suspend();
        }

        public override void Awake()
        {
            this._cmdHandler.Awake();
        }

        /// <summary>
        /// The copy wraps a deep clone of the handler, with cloned commands, copied inputs and a
        /// retargeted coupling; undo name and description are not copied and start empty.
        /// </summary>
        public override object Clone()
        {
            return new CommandBatchMulticommand(this._cmdHandler.DeepClone());
        }

        public override void Dispose()
        {
            this._cmdHandler.Dispose();
            base.Dispose();
        }

        private void AttachCmdHandlerEvents(CommandBatchHandler cmdHandler)
        {
            cmdHandler.BatchFinished += this.CmdHandler_BatchFinished;
            cmdHandler.BatchCanceled += this.CmdHandler_BatchCanceled;
            cmdHandler.SubCommandStarting += this.CmdHandler_SubCommandStarting;
            cmdHandler.SubCommandFinished += this.CmdHandler_SubCommandFinished;
        }

        private void DetachCmdHandlerEvents(CommandBatchHandler cmdHandler)
        {
            cmdHandler.BatchFinished -= this.CmdHandler_BatchFinished;
            cmdHandler.BatchCanceled -= this.CmdHandler_BatchCanceled;
            cmdHandler.SubCommandStarting -= this.CmdHandler_SubCommandStarting;
            cmdHandler.SubCommandFinished -= this.CmdHandler_SubCommandFinished;
        }

        /// <summary>
        /// Handlers are removed first, so no later batch event reaches this instance once it has
        /// been broken.
        /// </summary>
        private void CmdHandler_BatchCanceled(object sender, EventArgs eventArgs)
        {
            this.DetachCmdHandlerEvents(this._cmdHandler);
            base.Break();
            if (this._invoker != null)
            {
                this._invoker.AwakeSuspendCommands(this);
            }
        }

        /// <summary>
        /// Handlers are removed before finishing, so a later `BatchFinished` raised by the handler,
        /// for example from a `Break` without cancel, cannot finish the base command a second time.
        /// </summary>
        private void CmdHandler_BatchFinished(object sender, EventArgs eventArgs)
        {
            this.DetachCmdHandlerEvents(this._cmdHandler);
            this.BaseFinish();
            if (this._invoker != null)
            {
                this._invoker.AwakeSuspendCommands(this);
            }
        }

        /// <summary>
        /// Empty hook that derived classes can override to react when each sub-command starts.
        /// </summary>
        protected virtual void CmdHandler_SubCommandStarting(object sender, CommandFinishedEventArgs e)
        {
        }

        /// <summary>
        /// Empty hook for derived classes, called after a sub-command's outputs have been passed
        /// on.
        /// </summary>
        protected virtual void CmdHandler_SubCommandFinished(object sender, SubCommandFinishEventArgs e)
        {
        }

        private readonly CommandBatchHandler _cmdHandler;

        private string _undoName = string.Empty;

        private string _undoDescription = string.Empty;
    }
}
