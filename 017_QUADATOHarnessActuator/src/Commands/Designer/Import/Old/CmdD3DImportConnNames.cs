/*
 * Imports connector names from a table of ID and library (plus an optional variant). Each accepted
 * row is queued as an AddConnSpliceTask in the output task list; no connector is created here.
 * Execute sets up the import form with ImpNames as the per-row callback. It then either shows the
 * interactive wizard or feeds in a prepared DataTable, and afterwards propagates the queued tasks.
 * Undo and Redo withdraw and re-propagate those tasks around the base handling.
 */
using System.Collections.Generic;
using System.Data;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Actuator.Tasks;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Library.Events;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.Old
{
    public class CmdD3DImportConnNames : CmdD3DImportBaseObsolete
    {
        System.Data.DataTable _data = null;
        public CmdD3DImportConnNames(FlexDesigner workspace, IImportForm impf,
            TaskList outtasks, TaskList importInfo)
            : this(null, workspace, impf, outtasks, importInfo)
        {
        }
        /// <summary>
        /// Column headers come from the LRS resource singleton. Their order makes values[0] the
        /// name and values[1] the library inside ImpNames.
        /// </summary>
        private string[] neededcols = new string[]
                    {
                        Singleton<LRS>.Instance["Controls", "ID", "ID"], Singleton<LRS>.Instance["Controls", "LIB", "LIB"]
                    };
        CmdD3DImportConnNames(DataTable data, FlexDesigner workspace, IImportForm impf, TaskList outtasks, TaskList importInfo)
            : base(workspace, impf, importInfo)
        {
            _data = data;
        }

        public override void Execute()
        {
            base.Execute();
            var mapping = new ImportMapping();
            mapping.SetColumns(neededcols);

            ImportForm.Set(mapping, new ProcessRowDelegate(ImpNames), null, SetUpImportDelegate, null, 
                () => _delCnt, _tasks, false, _organizer.CurrentView);
            // Without prepared data the user picks and maps the source in the wizard.
            if (_data == null)
                ImportForm.ShowWizard();
            else
            {
                mapping.Data = _data;
                // Prepared data is given no column map here, unlike the connectors import, which
                // passes its own map.
                mapping.SetMapping(null);
                ImportForm.ShowWizardWithPreparedData();
            }            
            // The wizard's return value is not read, so the command finishes as successful after
            // propagating whatever tasks the rows queued.
            PropagateTasks(true);
            Finish(CommandStatus.FINISHED_SUCCESSFUL);
        }

        public override void Undo()
        {
            UnpropagateTasks(true);
            base.Undo();
        }

        public override void Redo()
        {
            PropagateTasks(true);
            base.Redo();
        }

        /// <summary>
        /// Rows with an empty name or a name that already exists are skipped. A third value,
        /// when present, is read as the variant.
        /// </summary>
        bool ImpNames(List<string> values)
        {
            if (string.IsNullOrEmpty(values[0]))
                return false;
            if (_organizer.GetOccurrenceByName(values[0], typeof(OccConnector), _caseSensitiveNames) != null)
                return false;
            // The name doubles as the item ID. A row with only two values gets an empty variant.
            _outputTasks.Add(new AddConnSpliceTask(_organizer, new ItemID(values[0], values[1], values.Count > 2 ? values[2] : string.Empty), _useRapidProto, _caseSensitiveNames));
            return true;
        }
    }
}
