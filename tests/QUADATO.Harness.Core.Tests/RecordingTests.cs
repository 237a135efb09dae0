using System;
using System.Collections.Generic;
using System.IO;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using Xunit;

namespace QUADATO.Harness.Core.Tests
{
    /// <summary>Recordable commands run through the invoker are written to a record and replayed from it.</summary>
    public class RecordingTests
    {
        /// <summary>Asks for a name; the default answer is whatever NextName holds.</summary>
        private class NameRequest : DataRequest<NameData>
        {
            public NameRequest(IRecordableCommand requestor, string defaultName, InputHandler callback)
                : base(requestor, "name", callback)
            {
                DefaultValue = new NameData(defaultName);
            }

            public override IEnumerable<IUserInputOperator> CreateOperators()
            {
                yield break;
            }
        }

        [CommandRecord("test.name")]
        public class NameCommand : BaseRecordableCommand
        {
            public static string NextName;
            public static readonly List<string> Received = new List<string>();

            public NameCommand()
            {
                _abortable = false;
            }

            protected override IEnumerable<DataRequest> CreateDataRequests()
            {
                yield return new NameRequest(this, NextName, name =>
                {
                    Received.Add((string)name);
                    Finish();
                });
            }

            protected override DataRequest<AbortData> CreateAbortRequest() => null;
            protected override BaseRecordableCommand CreateClone() => new NameCommand();
            protected override BaseRecordableCommand FillClone(BaseRecordableCommand brc) => brc;
        }

        [Fact]
        public void RecordedCommandsAreReplayed()
        {
            string file = Path.Combine(Path.GetTempPath(), "QHCoreRecord_" + Guid.NewGuid().ToString("N") + "." + CommandRecorder.RECORD_EXT);
            try
            {
                // Commands take their input provider from the invoker (ParentInvoker).
                var invoker = new CommandInvoker();
                var recorder = new CommandRecorder(invoker, invoker.InputProvider);
                recorder.StartRecording(file);
                NameCommand.NextName = "W1";
                invoker.ExecuteCommand(new NameCommand());
                NameCommand.NextName = "W2";
                invoker.ExecuteCommand(new NameCommand());
                recorder.StopRecording();
                Assert.Contains("test.name", File.ReadAllText(file));

                // Replay feeds the recorded answers, not the defaults of the moment.
                NameCommand.Received.Clear();
                NameCommand.NextName = "other";
                var replayInvoker = new CommandInvoker();
                var player = new CommandPlayer(replayInvoker, replayInvoker.InputProvider, null);
                player.LoadReplay(file);
                player.PlayNext();

                Assert.Equal(new[] { "W1", "W2" }, NameCommand.Received);
                Assert.False(player.CanPlay);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>Publishes a name of its own as its output for the next command of a batch.</summary>
        private class PublishingNameCommand : NameCommand
        {
            protected override IEnumerable<CommandDataOutput> CreateDataOutputs()
            {
                yield return new CommandDataOutput("created").WithData(new NameInput("W3"));
            }
        }

        /// <summary>A batch (one undo step) hands the first command's output to the next under the input name the coupling gives.</summary>
        [Fact]
        public void BatchPassesOutputToTheNextCommandThroughItsCoupling()
        {
            var invoker = new CommandInvoker();
            var publisher = new PublishingNameCommand();
            var consumer = new NameCommand();
            var coupling = new CommandBatchDataCoupling();
            coupling.Add(publisher, "created", consumer, "name");
            NameCommand.Received.Clear();
            NameCommand.NextName = "default";

            invoker.ExecuteCommand(new CommandBatchMulticommand(invoker.InputProvider, coupling, publisher, consumer));

            Assert.Equal(new[] { "default", "W3" }, NameCommand.Received);
            Assert.True(invoker.CanUndo);
        }
    }
}
