/*
 * Reads a file in the export format back into a fresh dictionary exposed as
 * ImportedConfigurations, and remembers the file's folder as the last task-exchange path.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using System;
using System.IO;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Imports task configurations from a file
    /// </summary>
    public class CmdImportTaskConfigurations : BaseProjectCmd
    {
        private readonly string _importFilePath;
        /// <summary>
        /// Null until Execute runs; each Execute replaces it.
        /// </summary>
        private StringListDict _importedConfigurations;
        public StringListDict ImportedConfigurations => _importedConfigurations;

        public CmdImportTaskConfigurations(string importFilePath)
        {
            _importFilePath = importFilePath;
        }

        public override void Execute()
        {
            base.Execute();

            StudioSettings.Instance.Task_exchange_last_path = FlexIOBase.GetParentPath(_importFilePath);

            _importedConfigurations = new StringListDict();

            var lines = File.ReadAllLines(_importFilePath);
            string line;
            string[] pair;
            StringList configConfigs = null;

            for (int i = 0; i < lines.Length; i++)
            {
                line = lines[i].Trim();
                // Any trimmed line holding '[', ']' and a tab starts a new list; "[A]\t2" yields
                // key "A", and the count after the tab is not used.
                if (line.Contains('[') && line.Contains(']') && line.Contains('\t'))
                {
                    pair = line.Split('\t');
                    configConfigs = new StringList();
                    _importedConfigurations.Add(pair[0].Trim('[', ']'), configConfigs);
                }
                else
                {
                    // Lines before the first header are dropped; every other line, blank ones
                    // included, is added trimmed to the current list.
                    configConfigs?.Add(line);
                }
            }
        }

        public override object Clone() => new CmdImportTaskConfigurations(_importFilePath);
    }
}
