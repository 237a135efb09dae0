/*
 * Turns imported rows into designer commands and runs them as one undoable unit. Rows arrive
 * either as string arrays, which ConvertRow turns into items, or as ready-made items. Execute asks
 * the subclass's GenerateCommands for each item and places optional delete-all or
 * delete-not-in-list commands around them. It then hands the list to a DependantMultiCmdHandler
 * and executes it. One ProgressHelper carries progress for every stage, its interval moved along
 * the _progPart bounds, and cancellation is checked between stages and from inside the handler.
 */
using QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import
{
    public abstract class CmdD3DImportBase<TData> : CmdD3DImportBase where TData : BaseImportItem
    {
        /// <summary>
        /// Created on the first PrepareCommands and kept afterwards, so Redo, Undo and Dispose act
        /// on the last run's commands; it stays null until then.
        /// </summary>
        private DependantMultiCmdHandler _multiCmd;

        protected List<TData> _data;

        protected QUADATO.Harness.Core.Utils.ProgressHelper _progress;

        protected abstract IEnumerable<DynamicCommandItemDependant> GenerateCommands(TData data);

        protected abstract TData ConvertRow(string[] dataRow);

        protected CmdD3DImportBase(FlexDesigner designer)
            : this(designer, new TaskList())
        { }

        /// <summary>
        /// Stage bounds for the progress interval: row conversion 0 to 0.1, command generation 0.1
        /// to 0.2, handler command creation 0.2 to 0.3, execution 0.3 to 1.
        /// </summary>
        protected readonly float[] _progPart = { 0f, 0.1f, 0.2f, 0.3f, 1f };
        protected CmdD3DImportBase(FlexDesigner designer, TaskList importInfo)
            : base(designer, importInfo)
        {
            _progress = new Core.Utils.ProgressHelper(RaiseOnProgressChanged, 0, 1);
        }

        public override void SetDataToProcess(IList<string[]> sData)
        {
            // Conversion reports within 0 to 0.1; if cancellation is requested afterwards, Break
            // is called and _data keeps the converted rows.
            ChangeProgressInteval(_progPart[0], _progPart[1]);
            _data = sData.Select(line => ConvertRow(line)).ToList();
            SetPartialProgress(1);
            if (ShouldCancel())
            {
                Break();
                return;
            }
        }

        /// <summary>
        /// Takes items that are already converted, so ConvertRow, the progress stage and the
        /// cancellation check are all skipped.
        /// </summary>
        public void SetDataToProcess(IEnumerable<TData> data)
        {
            _data = data.ToList();
        }

        protected override IEnumerable<Tuple<string, string>> GetExistingItemsNames()
        {
            // Pairs each item's special id with its common id; the Select is lazy, so it reads
            // _data when enumerated.
            return _data.Select(bi => new Tuple<string, string>(bi.GetSpecialId(), bi.GetCommonId()));
        }

        private void PrepareCommands(IList<TData> data)
        {
            SetPartialProgress(0);
            int count = data.Count;
            if (_multiCmd == null)
            {
                // Events are subscribed only when the handler is created, so later calls do not
                // subscribe a second time.
                _multiCmd = new DependantMultiCmdHandler(Designer, true);
                _multiCmd.ProgressChanged += _multiCmd_ProgressChanged;
                _multiCmd.ShouldCancel += _multiCmd_ShouldCancel;
            }
            List<DynamicCommandItem> cmds = new List<DynamicCommandItem>();

            // Delete-all goes into the list ahead of every generated command, and it wins over
            // delete-not-in-list when both settings are on.
            if (_importSettings.DeleteAll)
            {
                PrepareDeleteAll();
                cmds.Add(DeleteAll(IncludeOccInDeleteAll));
            }
            else if (_importSettings.DeleteNotInLIst)
            {
                PrepareDeleteNotInList();
                // The previous state is captured before any row's commands are generated, and the
                // command built from it is appended after them.
                InitPrevState(IncludeOccInDeleteNotInList);
            }
            for (int i = 0; i < count; i++)
            {
                cmds.AddRange(GenerateCommands(data[i]));
                // Reports i/count inside the 0.1 to 0.2 interval set by Execute; for 4 rows that
                // is 0, 0.25, 0.5 and 0.75, and with zero rows the loop never divides.
                SetPartialProgress((float)i / count);
            }

            if (_importSettings.DeleteNotInLIst)
            {
                cmds.Add(DeleteNotInList(_prevState));
            }
            ChangeProgressInteval(_progPart[2], _progPart[3]);
            // Null entries returned by GenerateCommands or the delete helpers are dropped before
            // the handler builds its commands.
            _multiCmd.CreateCommandsFromRelActionItem(cmds.WhereNotNull());
            if (ShouldCancel())
            {
                Break();
                return;
            }
            ChangeProgressInteval(_progPart[3], _progPart[4]);
        }

        protected virtual void PrepareDeleteNotInList()
        {
            //nothing to do...
        }

        protected virtual void PrepareDeleteAll()
        {
            //nothing to do...
        }

        private void _multiCmd_ShouldCancel(object sender, Core.Events.EPCancelEventArg e)
        {
            e.Cancel = ShouldCancel();
        }

        private void _multiCmd_ProgressChanged(object sender, float progress)
        {
            if (_progress != null)
                _progress.SetProgress(progress);
        }

        protected void ChangeProgressInteval(float min, float max)
        {
            if (_progress != null)
                _progress.ChangeInterval(min, max);
        }

        protected void SetPartialProgress(float prog)
        {
            if (_progress != null)
                _progress.SetProgress(prog);
        }

        public override void Execute()
        {
            base.Execute();
            // With no data set, only base.Execute runs, and neither Finish nor Break is called.
            if (_data != null)
            {
                ChangeProgressInteval(_progPart[1], _progPart[2]);
                PrepareCommands(_data);
                ChangeProgressInteval(_progPart[3], _progPart[4]);
                _multiCmd.Execute();
                // OnAfterImport and Finish run only when the handler reports it has finished;
                // otherwise the command ends through Break.
                if (_multiCmd.IsFinished)
                {
                    OnAfterImport();
                    Finish();
                }
                else
                    Break();
            }
        }

        public override void Redo()
        {
            base.Redo();
            using (_studioTasks.Silent_Using(true))
            {
                if (_multiCmd != null)
                    _multiCmd.Redo();
            }
        }

        public override void Undo()
        {
            // The handler is undone before the base, the reverse of Redo, which runs the base
            // first.
            using (_studioTasks.Silent_Using(true))
            {
                if (_multiCmd != null)
                    _multiCmd.Undo();
            }
            base.Undo();
        }

        public override void Dispose()
        {
            // The handler is skipped if this command is already marked disposed, but the base
            // disposal still runs.
            if (!_disposed && _multiCmd != null)
                _multiCmd.Dispose();
            base.Dispose();
        }

        protected virtual void OnAfterImport()
        {
        }

        protected string[] GetNeededCols<T>() where T : TData, new()
        {
            // Builds a throwaway T through its parameterless constructor only to read NeededCols.
            return ((BaseImportItem)Activator.CreateInstance(typeof(T))).NeededCols;
        }
    }
}
