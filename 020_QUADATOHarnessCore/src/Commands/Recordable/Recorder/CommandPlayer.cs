/*
 * Replays a recorded command file. The XML is deserialized into a HarnessCommandRecord, and each
 * CommandRecord in turn is turned back into a command instance, given its recorded inputs through
 * the input provider, and executed by the invoker. Playback is driven by events: PlayNext starts
 * one command, and the invoker's CommandFinished handler clears it and calls PlayNext again when
 * PlayBatch is set. _replayPosition is the shared cursor into the record, and it advances before
 * each command runs. When the final command finishes, the log indent is restored, the record is
 * unloaded and the end callback given to StartReplay(string) is invoked.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using System.Xml.Serialization;
using System.IO;
using System.Globalization;
using QUADATO.Harness.Common.Extensions;
using Type = System.Type;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder
{
    public class CommandPlayer : CommandRecorderBase
    {
        private HarnessCommandRecord _hrec;
        private int _replayPosition;
        private Action<IRecordableCommand> _cmdInit;
        /// <summary>
        /// Set only by StartReplay(string); it is invoked with no arguments after the final command
        /// finishes.
        /// </summary>
        private Delegate PlayingEndedDelegate;
        

        /// <summary>
        /// The command that is currently replaying; finish events for any other command are ignored
        /// while it is set.
        /// </summary>
        private IRecordableCommand ActiveCommand { get; set; }

        public bool CanPlay => _hrec != null && _replayPosition < _hrec.Commands.Count; 

        public bool PlayBatch { get; set; }

        public CommandPlayer(CommandInvoker invoker, IUserInputProvider inputProvider, Action<IRecordableCommand> cmdInit) : base(invoker, inputProvider)
        {
            _cmdInit = cmdInit;
            // Batch mode is on by default, so one PlayNext call runs the whole record.
            PlayBatch = true;
        }

        public void StartReplay(string filepath, Delegate PlayerEndedDelegate)
        {
            PlayingEndedDelegate = PlayerEndedDelegate;
            using (var stream = File.OpenRead(filepath))
                StartReplay(stream);
        }
        /// <summary>
        /// Unlike the path overload, this leaves PlayingEndedDelegate as it was.
        /// </summary>
        public void StartReplay(Stream replayStream)
        {
            LoadReplay(replayStream);
            PlayNext();
        }
        
        private void ReplayCommand(CommandRecord cmd)
        {
            ActiveCommand = CreateCommand(cmd.Type);
            RedPillMod.Assert(ActiveCommand != null, "dev.reviewer", "Failed to create Recordable command {0}".FormatMe(cmd.Type));

            LogMessage("Replaying command {0} with {1} inputs", cmd.Type, cmd.Inputs.Count);

            // Returns before any handler is subscribed, so nothing calls PlayNext for the records
            // that follow.
            if (ActiveCommand == null) return;

            _cmdInit?.Invoke(ActiveCommand);
            
            // Inputs are registered under the command's RequestToken before execution, so the
            // command can consume them when it asks for input.
            _input.LoadInputs(ActiveCommand.RequestToken, cmd.Inputs);
            // Subscribed before ExecuteCommand, so a command that finishes during that call is
            // still seen.
            _invoker.CommandFinished += invoker_commandFinished;

            // PlayNext has already advanced the cursor, so equality means this is the final
            // record; with 3 commands, the third runs when the position is 3.
            if (_replayPosition == _hrec.Commands.Count)
            {
                _invoker.CommandFinished += invoker_lastCommandFinished;
            }

            _invoker.ExecuteCommand(ActiveCommand);
        }

        private void invoker_commandFinished(object sender, CommandFinishedEventArgs e)
        {
            var rece = e.Command as IRecordableCommand;
            if (ActiveCommand != rece) return; //unrelated event for different command

            // Both handlers are removed here, and ReplayCommand adds them again for the next
            // command.
            _invoker.CommandFinished -= invoker_commandFinished;
            _invoker.CommandFinished -= invoker_lastCommandFinished;

            if (rece != null)
            {
                _input.ClearInputs(rece.RequestToken);
                LogMessage("Command {0} replayed", rece.GetType().Name);
            }

            ActiveCommand = null;

            // Without batch mode, the caller must call PlayNext to advance.
            if (PlayBatch)
                PlayNext();
        }

        private void invoker_lastCommandFinished(object sender, CommandFinishedEventArgs e)
        {
            // ActiveCommand is cleared by invoker_commandFinished only when the replayed command
            // itself finished; otherwise this event is for a different command.
            if (ActiveCommand != null) return;
            LogMessage("Replayed {0} commands", _hrec.Commands.Count);
            LogDecreaseIndent();
            UnloadReplay();
            PlayingEndedDelegate?.DynamicInvoke();
        }

        private static HarnessCommandRecord LoadHarnessRec(Stream replayStream)
        { 
            try
            {
                var serializer = new XmlSerializer(typeof(HarnessCommandRecord));
                return (HarnessCommandRecord) serializer.Deserialize(replayStream);
            }
            catch (Exception e)
            {
                // A malformed file yields a null record, which makes CanPlay false.
                RedPillMod.FailByPET(e.Message);
                return null;
            }
        }
        
        private IRecordableCommand CreateCommand(string cmdKey)
        {
            // Maps the recorded type key back to the registered class; an unknown key, or a type
            // that is not IRecordableCommand, gives null. Activator.CreateInstance needs a public
            // parameterless constructor.
            if (!_commands.TryGetByFirst(cmdKey, out Type t)) return null;
            return Activator.CreateInstance(t) as IRecordableCommand;
        }

        public void LoadReplay(string filepath)
        {
            using (var stream = File.OpenRead(filepath))
                LoadReplay(stream);
        }

        public void LoadReplay(Stream replayStream)
        {
            _hrec = LoadHarnessRec(replayStream);
            // Resetting the cursor makes the next PlayNext log the record header again.
            _replayPosition = 0;
        }
        
        public void PlayNext()
        {
            // The header is logged and the indent raised only before the first command;
            // invoker_lastCommandFinished lowers the indent again.
            if (_replayPosition == 0 && _hrec != null)
            {
                LogMessage("Replaying Harness Command Record");
                LogIncreaseIndent();
                LogMessage("recorded on {0} (v{1}) by {2}", 
                            _hrec.Created.ToString(DateTimeFormatInfo.CurrentInfo), 
                            _hrec.Version, 
                            _hrec.User);
            }

            if (CanPlay)
            {
                // Post-increment: the record at the current position is replayed and the cursor
                // moves past it.
                ReplayCommand(_hrec.Commands[_replayPosition++]);
            }
        }
        
        public void UnloadReplay()
        {
            // After this, CanPlay stays false until LoadReplay runs again.
            _hrec = null;
            _replayPosition = 0;
        }

        private void LogMessage(string msg, params object[] args) 
            => Log.Write(msg, args);
        
        private void LogIncreaseIndent() 
            => Log.IncreaseIndentationLevel();

        private void LogDecreaseIndent()
            => Log.DecreaseIndentationLevel();

    }
}
