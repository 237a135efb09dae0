/*
 * Exports project reports as TXT, CSV, XLSX or XML files. Execute looks up each requested report
 * by ID among the project's reports, builds one path per requested type with CreateOutputFileName,
 * and passes these paths to ExportReport together with the EPIS pre-process and post-process
 * callbacks. ExportReport fills a grid control from the IoC container and writes each format from
 * that grid or, for XML, from the report data. The first refusal from a callback ends the command
 * with Break; otherwise it ends with Finish.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.EPIS;
using QUADATO.Harness.Actuator.Commands.EPIS.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.IoC;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.EPIS;

namespace QUADATO.Harness.Actuator.Commands.Project
{
    public class CmdExportReports : CmdExportDrawingDocumentsBase
    {
        private IEpisExportAction _exportAction;
        private EpisCommandEnum _episCommand;
        /// <summary>
        /// String IDs become DrawingIds with the Document source type, and no output file name is
        /// passed because paths are built per report and type. drawingsIDs must not be null,
        /// because Select runs on it before the base constructor.
        /// </summary>
        public CmdExportReports(
            List<string> drawingsIDs,
            bool execPrePostActions,
            ProjectCore.FlexProject project,
            OutputDocumentTypes outputType,
            IEpisExportAction exportAction,
            EpisCommandEnum episCommand) : base(drawingsIDs.Select(p => new DrawingId(p, Core.DrawingSourceType.Document)).ToList(), null, execPrePostActions, project, outputType)
        {
            _episCommand = episCommand;
            _exportAction = exportAction;
        }

        public override void Execute()
        {
            base.Execute();
            // Uses _project directly, so a project must be passed in; report IDs must be unique,
            // or ToDictionary throws.
            var reports = _project.GetReports().ToDictionary(report => report.ID);
            foreach (var id in _wireHarnessAndCableUnitIds)
            {
                ProjectCore.FlexReport report = null;
                // IDs with no matching report are skipped without any message.
                if (reports.TryGetValue(id.Id, out report))
                {
                    var exportPaths = new List<Tuple<OutputDocumentTypes, string>>();
                    foreach (var type in this._typesToExport)
                    {
                        // The scheme comes from the type and the language from the current project
                        // culture. The report name is the document name, so these report types
                        // also get the project-name prefix.
                        string outputPath = CreateOutputFileName(type, report.Name, Core.Extensions.OutputDocumentTypesExtensions.GetExportScheme(type), Core.EPIS.EPISInfo.GetCurrentProjectCultureCode());
                        exportPaths.Add(new Tuple<OutputDocumentTypes, string>(type, outputPath));
                    }

                    // With no types selected, ExportReport is not called and the report is never
                    // opened.
                    if (this._typesToExport.Count > 0)
                    {
                        if (!ExportReport(report, exportPaths, _exportAction.PreProcess, _exportAction.PostProcess, _episCommand))
                        {
                            // The first failing report ends the command, and the reports after it
                            // are not exported.
                            this.Break();
                            return;
                        }
                    }
                }
            }
            this.Finish();
        }

        /// <summary>
        /// Opens the report if it is not open, runs the pre action, the export and the post action
        /// for each format, then releases the report only if this method opened it. Returns false
        /// when an action refuses; the formats after it are skipped, but the report is still released.
        /// </summary>
        public static bool ExportReport(ProjectCore.FlexReport report, IEnumerable<Tuple<OutputDocumentTypes, string>> fileFormatsToExport,
                                        Func<EpisCommandEnum, OutputDocumentTypes,
                                        bool> preaction, Func<EpisCommandEnum, OutputDocumentTypes, string, bool> postAction, EpisCommandEnum episCommand)
        {
            // Saved before anything changes, so the cleanup only undoes what this call did.
            bool isOpened = report.IsOpened;
            if (!report.IsOpened)
            {
                report.Lock();
                // read entire report
                report.Read(ProjectCore.DataReaderRequest.Full);
            }

            ProjectCore.IoC.ICtrlReport report2D = SimpleIoCContainer.GetInstance<ProjectCore.IoC.ICtrlReport>();
            report2D.FlexReport = report;
            // Builds the grid content that the TXT, CSV and XLSX outputs are written from.
            report2D.CreateReportInGrid();

            // Always true, so headers are written to every grid export.
            bool keepHeaders = true;
            bool result = true;

            foreach (var fileFormat in fileFormatsToExport)
            {
                if (preaction != null)
                {
                    if (!preaction(episCommand, fileFormat.Item1))
                    {
                        // Stop exporting, but still run the cleanup below.
                        result = false;
                        break;
                    }
                }
                // Types other than these four write nothing, but their pre and post actions still
                // run.
                switch (fileFormat.Item1)
                {
                    case OutputDocumentTypes.Txt:
                        // Text output uses a tab as the separator.
                        report2D.Grid.ExportGridContentToTXT(fileFormat.Item2, false, "\t", 0, keepHeaders);
                        break;
                    case OutputDocumentTypes.Xml:
                        report.ExportReportDataToXML(fileFormat.Item2);
                        break;
                    case OutputDocumentTypes.Xlsx:
                        // The worksheet is named after the report.
                        report2D.Grid.ExportGridDataToXLSX(fileFormat.Item2, exportAsNumber: true,
                             tableColumnToSkip: 0, keepHeaders: keepHeaders, sheetName: report.Name);
                        break;
                    case OutputDocumentTypes.Csv:
                        // CSV output uses a semicolon as the separator.
                        report2D.Grid.ExportGridContentToTXT(fileFormat.Item2, false, @";", 0, keepHeaders);
                        break;
                }
                if (postAction != null)
                {
                    if (!postAction(episCommand, fileFormat.Item1, fileFormat.Item2))
                    {
                        result = false;
                        break;
                    }
                }
            }

            // The grid control is disposed only in this branch, together with the report release.
            if (!isOpened)
            {
                bool isOpenAsReadOnly = report.IsOpenAsReadOnly;
                report.IsOpenAsReadOnly = false;
                report.IsOpened = false;
                report.DisposeData();
                report.Release();

                if (!isOpenAsReadOnly)
                    report.DeleteBackup();
                (report2D as IDisposable)?.Dispose();
            }
            return result;
        }
    }
}
