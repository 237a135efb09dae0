using System;
using System.Collections.Generic;
using System.IO;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Events;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.MathLib.Styling;
using System.Xml.Serialization;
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

        /// <summary>Runs test with the path of a new record file in the temp folder, deleted afterwards.</summary>
        private static void WithRecordFile(Action<string> test)
        {
            string file = Path.Combine(Path.GetTempPath(), "QHCoreRecord_" + Guid.NewGuid().ToString("N") + "." + CommandRecorder.RECORD_EXT);
            try
            {
                test(file);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Records into file the commands run on a fresh invoker; beforeRecording, when given, runs on it after the
        /// recorder is made and before the recording starts.
        /// </summary>
        private static void Record(string file, Action<CommandInvoker> commands, Action<CommandInvoker> beforeRecording = null)
        {
            // Commands take their input provider from the invoker (ParentInvoker).
            var invoker = new CommandInvoker();
            var recorder = new CommandRecorder(invoker, invoker.InputProvider);
            beforeRecording?.Invoke(invoker);
            recorder.StartRecording(file);
            commands(invoker);
            recorder.StopRecording();
        }

        /// <summary>A player on a fresh invoker.</summary>
        private static CommandPlayer NewPlayer()
        {
            var replayInvoker = new CommandInvoker();
            return new CommandPlayer(replayInvoker, replayInvoker.InputProvider, null);
        }

        /// <summary>Loads the record in file into a player on a fresh invoker and plays it.</summary>
        private static CommandPlayer Replay(string file)
        {
            var player = NewPlayer();
            player.LoadReplay(file);
            player.PlayNext();
            return player;
        }

        [Fact]
        public void RecordedCommandsAreReplayed()
        {
            WithRecordFile(file =>
            {
                Record(file, invoker =>
                {
                    NameCommand.NextName = "W1";
                    invoker.ExecuteCommand(new NameCommand());
                    NameCommand.NextName = "W2";
                    invoker.ExecuteCommand(new NameCommand());
                });
                Assert.Contains("test.name", File.ReadAllText(file));

                // Replay feeds the recorded answers, not the defaults of the moment.
                NameCommand.Received.Clear();
                NameCommand.NextName = "other";
                var player = Replay(file);

                Assert.Equal(new[] { "W1", "W2" }, NameCommand.Received);
                Assert.False(player.CanPlay);
            });
        }

        /// <summary>Publishes a name of its own as its output for the next command of a batch.</summary>
        private class PublishingNameCommand : NameCommand
        {
            protected override IEnumerable<CommandDataOutput> CreateDataOutputs()
            {
                yield return new CommandDataOutput("created").WithData(new NameInput("W3"));
            }

            protected override BaseRecordableCommand CreateClone() => new PublishingNameCommand();
        }

        /// <summary>A batch of a publishing and a name command on invoker, the publisher's output "created" coupled to the name.</summary>
        private static CommandBatchMulticommand CoupledBatch(CommandInvoker invoker)
        {
            var publisher = new PublishingNameCommand();
            var consumer = new NameCommand();
            var coupling = new CommandBatchDataCoupling();
            coupling.Add(publisher, "created", consumer, "name");
            return new CommandBatchMulticommand(invoker.InputProvider, coupling, publisher, consumer);
        }

        /// <summary>A batch (one undo step) hands the first command's output to the next under the input name the coupling gives.</summary>
        [Fact]
        public void BatchPassesOutputToTheNextCommandThroughItsCoupling()
        {
            var invoker = new CommandInvoker();
            NameCommand.Received.Clear();
            NameCommand.NextName = "default";

            invoker.ExecuteCommand(CoupledBatch(invoker));

            Assert.Equal(new[] { "default", "W3" }, NameCommand.Received);
            Assert.True(invoker.CanUndo);
        }

        /// <summary>Repeating a batch runs its clone, which hands the output on through the same coupling.</summary>
        [Fact]
        public void RepeatedBatchPassesOutputThroughItsCoupling()
        {
            var invoker = new CommandInvoker();
            NameCommand.NextName = "default";
            var batch = CoupledBatch(invoker);
            batch.CancelProgressOnBreak = false;
            invoker.ExecuteCommand(batch);
            NameCommand.Received.Clear();

            invoker.ExecuteCommand((ICommand)batch.Clone());

            Assert.Equal(new[] { "default", "W3" }, NameCommand.Received);
        }

        /// <summary>An operator that the test confirms in the user's place.</summary>
        private class TypedName : IUserInputOperator
        {
            public static TypedName Last;
            public TypedName() { Last = this; }
            public event UserInput ValueConfirmed;
            public void Confirm(Input input) => ValueConfirmed?.Invoke(this, input);
            public void Attach() { }
            public void Detach() { }
            public void Dispose() { }
        }

        /// <summary>Asks the user for a name; it has no default.</summary>
        private class AskedNameRequest : DataRequest<NameData>
        {
            public AskedNameRequest(IRecordableCommand requestor, InputHandler callback)
                : base(requestor, "name", callback)
            {
            }

            public override IEnumerable<IUserInputOperator> CreateOperators()
            {
                yield return new TypedName();
            }
        }

        [CommandRecord("test.askedName")]
        public class AskedNameCommand : NameCommand
        {
            protected override IEnumerable<DataRequest> CreateDataRequests()
            {
                yield return new AskedNameRequest(this, name =>
                {
                    Received.Add((string)name);
                    Finish();
                });
            }

            protected override BaseRecordableCommand CreateClone() => new AskedNameCommand();
        }

        /// <summary>Takes a name, then runs a name command of its own before it finishes.</summary>
        [CommandRecord("test.nestingName")]
        public class NestingNameCommand : NameCommand
        {
            public static bool Finishing;

            protected override IEnumerable<DataRequest> CreateDataRequests()
            {
                yield return new NameRequest(this, NextName, name =>
                {
                    Received.Add((string)name);
                    ParentInvoker.ExecuteCommand(new NameCommand());
                    Finishing = true;
                    Finish();
                });
            }

            protected override BaseRecordableCommand CreateClone() => new NestingNameCommand();
        }

        /// <summary>
        /// Recording starts while a command waits for input; the record holds the commands started after it, nested
        /// ones inside theirs, and replays them all.
        /// </summary>
        [Fact]
        public void RecordingStartedDuringACommandReplaysTheCommandsAfterIt()
        {
            WithRecordFile(file =>
            {
                Record(file, invoker =>
                {
                    TypedName.Last.Confirm(new NameInput("W1"));
                    NameCommand.NextName = "W2";
                    invoker.ExecuteCommand(new NestingNameCommand());
                    NameCommand.NextName = "W4";
                    invoker.ExecuteCommand(new NameCommand());
                }, beforeRecording: invoker => invoker.ExecuteCommand(new AskedNameCommand()));

                NameCommand.Received.Clear();
                NameCommand.NextName = "other";
                Replay(file);

                // The nested command is run again by the one that holds it, with the default of the moment.
                Assert.Equal(new[] { "W2", "other", "W4" }, NameCommand.Received);
            });
        }

        /// <summary>The replay ends once, when its last command has finished, not when a command nested in it does.</summary>
        [Fact]
        public void ReplayEndsWhenItsLastCommandFinishes()
        {
            WithRecordFile(file =>
            {
                Record(file, invoker =>
                {
                    NameCommand.NextName = "W1";
                    invoker.ExecuteCommand(new NestingNameCommand());
                });

                var ends = new List<bool>();
                NestingNameCommand.Finishing = false;
                var player = NewPlayer();
                player.StartReplay(file, new Action(() => ends.Add(NestingNameCommand.Finishing)));

                Assert.Equal(new[] { true }, ends);
                Assert.False(player.CanPlay);
            });
        }

        /// <summary>Aborting a command that has no abort request of its own ends its request instead of failing.</summary>
        [Fact]
        public void AbortWithoutAbortRequestEndsTheRequest()
        {
            var invoker = new CommandInvoker();
            NameCommand.Received.Clear();
            invoker.ExecuteCommand(new AskedNameCommand());

            TypedName.Last.Confirm(new AbortInput());

            Assert.Empty(NameCommand.Received);
        }

        /// <summary>A rapid type's colours are written to the record and read back when it is replayed.</summary>
        [Fact]
        public void RecordedRapidTypeKeepsItsColours()
        {
            var connector = new RPConnectorDefinition { Color = new FlexColor(System.Drawing.Color.Red), ColorPin = new FlexColor(System.Drawing.Color.Yellow) };
            var stream = new MemoryStream();
            var writer = new CommandRecorderStreamWriter(stream);
            writer.Init("1");
            writer.WriteBeginCommand("test.rapid");
            writer.WriteInput(connector.ToInput());
            writer.WriteEndCommand();
            writer.Dispose();

            var record = (HarnessCommandRecord)new XmlSerializer(typeof(HarnessCommandRecord)).Deserialize(new MemoryStream(stream.ToArray()));
            var replayed = RPConnectorDefinition.FromInput((RPConnectorInput)Assert.Single(Assert.Single(record.Commands).Inputs));

            Assert.Equal(System.Drawing.Color.Red.ToArgb(), ((System.Drawing.Color)replayed.Color).ToArgb());
            Assert.Equal(System.Drawing.Color.Yellow.ToArgb(), ((System.Drawing.Color)replayed.ColorPin).ToArgb());
        }

        /// <summary>A recorded distance converts back to its float value.</summary>
        [Fact]
        public void RecordedDistanceConvertsBackToItsValue()
        {
            Assert.Equal(0.5f, new DistanceInput(0.5f).ToDistance());
        }
    }
}
