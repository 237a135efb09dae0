/*
 * Runs a full wire cutting export in three stages. The reporter fills a report with wire entries,
 * each entry is turned into a processed item through the configured property mapping, and the
 * machine-specific transformer writes the items out. Progress from all stages is rescaled into one
 * 0 to 1 range and forwarded through ProgressChanged. A final TaskInfo reports the outcome through
 * WireInfo.
 */
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore.Reports.Reporters;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    public class WCRProcessor {
        #region EVENTS

        public event TaskInfoReporter WireInfo;
        public delegate void TaskInfoReporter(object sender, EventArgs<TaskInfo> e);

        private void RaiseWireInfo(TaskInfo ti) {
            WireInfo?.Invoke(this, new EventArgs<TaskInfo>(ti));
        }

        public event CancelableProgressHandler ProgressChanged;

        private void RaiseProgressChanged(float progress, out bool isCanceled, float min, float max) {
            var args = new CancelableProgressEventArgs(progress);
            DelegateProgress(this, args, min, max);
            isCanceled = args.Cancel;
        }

        private void DelegateProgress(object sender, CancelableProgressEventArgs eventArgs, float min, float max) {
            // Maps a stage's progress into its slice: the reporter reporting 0.5 in the 0 to 0.4
            // slice becomes 0 + 0.5 * 0.4 = 0.2. The cancel flag is overwritten on every event, so
            // it holds the latest handler's answer.
            eventArgs.Object = min + eventArgs.Object * (max - min);
            ProgressChanged?.Invoke(sender, eventArgs);
            _canceled = eventArgs.Cancel;
        }

        #endregion EVENTS

        private readonly WCRConfig _config;
        private bool _canceled;
        
        public WCRProcessor(WCRConfig configuration) {
            _config = configuration;
        }

        public void Export() {
            FlexReport repo = new FlexReport();

            WireCuttingListReporter reporter = new WireCuttingListReporter(_config);
            // The handlers are attached before CreateReport so that its progress and wire messages
            // reach this processor's listeners.
            reporter.ProgressChanged += delegate(object s, CancelableProgressEventArgs e) {
                DelegateProgress(s, e, 0, 0.4f);
            };
            reporter.WireInforReported += delegate(object s, EventArgs<TaskInfo> e) {
                RaiseWireInfo(e.Object);
            };
            reporter.CreateReport(repo);
            var dataList = repo.GetAllReportEntries();
            var processedItems = dataList.Select(e => ProcessedItem.FromReportEntry(e, _config.PropertyMapping));
            var i = 1;
            // i starts at 1, so with 4 entries the last item reports 4/4 = 1, which maps to 0.6.
            // ToList builds all items here, before the transformer starts.
            var items = processedItems.AfterEach(pi => RaiseProgressChanged((float)i++/dataList.Count, out _canceled, 0.4f, 0.6f)).ToList();

            var transformer = WCRFactory.GetTransformer(_config.MachineType, _config);
            RedPillMod.Assert(transformer != null, "john.smith", "Count not load Transformer for {0}".FormatMe(_config.MachineType.ToString()));
            transformer.ProgressChanged += delegate(object s, CancelableProgressEventArgs e) {
                DelegateProgress(s, e, 0.6f, 1);
            };
            var success = transformer.Transform(items, _config);
            // Cancellation takes precedence: a canceled run reports only the cancel message. A
            // failed Transform that was not canceled replaces the exported-count message with a
            // file-writing error.
            TaskInfo endCondition = !_canceled ? new TaskInfo(TASK_TYPE.INFO, Singleton<LRS>.Instance["Exchange", "exportedWires", "Exported {0} wires"].FormatMe(transformer.ExportedCount)) : new TaskInfo(TASK_TYPE.CRITICAL, Singleton<LRS>.Instance["Exchange", "exportCanceled", "Export canceled"]);
            if(!success && !_canceled) {
                endCondition = new TaskInfo(TASK_TYPE.CRITICAL, Singleton<LRS>.Instance["Exchange", "wcrErrWritingFile", "Error when writing file! Close target file."]);
            }
            RaiseWireInfo(endCondition);
        }
    }
}
