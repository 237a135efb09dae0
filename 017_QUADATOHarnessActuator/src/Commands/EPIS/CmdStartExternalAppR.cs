/*
 * Starts an external program with an argument string in which %ProjectName% and %ProjectFile% are
 * replaced by the current project's name and path. With no program path, the command just
 * finishes.
 */
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Actuator.Commands.EPIS.HelperCommands;
using QUADATO.Harness.ProjectCore;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
    [CommandRecord("episStartExternalApp")]
    public class CmdStartExternalAppR : BaseEpisRecordableCommand
    {
        /// <summary>
        /// Process overwrites this with the substituted text, so a clone made afterwards keeps the
        /// substituted arguments.
        /// </summary>
        string _filePath;
        string _arguments;

        public CmdStartExternalAppR(string filePath, string arguments)
            : base(false)
        {
            _arguments = arguments;
            _filePath = filePath;
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return new DataRequests.EmptyRequest(this, Process);
        }

        private void Process()
        {
            // An empty program path does nothing and finishes the command.
            if (_filePath.IsNullOrEmpty())
            {
                Finish();
                return;
            }
            
            // Placeholders are only replaced when arguments are given; without a current project
            // both values become empty strings.
            if (_arguments.IsNotNullOrEmpty())
            {
                var projectName = FlexProject.CurrentProject?.Name ?? string.Empty;
                var projectPath = FlexProject.CurrentProject?.Path ?? string.Empty;

                _arguments = ReplaceArgumentsVariable("%ProjectName%", projectName);
                _arguments = ReplaceArgumentsVariable("%ProjectFile%", projectPath);
            }

            // The command finishes right after the run request; the program's result is not
            // checked here.
            new CmdExec(CmdExec.ExecTypeEnum.Run, _filePath, _arguments).Execute();
            Finish();
        }

        /// <summary>
        /// Quotes values that contain a space and replaces every occurrence; for a project named My
        /// Proj, %ProjectName% becomes "My Proj" with the quotes.
        /// </summary>
        private string ReplaceArgumentsVariable(string variableName, string value)
        {
            if (value.Contains(" "))
            {
                value = "\"" + value + "\"";
            }
            return _arguments.Replace(variableName, value);
        }

        protected override BaseRecordableCommand CreateClone()
        {
            return new CmdStartExternalAppR(_filePath, _arguments);
        }
    }
}
