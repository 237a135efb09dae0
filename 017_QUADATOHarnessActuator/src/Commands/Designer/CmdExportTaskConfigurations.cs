/*
 * Writes a dictionary of named string lists to a text file and remembers the file's folder as the
 * last task-exchange path.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using System.IO;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Command exports task configurations to a file.
    /// </summary>
    public class CmdExportTaskConfigurations : BaseProjectCmd
    {
        private readonly string _exportFilePath;
        private readonly StringListDict _configurations;

        public CmdExportTaskConfigurations(string exportFilePath, StringListDict configs)
        {
            _exportFilePath = exportFilePath;
            _configurations = configs;
        }

        public override void Execute()
        {
            base.Execute();

            StudioSettings.Instance.Task_exchange_last_path = FlexIOBase.GetParentPath(_exportFilePath);

            // The StreamWriter path constructor creates the file or overwrites an existing one.
            using (StreamWriter sw = new StreamWriter(_exportFilePath))
            {
                foreach (var kvp in _configurations)
                {
                    // Each block is a header made of the bracketed key, a tab and the entry count,
                    // followed by one entry per line; key A with entries x and y gives "[A]\t2",
                    // "x", "y".
                    sw.WriteLine($"[{kvp.Key}]\t{kvp.Value.Count}");
                    foreach (var str in kvp.Value)
                    {
                        sw.WriteLine(str);
                    }
                }
            }
        }

        public override object Clone() => new CmdExportTaskConfigurations(_exportFilePath, _configurations);
    }
}
