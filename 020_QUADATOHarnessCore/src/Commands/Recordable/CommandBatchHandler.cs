/*
 * Runs a list of commands one after another as a single batch, handing each recordable command the
 * inputs stored with it and, where enabled, the output data of the command before it. Each command
 * goes into two places: `_cmdData` keeps its stored inputs and `_cmdSequence` runs it.
 * `InitializeCommand` runs as each command is set up and `OnSubcommandFinished` as each one ends.
 * A canceled sub-command turns into `Break`, which can undo the finished commands. Completion and
 * cancellation are reported through `BatchFinished` and `BatchCanceled`, and an optional data
 * coupling can adjust inputs as they are passed along.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence.Serialization;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;

namespace QUADATO.Harness.Core.Commands.Recordable
{
    public class CommandBatchHandler : IDisposable
    {
        /// <summary>
        /// Raised from `InitializeCommand` before the command's stored inputs are prepended, so
        /// handlers see the command before any input reaches it.
        /// </summary>
        public event CommandFinishedEventHandler SubCommandStarting;
        /// <summary>
        /// Raised after the finished command's outputs were passed on; the sender is the finished
        /// command, not this handler.
        /// </summary>
        public event SubCommandFinishedEventHandler SubCommandFinished;
        public event EventHandler BatchFinished;
        public event EventHandler BatchCanceled;

        /// <summary>
        /// Render suppression and cancel-on-break are both on by default; a null `cmds` array adds
        /// nothing.
        /// </summary>
        public CommandBatchHandler(IUserInputProvider inputprovider, params Command[] cmds)
        {
            SuppressRender = true;
            this._inputProvider = inputprovider;
            this._cmdData = new CommandBatch<CommandBase>(4);
            this._cmdSequence = new CommandSequenceExecutor<CommandBase>(new Action<CommandBase>(this.InitializeCommand), new Action<CommandBase>(this.OnSubcommandFinished));
            // Each command is added through `AddCommand` so that `_cmdData` and `_cmdSequence`
            // hold the same commands in the same order, which `OnSubcommandFinished` relies on
            // when it finds neighbours by index.
            cmds.EmptyIfNull<Command>().ForEach(delegate (Command c)
            {
                this.AddCommand(c, null);
            });
            this.CancelProgressOnBreak = true;
        }

        public bool SuppressRender { get; set; }

        public IEnumerable<CommandBase> Commands => this._cmdSequence.Commands;

        public bool CancelProgressOnBreak { get; set; }

        public bool IsRunning => this._cmdSequence.IsRunning;

        public bool IsFinished => this._cmdSequence.IsFinished;

        /// <summary>
        /// The setter also updates every command already added, and `AddCommand` copies the current
        /// value onto later commands, so all commands in the batch agree.
        /// </summary>
        public bool RequireWaitCursor
        {
            get { return _requireWaitCursor; }
            set
            {
                _requireWaitCursor = value;
                foreach (var c in Commands)
                {
                    c.RequiresWaitCursor = value;
                }
            }
        }

        /// <summary>
        /// A null `inputs` is stored as an empty sequence, so every added command has an entry in
        /// `_cmdData`.
        /// </summary>
        public void AddCommand(CommandBase command, IEnumerable<Input> inputs = null)
        {
            command.RequiresWaitCursor = RequireWaitCursor;
            this._cmdData.AddCommand(command, inputs ?? Enumerable.Empty<Input>());
            this._cmdSequence.AddCommand(command);
        }

        public void AddCommands(IEnumerable<Tuple<Command, IEnumerable<Input>>> commands)
        {
            commands.EmptyIfNull<Tuple<Command, IEnumerable<Input>>>().ForEach(delegate (Tuple<Command, IEnumerable<Input>> t)
            {
                this.AddCommand(t.Item1, t.Item2);
            });
        }

        /// <summary>
        /// A second call while the sequence is still running is ignored; otherwise it subscribes to
        /// the sequence's `Finished` event so that `BatchFinished` is raised at the end.
        /// </summary>
        public void Execute()
        {
            if (this._cmdSequence.IsRunning)
            {
                return;
            }
            this._cmdSequence.Finished += new EventHandler(this.CmdSequence_Finished);
            this._cmdSequence.StartExecution();
        }

        /// <summary>
        /// Breaks the running command unless it is already canceled, which is the case when
        /// `OnSubcommandFinished` calls here for a canceled command, so it is not broken twice.
        /// </summary>
        public void Break()
        {
            if (this._cmdSequence == null)
            {
                return;
            }
            if (this._cmdSequence.CurrentCommand != null && !this._cmdSequence.CurrentCommand.IsCanceled)
            {
                this._cmdSequence.CurrentCommand.Break();
            }
            // With `CancelProgressOnBreak` the finished commands are undone and the batch counts
            // as canceled; without it, the work done so far is kept and the batch counts as
            // finished.
            if (this.CancelProgressOnBreak)
            {
                this.Undo();
                EventExtensions.Fire(this.BatchCanceled, this, null);
                return;
            }
            EventExtensions.Fire(this.BatchFinished, this, null);
        }

        /// <summary>
        /// Redoes the finished undoable commands in the order they were added.
        /// </summary>
        public void Redo()
        {
            this._cmdSequence.Commands.Where<CommandBase>((CommandBase cmd) => cmd.IsFinished).OfType<IUndoable>().ForEach(delegate (IUndoable cmd)
            {
                cmd.Redo();
            });
        }

        /// <summary>
        /// Undoes in reverse order of addition: if A, B and C finished, C is undone first, then B,
        /// then A.
        /// </summary>
        public void Undo()
        {
            this._cmdSequence.Commands.Where<CommandBase>((CommandBase cmd) => cmd.IsFinished).OfType<IUndoable>().Reverse<IUndoable>().ForEach(delegate (IUndoable cmd)
            {
                cmd.Undo();
            });
        }

        /// <summary>
        /// Only the stored input data is disposed here; the commands themselves are not.
        /// </summary>
        public void Dispose()
        {
            if (this._cmdData != null)
            {
                this._cmdData.Dispose();
            }
        }

        public void Suspend()
        {
            if (this._cmdSequence.CurrentCommand != null)
            {
                this._cmdSequence.CurrentCommand.Suspend();
            }
        }

        public void Awake()
        {
            if (this._cmdSequence.CurrentCommand != null)
            {
                this._cmdSequence.CurrentCommand.Awake();
            }
        }

        /// <summary>
        /// Builds an independent copy: each command is cloned, its stored inputs are copied through
        /// a binary memory clone, and the settings are carried over. `clones` maps each original
        /// command to its clone so the coupling can be retargeted.
        /// </summary>
        public CommandBatchHandler DeepClone()
        {
            CommandBatchHandler cmdHandler = new CommandBatchHandler(this._inputProvider, Array.Empty<Command>());
            cmdHandler.SuppressRender = this.SuppressRender;
            cmdHandler.CancelProgressOnBreak = this.CancelProgressOnBreak;
            cmdHandler.RequireWaitCursor = this.RequireWaitCursor;
            var clones = new Dictionary<object, object>();
            this._cmdSequence.Commands.ForEach(delegate (CommandBase c)
            {
                var clone = (Command)c.Clone();
                clones[c] = clone;
                // The copied inputs are looked up by the original command and then stored under
                // the clone.
                cmdHandler.AddCommand(clone, from i in this._cmdData[c].EmptyIfNull<Input>() select Utils.Utils.MemoryClone<Input>(i, SerializeFormat.Binary));
            });
            // The coupling's rules name the original commands, so the copy gets them for the clones.
            cmdHandler.WithDataCoupling(this._coupling?.ForCommands(clones));
            return cmdHandler;
        }

        /// <summary>
        /// The first coupling is kept as is; each later one is merged into it with `MergeTo`. Null
        /// leaves the handler unchanged. The method returns the handler so calls can be chained, as
        /// in the multicommand constructor.
        /// </summary>
        public CommandBatchHandler WithDataCoupling(CommandBatchDataCoupling coupling)
        {
            if (coupling == null)
            {
                return this;
            }
            if (this._coupling == null)
            {
                this._coupling = coupling;
            }
            else
            {
                coupling.MergeTo(this._coupling);
            }
            return this;
        }

        /// <summary>
        /// Passed to the sequence executor in the constructor, together with
        /// `OnSubcommandFinished`. Render suppression is applied first, then `SubCommandStarting`
        /// is raised, then a recordable command gets the input provider and its stored inputs.
        /// </summary>
        private void InitializeCommand(CommandBase cmd)
        {
            if (this.SuppressRender)
            {
                IRenderSuppressible renderSuppressible = cmd as IRenderSuppressible;
                if (renderSuppressible != null)
                {
                    renderSuppressible.AllowRender = false;
                }
            }
            SubCommandStarting?.Invoke(this, new CommandFinishedEventArgs(cmd));
            IRecordableCommand recordableCmd = cmd as IRecordableCommand;
            if (recordableCmd != null && _inputProvider != null)
            {
                recordableCmd.SetInputProvider(_inputProvider);
                PrepareDataForCommand(cmd as BaseRecordableCommand);
            }
        }

        /// <summary>
        /// Does nothing for commands that are not `BaseRecordableCommand` or that have no stored
        /// inputs.
        /// </summary>
        private void PrepareDataForCommand(BaseRecordableCommand cmd)
        {
            IEnumerable<Input> inputs;
            if (cmd == null || this._cmdData == null || !this._cmdData.TryGetValue(cmd, out inputs))
            {
                return;
            }
            // The inputs are turned into an array once, so the instances whose `RecordInput` is
            // cleared are the same ones handed to the provider; stored inputs are therefore not
            // recorded again when they are replayed.
            IEnumerable<Input> inputsEnumerable = inputs as Input[] ?? inputs.ToArray<Input>();
            inputsEnumerable.ForEach(delegate (Input i)
            {
                i.RecordInput = false;
            });
            this._inputProvider.PrependInputs(cmd.RequestToken, inputsEnumerable);
        }

        /// <summary>
        /// A canceled sub-command ends the whole batch through `Break`; otherwise the command's
        /// neighbours are found and its ready outputs may be passed to the next command.
        /// </summary>
        protected void OnSubcommandFinished(CommandBase sender)
        {
            if (sender.IsCanceled)
            {
                Break();
                return;
            }

            // Neighbours come from the order in which commands were added: for [A, B, C] with B
            // finished, the index is 1, so A is the previous command and C the following one. Both
            // stay null at the ends of the list.
            var commands = this._cmdData.Commands.ToArray();
            var actualCommandIndex = commands.IndexOf(sender);
            ICommand previousCommand = null;
            if (actualCommandIndex >= 1)
            {
                previousCommand = commands[actualCommandIndex - 1];
            }

            ICommand followingCommand = null;
            if (actualCommandIndex < commands.Length - 1)
            {
                followingCommand = commands[actualCommandIndex + 1];
            }

            ICommandDataPublisher producer = sender as ICommandDataPublisher;
            IRecordableCommand consumer = followingCommand as IRecordableCommand;
            // Outputs are passed on only when the following command is recordable and the finished
            // one publishes data, has data ready to collect and allows passing it to the next
            // recordable command.
            if (consumer != null && producer != null && producer.DataReadyToCollect && producer.PassOutputDataToNextRecordableCommand)
            {
                // Only outputs flagged `DataReady` are passed on, as their `Data`.
                IEnumerable<Input> outputData = producer.OutputData.Where((CommandDataOutput cd) => cd.DataReady).Select((CommandDataOutput cd) => cd.Data);
                if (this._coupling != null)
                {
                    // The coupling may adjust each output for the consumer before it is handed
                    // over; the adjustment runs as the sequence is enumerated by the `ToArray`
                    // call below.
                    outputData = outputData.BeforeEach(delegate (Input o)
                    {
                        this._coupling.TryAdjustInputForConsumer(producer, o, consumer);
                    });
                }
                // The outputs are prepended for the consumer's request token, so they are read
                // before inputs that were queued earlier.
                this._inputProvider.PrependInputs(consumer.RequestToken, outputData.ToArray<Input>());
            }

            SubCommandFinished?.Invoke(sender, new SubCommandFinishEventArgs(sender, previousCommand, followingCommand));
        }

        private void CmdSequence_Finished(object sender, EventArgs e)
        {
            EventExtensions.Fire(this.BatchFinished, this, null);
        }

        private readonly IUserInputProvider _inputProvider;

        /// <summary>
        /// Maps each command to the inputs stored for it; it is also the list whose order
        /// `OnSubcommandFinished` uses.
        /// </summary>
        private readonly CommandBatch<CommandBase> _cmdData;

        private readonly CommandSequenceExecutor<CommandBase> _cmdSequence;

        private CommandBatchDataCoupling _coupling;

        private bool _requireWaitCursor;
    }
}
