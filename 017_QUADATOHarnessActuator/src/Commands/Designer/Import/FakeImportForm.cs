/*
 * Runs an import without a dialog: Set stores the callbacks, AddDataRow collects rows as string
 * arrays, and ShowWizard replays them. The replay clears everything if delete-all is set and
 * passes the settings flags to the setup callback. It then feeds each row to the row callback,
 * counting successes and failures and reporting progress. Cancellation is checked after every row;
 * an uncanceled run then calls the after-import callback and reads the deleted count.
 */
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Events;
using QUADATO.Harness.Core.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Graphics.GraphicsControls;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import
{
    public class FakeImportForm : QUADATO.Harness.ProjectCore.IImportForm
    {
        private ProcessRowDelegate _procRow;
        private SetUpImportDelegate _setUp;
        private List<string[]> _data;
        private VoidDelegate _clearAll;
        private VoidDelegate _afterImport;
        public QUADATO.Harness.Common.Events.ProgressHandler ProgHandler;
        public ShouldCancelDelegate ShouldCancel;
        protected bool _canceled;
        private Func<int> _getDeletedCnt;

        public Core.Settings.ImportEntSettings ImportSettings
        {
            get;
            set;
        }

        public FakeImportForm()
        {
            _data = new List<string[]>();
        }

        public virtual void AddDataRow(ImportItems.BaseImportItem rowdata)
        {
            // Tab characters are removed from every field before the row is stored.
            _data.Add(rowdata.ToStringArray().Select(s => s.Replace("\t", string.Empty)).ToArray());
        }

        public int Success { get; protected set; }

        public int Failed { get; protected set; }

        public int DeletedCount { get; protected set; }


        public Core.Commands.CommandStatus ShowWizard()
        {
            return ShowWizardWithPreparedData();
        }

        public Core.Commands.CommandStatus ShowWizardWithPreparedData()
        {
            // ImportSettings and the setup callback are used without null checks, so both must be
            // set before this runs.
            if (ImportSettings.DeleteAll && _clearAll != null)
                _clearAll();
            _setUp(ImportSettings.DeleteNotInLIst, ImportSettings.UpdateChanged, ImportSettings.CheckHighestVersion, ImportSettings.RapidProto, ImportSettings.CaseSensitive);
            ProcessData(_data);
            if (!_canceled)
            {
                if (_afterImport != null)
                    _afterImport();
                DeletedCount = _getDeletedCnt != null ? _getDeletedCnt() : 0;
            }
            // A canceled run returns the unsuccessful status and skips the after-import callback
            // and the deleted count.
            return _canceled ? CommandStatus.FINISHED_UNSUCCESSFUL : CommandStatus.FINISHED_SUCCESSFUL;
        }

        protected virtual void ProcessData(List<string[]> data)
        {
            ProcessData(data, _procRow);
        }

        protected void ProcessData(List<string[]> data, ProcessRowDelegate action)
        {
            int total = data.Count;
            int cnt = 0;
            foreach (var line in data)
            {
                if (action(line.ToList()))
                    ++Success;
                else
                    ++Failed;
                ++cnt;
                // Progress is rows done over total; with 4 rows it reports 0.25, 0.5, 0.75 and 1.
                SetProgress(((float)cnt) / total);
                // The check comes after the row is processed and counted, so the row that triggers
                // cancellation still adds to Success or Failed.
                if (ShouldCancel != null && ShouldCancel())
                {
                    _canceled = true;
                    return;
                }
            }
        }

        protected virtual void SetProgress(float prog)
        {
            if (ProgHandler != null)
                ProgHandler(this, prog);
        }

        public void Set(ImportMapping mapp, ProcessRowDelegate ImportAction, VoidDelegate clearallAction, SetUpImportDelegate setupAction, VoidDelegate AfterImportAction, Func<int> getDeletedCnt, TaskList tasks, bool showOPtions, IGraphicsControl ctrl)
        {
            // Only the row, clear-all, setup, after-import and deleted-count callbacks are stored;
            // the other arguments are not kept.
            _procRow = ImportAction;
            _clearAll = clearallAction;
            _setUp = setupAction;
            _afterImport = AfterImportAction;
            _getDeletedCnt = getDeletedCnt;
        }
    }
}
