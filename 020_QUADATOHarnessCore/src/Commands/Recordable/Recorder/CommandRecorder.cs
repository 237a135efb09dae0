/*
 * Writes executed recordable commands, and the user inputs they acquire, to a record file while
 * recording is active. Handlers on the invoker's start and finish events open and close a command
 * element through CommandRecorderStreamWriter, and input events append inputs inside the open
 * element. Nested commands produce nested elements, and _inCommand tracks the depth so
 * StopRecording can close whatever is still open before the writer ends the document.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Events;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder
{
    public class CommandRecorder : CommandRecorderBase
    {
        private CommandRecorderStreamWriter _writer;
        /// <summary>
        /// Counts the open command elements, nested ones included, so StopRecording can close them
        /// and keep the XML balanced.
        /// </summary>
        private int _inCommand;

        /// <summary>
        /// Recording is active exactly while a writer exists; StartRecording creates it, and
        /// StopRecording disposes and clears it.
        /// </summary>
        public bool Recording => _writer != null;


        public CommandRecorder(CommandInvoker invoker, IUserInputProvider inputProvider) : base(invoker, inputProvider)
        {
            // Subscribed once for the recorder's lifetime; each handler checks Recording, so
            // events outside a recording are ignored.
            invoker.CommandStart += invoker_CommandStart;
            _invoker.CommandFinished += _invoker_CommandFinished;
            inputProvider.InputAcquired += inputProvider_InputAcquired;
        }

        ~CommandRecorder()
        {
            if (_invoker != null)
            {
                _invoker.CommandStart -= invoker_CommandStart;
                _invoker.CommandFinished -= _invoker_CommandFinished;
            }
        }

        public const string RECORD_EXT = "hcr";
        private const string RECORD_NAME = "Harness Command Record";

        /// <summary>
        /// Yields a file-dialog filter of the form Harness Command Record (*.hcr) | *.hcr.
        /// </summary>
        public static string RecordFileFilter => "{0} (*.{1}) | *.{1}".FormatMe(RECORD_NAME, RECORD_EXT);


        private void invoker_CommandStart(object sender, CommandStartEventArgs e)
        {
            if (!Recording || !IsCmdRecordable(e.Command)) return;

            StartCommandRecord(e.Command);
        }

        private void _invoker_CommandFinished(object sender, CommandFinishedEventArgs e)
        {
            if (!Recording || !IsCmdRecordable(e.Command)) return;

            EndCommandRecord(e.Command);
        }

        private void inputProvider_InputAcquired(ICommand requestor, Serializer.Input userInput)
        {
            if (!Recording || !IsCmdRecordable(requestor) || userInput == null) return;

            RecordInput(userInput);
        }

        private bool IsCmdRecordable(ICommand command) => command is IRecordableCommand;

        private void RecordInput(Serializer.Input input) => _writer.WriteInput(input);

        private void StartCommandRecord(ICommand cmd)
        {
            // Uses the reverse lookup of the shared key-to-type map; a class without a registered
            // key is written with type unknown.
            if(!_commands.TryGetBySecond(cmd.GetType(), out string cmdstr))
            {
                cmdstr = "unknown";
            }

            _writer.WriteBeginCommand(cmdstr);
            _inCommand++;
        }

        private void EndCommandRecord(ICommand cmd)
        {
            // A finish with no open element, such as a command that started before recording
            // began, is ignored, so WriteEndCommand cannot close the root element.
            if (_inCommand == 0) return;

            _writer.WriteEndCommand();
            _inCommand--;
        }

        public void StartRecording(string filepath)
        {
            // Restarting finalizes the previous file first.
            if (Recording)
                StopRecording();

            _writer = new CommandRecorderStreamWriter(filepath);
            // Init writes the root element with the assembly version, so it must run before any
            // command is written.
            _writer.Init(Utils.Utils.GetAssemblyVersionString());
        }

        public void StopRecording()
        {
            if (!Recording) return;

            // Closes the commands still running at stop time, so that Dispose then closes only the
            // root element.
            while(_inCommand > 0)
            {
                _writer.WriteEndCommand();
                _inCommand--;
            }

            _writer.Dispose();
            _writer = null;
        }
    }
}
