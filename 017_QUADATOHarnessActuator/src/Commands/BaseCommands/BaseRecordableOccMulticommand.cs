/*
 * Composite recordable command that runs a batch of subcommands through a CommandBatchHandler and
 * records each subcommand that finishes. Undo replays the recorded subcommands in reverse before
 * undoing itself, Redo replays them in their finishing order, and Dispose disposes them. When the
 * batch ends, the composite finishes if any subcommand finished and breaks otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.BaseCommands
{
    public abstract class BaseRecordableOccMulticommand : BaseRecordableOccCommand
    {
        /// <summary>
        /// Subcommands in the order they finished; every constructor creates the list via Init, and
        /// Dispose empties it without setting it to null.
        /// </summary>
        protected List<Command> _finishedCmds;

        /// <summary>
        /// Makes it possible to suppress the rendering of individual subcommands, which are executed by this composite command
        /// </summary>
        protected bool _suppressSlaveCmdRender = true;

        /// <summary>
        /// Handles the execution of subcommands
        /// </summary>
        CommandBatchHandler _cmdBatchHandler;

        /// <summary>
        /// Raised for each finished subcommand of the batch, after it has been added to
        /// FinishedCmds.
        /// </summary>
        public event SubCommandFinishedEventHandler SubcommandFinished;

        protected BaseRecordableOccMulticommand()
        {
            Init();
        }

        protected BaseRecordableOccMulticommand(FlexBaseOrganizer org) : base(org)
        {
            Init();
        }

        protected BaseRecordableOccMulticommand(IGraphicsControl ctrl) : base(ctrl)
        {
            Init();
        }

        void Init()
        {
            _finishedCmds = new List<Command>();
        }

        public List<Command> FinishedCmds => _finishedCmds;

        public override void Undo()
        {
            // Reverse order, so the last subcommand to finish is undone first; the composite's own
            // undo, which renders the view, runs after.
            ForeachSubcommand(c => c.Undo(), true); // NOSONAR
            base.Undo();
        }

        public override void Redo()
        {
            ForeachSubcommand(c => c.Redo()); // NOSONAR
            base.Redo();
        }

        public override void Break()
        {
            // The handler exists only after RunCommandBatch, so a composite that never ran a batch
            // just breaks itself.
            _cmdBatchHandler?.Break();
            base.Break();
        }

        public override void Finish()
        {
            // Subcommands stop rendering before the base Finish, which renders this command's view
            // once.
            AllowRenderToSubcommands(false);
            base.Finish();
        }

        public override void Dispose()
        {
            // Each recorded subcommand is disposed before the list is cleared.
            ForeachSubcommand(c => c.Dispose());
            _finishedCmds.Clear();

            base.Dispose();
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            // An empty sequence: the composite asks for no input of its own.
            yield break;
        }

        protected override BaseRecordableCommand CreateClone()
        {
            return null;
        }

        /// <summary>
        /// Used for the execution of multiple subcommands with input from recordings
        /// This is done between BeginCmd and FinishCmd of this multicommand
        /// </summary>
        public void RunCommandBatch(IEnumerable<Tuple<Command, IEnumerable<Input>>> commands)
        {
            // Only one batch per command: a second call reports a failure and returns without
            // running anything.
            if (_cmdBatchHandler.IsNotNull())
            {
                RedPillMod.FailByPET("Running batch twice in one command is not supported ({0})".FormatMe(this.GetTypeName()));
                return;
            }
            // The handler uses this command's input provider and render suppression flag; both
            // events are subscribed before Execute, so finishes raised during execution are
            // caught.
            _cmdBatchHandler = new CommandBatchHandler(InputProvider);
            _cmdBatchHandler.SuppressRender = _suppressSlaveCmdRender;
            _cmdBatchHandler.AddCommands(commands);
            _cmdBatchHandler.SubCommandFinished += CommandBatch_SubCommandFinished;
            _cmdBatchHandler.BatchFinished += OnBatchFinished;

            // Invoke command execution pass.
            _cmdBatchHandler.Execute();
        }

        /// <summary>
        /// Safely raises the SubcommandFinished event
        /// </summary>
        protected virtual void OnSubCommandFinished(object sender, SubCommandFinishEventArgs eventArgs)
        {
            SubcommandFinished?.Invoke(sender, eventArgs);
        }

        void CommandBatch_SubCommandFinished(object sender, SubCommandFinishEventArgs eventArgs)
        {
            // Null arguments are dropped; a finished item that is not a Command is not recorded,
            // but its event is still forwarded.
            if (eventArgs == null)
                return;
            if (eventArgs.Command is Command cmd)
                _finishedCmds.Add(cmd);
            OnSubCommandFinished(sender, eventArgs);
        }

        protected void ForeachSubcommand(Action<Command> act, bool reverse = false) =>
            (!reverse ? _finishedCmds : Enumerable.Reverse(_finishedCmds)).ForEach(act);

        public void AllowRenderToSubcommands(bool value)
        {
            // Only subcommands that implement IRenderSuppressible are affected.
            _finishedCmds.OfType<IRenderSuppressible>().ForEach(cmd => cmd.AllowRender = value);
        }

        /// <summary>
        /// Safely raises the BatchFinished event.
        /// Throws Break event if no batch commands are executed, Finish otherwise.
        /// </summary>
        protected virtual void OnBatchFinished(object sender, EventArgs ea)
        {
            // Example: if the batch ends with no subcommand having finished, the list is empty and
            // the composite breaks; one finished subcommand is enough to finish it.
            if (_finishedCmds.IsNullOrEmpty())
                Break();
            else
                Finish();
        }
    }
}
