/*
 * Builds and runs a wizard that exports wire processing data. The pages are a template and
 * configuration page, an optional harness selection page, and a progress page that starts the
 * export. The constructors record the source mode, Init prepares the page list and the default
 * template path, and OnCreateControl builds the pages once the control exists. The shared pages
 * list holds each page's control, titles and Next button text. Each IOrderableControl's Order is
 * its index in that list, so OnPageChanged can find the page's entry. Entering the last page
 * gathers the configuration and the harness sources from the earlier pages and passes them to
 * CtrlProgressReport.StartExport.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Primitives.Browsers;
using QUADATO.Harness.Primitives.Wizards;
using QUADATO.Harness.Primitives.Wizards.Events;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport;

namespace QUADATO.Harness.AppCore.Import
{
    public class ExportWireProcessingDataForm : WizardStd
    {
        /// <summary>
        /// Chooses which pages OnCreateControl builds: every value except FullReport adds the
        /// harness selection page.
        /// </summary>
        protected enum Sources
        {
            InitConfig,
            SelectConfig,
            FullReport
        }

        #region Constructors

        /// <summary>
        /// Starts in FullReport mode, so there is no harness selection page and OnPageChanged sets
        /// WCRDataSources to null.
        /// </summary>
        public ExportWireProcessingDataForm(string name, string caption, Image icon, string helptopic, FlexReport report)
            : base(name, caption, icon, helptopic)
        {
            _report = report;
            Init(name, caption, helptopic, Sources.FullReport);
        }

        /// <summary>
        /// Starts in InitConfig mode: the report sources feed the harness selection page, and
        /// projConfig goes to the first page.
        /// </summary>
        public ExportWireProcessingDataForm(string name, string caption, Image icon, string helptopic, List<ReportSource> reportSources, WCRProjectConfig projConfig)
            : base(name, caption, icon, helptopic)
        {
            this._projConfig = projConfig;
            _reportSources = reportSources;
            Init(name, caption, helptopic, Sources.InitConfig);
        }
        /// <summary>
        /// Shared by both constructors. The pages list must exist before OnCreateControl fills it.
        /// A null AssemblyPath gives the relative path Demo\Demo_WireProcessing.
        /// </summary>
        private void Init(string name, string caption, string helptopic, Sources sor)
        {
            pages = new List<WizardStdPageConfig>();
            _sourceReport = sor;

            InitializeComponent();

            _defaultTemplatePath = System.IO.Path.Combine(Utils.AssemblyPath ?? "", DEFAULT_DIRECTORY);

            // Set after InitializeComponent, which assigns its own Name and Text, so the caller's
            // values are the ones kept.
            Name = name;
            Text = caption;
        }

        /// <summary>
        /// Callback given to the first page; stores the chosen export target folder in the studio
        /// settings.
        /// </summary>
        protected void Exp_SetUpWPDTargetDir(string path)
        {
            StudioSettings.Instance.Path_ExportWireProcessingData = path;
        }

        /// <summary>
        /// Callback given to the first page; stores the folder the template was picked from in the
        /// studio settings.
        /// </summary>
        protected void Exp_SetUpWPDSourceDir(string path)
        {
            StudioSettings.Instance.Path_ImportWireProcessingData = path;
        }


        /// <summary>
        /// Pages are built only at runtime; in design mode the wizard stays empty.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (!DesignMode)
            {
                // The template folder falls back to the demo directory when the saved import path
                // is empty or no longer exists; the saved export path is passed unchanged.
                var pg1 = new ExportStep1Ctrl(Singleton<LRS>.Instance["Studio", "ImportTemplateWPD", "WPD template"] + "|*.xml",
                    (StudioSettings.Instance.Path_ImportWireProcessingData.IsNullOrEmpty() ||
                     !System.IO.Directory.Exists(StudioSettings.Instance.Path_ImportWireProcessingData)) ? _defaultTemplatePath : StudioSettings.Instance.Path_ImportWireProcessingData,
                    Exp_SetUpWPDSourceDir,
                    StudioSettings.Instance.Path_ExportWireProcessingData,
                    Exp_SetUpWPDTargetDir, _projConfig);
                pages.Add(new WizardStdPageConfig(pg1, Singleton<LRS>.Instance["Controls", "ExportWPDStep1.PageTitle", "Data configuration"],
                                                       Singleton<LRS>.Instance["Controls", "ExportWPDStep1.PageDescription", "Selection of template for export"]));

                // In every mode except FullReport, this page sits between the first page and the
                // progress page.
                if (_sourceReport != Sources.FullReport)
                {
                    var pg2 = new CtrlSelectHarness(_reportSources);
                    pages.Add(new WizardStdPageConfig(pg2, Singleton<LRS>.Instance["Controls", "SelectHarness.PageTitle", "Harness selection"],
                                                       Singleton<LRS>.Instance["Controls", "SelectHarness.PageDescription", "Selection of harness for export"]));
                }

                var pg3 = new CtrlProgressReport();
                pages.Add(new WizardStdPageConfig(pg3, Singleton<LRS>.Instance["Controls", "ExportWPDProgress.PageTitle", "Export result"],
                                                       Singleton<LRS>.Instance["Controls", "ExportWPDProgress.PageDescription", "Progress report"]));

                // The page before the progress page gets the Run label, because pressing Next
                // there starts the export. With three pages that is index 1; with two it is index
                // 0. Order stores each index so OnPageChanged can find the page's settings.
                for (int i = 0; i < pages.Count; i++)
                {
                    if (pages.Count > 1 && i == pages.Count - 2)
                    {
                        pages[i].NextButtonText = Singleton<LRS>.Instance["Run", "Run"];
                    }

                    if (pages[i].Control is IOrderableControl)
                    {
                        ((IOrderableControl)pages[i].Control).Order = i;
                    }
                    base.AddPageFromControl(pages[i].Control, pages[i].PageTitle, pages[i].PageDescription);
                }
            }
        }


        #endregion

        /// <summary>
        /// Restores the Next text stored for the page being entered. Only when the last page is
        /// entered does it collect results from the earlier pages and start the export.
        /// </summary>
        protected override void OnPageChanged(PageChangingEventArgs e)
        {
            base.OnPageChanged(e);
            if (pages.Count <= 1)
                return;

            if (e.NewControl is IOrderableControl)
            {
                var stPage = pages[((IOrderableControl)e.NewControl).Order];
                NextButtonText = stPage.NextButtonText;
            }

            if (e.NewControl != pages[pages.Count - 1].Control)
                return;

            List<ReportSource> reportSources = null;
            WCRConfig config = null;

            // Scans every page except the progress page; if a page type appeared twice, the later
            // page's data would be the one kept.
            for (int i = 0; i < pages.Count - 1; i++)
            {
                if (pages[i].Control.IsOfType<ExportStep1Ctrl>())
                {
                    config = ((ExportStep1Ctrl)pages[i].Control).GetConfiguration();
                }
                else if (pages[i].Control.IsOfType<CtrlSelectHarness>())
                {
                    reportSources = ((CtrlSelectHarness)pages[i].Control).GetData();
                }
            }

            // Without a configuration from the first page, nothing is exported. Back and Finish
            // are hidden around StartExport; afterwards Finish is shown and Cancel is hidden, so
            // the only way out is to finish.
            if ((config != null) && e.NewControl is CtrlProgressReport)
            {
                config.WCRDataSources = reportSources;
                BackButtonVisible = false;
                FinishButtonVisible = false;
                ((CtrlProgressReport)e.NewControl).StartExport(config);
                FinishButtonVisible = true;
                CancelButtonVisible = false;
            }
        }

        #region Protected methods

        /// <summary>
        /// Blocks moving forward with Next while the page being left reports itself invalid; going
        /// back is not validated.
        /// </summary>
        protected override void OnPageChanging(CancelPageChangingEventArgs e)
        {
            base.OnPageChanging(e);

            var validable = e.OldControl as IValidateUserControl;
            if (validable != null && e.PageSource == EventSource.NextButton && !validable.IsValid())
                e.Cancel = true;
        }

        /// <summary>
        /// Asks for confirmation only when the active page implements ICancelablePage and stores
        /// the answer on that page. For other pages it returns without calling the base handler.
        /// </summary>
        protected override void OnCancel(object sender, CancelEventArgs cancelEventArgs)
        {
            if (!(ActiveUserControl is ICancelablePage page))
                return;

            page.IsCanceled = FlexMessageBox.ShowText(FlexMessageBox.Type.QUESTION, FlexMessageBox.Buttons.YES_NO,
                        Singleton<LRS>.Instance["Exchange", "reallyAbort", "Are you sure want to abort current operation?"], false) ==
                    DialogResult.Yes;

            base.OnCancel(sender, cancelEventArgs);
        }

        /// <summary>
        /// Sets the dialog result to OK after the base finish handling has run.
        /// </summary>
        protected override void OnFinish(object sender, CancelEventArgs cancelEventArgs)
        {
            base.OnFinish(sender, cancelEventArgs);
            DialogResult = DialogResult.OK;
        }

        #endregion

        /// <summary>
        /// Runs the licence check that matches the machine type and passes lease through; any other
        /// machine type returns false.
        /// </summary>
        internal static bool CheckLicense(WCRMachineType machineType, bool lease = true)
        {
            switch (machineType)
            {
                case WCRMachineType.KOMAX:
                    return Lamparna.Instance.WireProcessingKomax(lease);
                case WCRMachineType.CadCabel:
                    return Lamparna.Instance.WireProcessingCadCabel(lease);
                case WCRMachineType.Schleuniger:
                    return Lamparna.Instance.WireProcessingSchleuniger(lease);
                case WCRMachineType.Metzner:
                    return Lamparna.Instance.WireProcessingMetzner(lease);
            }
            return false;
        }

        #region Protected members

        /// <summary>
        /// Page settings in display order; the index of each entry equals the Order of its
        /// IOrderableControl.
        /// </summary>
        List<WizardStdPageConfig> pages;

        private Sources _sourceReport;

        /// <summary>
        /// Combined with the assembly directory and used when no usable saved import path exists.
        /// </summary>
        private const string DEFAULT_DIRECTORY = @"Demo\Demo_WireProcessing";

        #endregion

        #region Windows Forms Designer sections

        #region Private members

        private FlexReport _report = null;
        private List<ReportSource> _reportSources = null;
        private WCRProjectConfig _projConfig = null;
        private string _defaultTemplatePath;

        private IContainer components;

        #endregion

        #region Windows Forms Designer components

        private FileChooser fchSourceFile;
        private ImageList imgList;

        #endregion

        #region Protected members

        /// <summary>
        /// Disposes the designer container and the components it owns before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private method

        /// <summary>
        /// Designer layout: styles the header and footer of the inherited wizard1 and creates the
        /// file chooser and image list. The last SetChildIndex call moves wizard1 to index 0, ahead
        /// of fchSourceFile.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.fchSourceFile = new FileChooser();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            base.SuspendLayout();

            // 
            // wizard1
            // 
            this.wizard1.FooterStyle.BackColor = System.Drawing.Color.Transparent;
            this.wizard1.FooterStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizard1.FooterStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.wizard1.FooterStyle.BorderTopColor = System.Drawing.SystemColors.Control;
            this.wizard1.FooterStyle.BorderTopWidth = 1;
            this.wizard1.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            this.wizard1.HeaderStyle.BackColor = System.Drawing.SystemColors.Window;
            this.wizard1.HeaderStyle.BackColorGradientAngle = 90;
            this.wizard1.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.wizard1.HeaderStyle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(157)))), ((int)(((byte)(182)))));
            this.wizard1.HeaderStyle.BorderBottomWidth = 1;
            this.wizard1.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizard1.HeaderStyle.BorderLeftWidth = 1;
            this.wizard1.HeaderStyle.BorderRightWidth = 1;
            this.wizard1.HeaderStyle.BorderTopWidth = 1;
            this.wizard1.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizard1.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizard1.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            // 
            // fchSourceFile
            // 
            this.fchSourceFile.CheckFileExists = false;
            this.fchSourceFile.CheckPathExists = false;
            this.fchSourceFile.DefaultExt = "";
            this.fchSourceFile.DefaultName = "";
            this.fchSourceFile.Filter = "";
            this.fchSourceFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.fchSourceFile.InitialPath = "";
            this.fchSourceFile.Location = new System.Drawing.Point(17, 88);
            this.fchSourceFile.Name = "fchSourceFile";
            this.fchSourceFile.Path = "";
            this.fchSourceFile.ReadOnly = false;
            this.fchSourceFile.Size = new System.Drawing.Size(467, 25);
            this.fchSourceFile.TabIndex = 0;
            // 
            // imgList
            // 
            this.imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgList.ImageSize = new System.Drawing.Size(16, 16);
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ExportWireProcessingDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(516, 354);
            this.Controls.Add(this.fchSourceFile);
            this.MinimumSize = new System.Drawing.Size(532, 393);
            this.Name = "ExportWireProcessingDataForm";
            this.Text = "Export Wire Processing Data Form";
            this.Controls.SetChildIndex(this.fchSourceFile, 0);
            this.Controls.SetChildIndex(this.wizard1, 0);
            base.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
