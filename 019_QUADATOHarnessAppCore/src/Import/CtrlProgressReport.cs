/*
 * Runs a wire-cutting report export on the calling thread and shows its progress bar and result
 * messages. StartExport checks the licence first: on failure it adds one error entry and creates
 * no processor. Otherwise it subscribes to the WCRProcessor's events and calls Export. Progress
 * events move the bar and hand back the IsCanceled flag. Wire-info events append entries to the
 * shared TaskList. An exception from Export becomes a single error entry. IsCanceled is only read
 * inside progress events, so setting it takes effect at the next progress report.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using QUADATO.Harness.Common.LrsSystem;
using LRS = QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.MathLib;

using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Settings;

using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.Wizards;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport;


namespace QUADATO.Harness.AppCore.Import
{
    /// <summary>
    /// Control for showing progress of export
    /// </summary>
    public partial class CtrlProgressReport : UserControl, IOrderableControl, ICancelablePage
    {
        #region Fields
        /// <summary>TaskList</summary>
        protected TaskList _tasks;
        #endregion Fields

        #region Properties

        public int Order { get; set; }
        #endregion Properties

        public CtrlProgressReport()
        {
            InitializeComponent();
            _tasks = new TaskList();
            // Gives tivResult the same TaskList that StartExport and AddWireInfo later add entries
            // to.
            tivResult.SetUp(_tasks);
        }

        /// <summary>
        /// Starts the export
        /// </summary>
        /// <param name="config">WCRConfig config</param>
        public void StartExport(WCRConfig config)
        {
            if (!ExportWireProcessingDataForm.CheckLicense(config.MachineType, true))
                _tasks.Add(new TaskInfo(TASK_TYPE.ERROR, LRS.Instance["Core", "licence_toomanyusers", "No license"], false));
            else
            {
                WCRProcessor processor = new WCRProcessor(config);
                processor.ProgressChanged += 
                    new CancelableProgressHandler(SetProgressChanged);
                processor.WireInfo += new 
                    WCRProcessor.TaskInfoReporter(AddWireInfo);

                try
                {
                    processor.Export();
                }
                catch (Exception e)
                {
                    // Newlines are stripped from the localized text, and the exception message is
                    // passed as a separate argument.
                    _tasks.Add(new TaskInfo(TASK_TYPE.ERROR,
                                            LRS.Instance["Commands", "ioExportFailed",
                                            "Export failed {0}"].Replace(Environment.NewLine, ""),
                                            e.Message));
                }
            }
        }

        /// <summary>Add wire info to the results</summary>
        private void AddWireInfo(object sender, EventArgs<TaskInfo> e)
        {
            // Copies only the type and message of the reported entry into a new TaskInfo.
            _tasks.Add(new TaskInfo(e.Object.Type, e.Object.Message));
        }

        /// <summary>Set progress of export</summary>
        protected void SetProgressChanged(object sender,
                                     CancelableProgressEventArgs progressArgs)
        {
            float progress = progressArgs.Object * 1f;
            // Values above 1 are capped, so 1.25 gives a bar value of 100 and 0.5 gives 50.
            if (progress > 1f) progress = 1f;

            prgExport.Value = (int)(100.0f * progress);
            // The cancel request travels back to the processor through the event args on every
            // progress report.
            progressArgs.Cancel = IsCanceled;
            // Export runs on this thread, so pumping messages here lets the bar repaint and lets
            // user input change IsCanceled mid-export.
            Application.DoEvents();
        }

        /// <summary>
        /// true if canceled
        /// </summary>
        public bool IsCanceled { get; set; }
    }
}
