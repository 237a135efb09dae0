/*
 * Writes scene nodes to a 3D exchange file and reports the outcome through OperationResult. The
 * two public entry points share one private Export3D and differ only in whether a progress dialog
 * is resolved and wired to the exporter's progress events. Export3D opens a log section and runs
 * the exporter. It maps partial errors, a missing output file, exporter exceptions and
 * cancellation onto ExchangeResult values, then closes the progress and the log in finally. The
 * nested ExportLogger sends every message either to the common task-group log or to the separate
 * Logger, as the caller's LoggerType selects.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Exchange;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ImportExport;
using System.Collections.Generic;
using System.IO;
using QUADATO.Harness.Graphics.Geometrics;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    /// <summary>
    /// Registered as a singleton, so all callers share OperationResult and _progress, and these
    /// describe only the most recent export.
    /// </summary>
    [IoCRegister(typeof(IExport3D), LifeDefinition.Singleton)]
    internal class Exporter3DGeometry: IExport3D
    {
        public ExchangeResult OperationResult { get; private set; }

        private IProgress _progress;

        public bool Export3DWithProgressBar(string filename, string name, IEnumerable<ExportNode> nodes, LoggerType type = LoggerType.LOGGER_TYPE_COMMON)
        {
            return Export3D(filename, name, nodes, type, true);
        }

        public bool Export3D(string filename, string name, IEnumerable<ExportNode> nodes, LoggerType type = LoggerType.LOGGER_TYPE_COMMON)
        {
            return Export3D(filename, name, nodes, type, false);
        }

        private bool Export3D(string filename, string name, IEnumerable<ExportNode> nodes, LoggerType type, bool withProgress)
        {
            ExportLogger logger = new ExportLogger(type);
            logger.StartLog("Exporting to " + filename);

            // Preset to Error so that an exception not caught below still leaves a failure result.
            OperationResult = ExchangeResult.Error;

            // Without progress this is reset to null, which also makes the progress handler return
            // at once.
            _progress = withProgress ? SimpleIoCContainer.GetInstance<IProgress>() : null;
            _progress?.BeginProgress(LRS.Instance["Exporting","Exporting"], true);

            try
            {
                Export export = new();

                if(_progress != null)
                {
                    export.OnProgressChanged += Export_OnProgressChanged;
                }

                List<string> errors = export.Write(filename, nodes, name);

                // Failures on individual nodes do not fail the export. The result is Warning, each
                // failing node is logged, and true is returned before the file-existence check
                // below.
                if (errors!=null && errors.Count > 0)
                {
                    OperationResult = ExchangeResult.Warning;

                    foreach(string error in errors)
                    {
                        logger.WriteErrorLog($"Geometry part of {error} cannot be exported.");
                    }

                    return true;
                }

                // A run that reports no errors can still leave no file. That case is reported as
                // Error and returns false.
                if (!File.Exists(filename))
                {
                    OperationResult = ExchangeResult.Error;
                    logger.WriteLog($"Export file {filename} was not created.");
                    return false;
                }

                OperationResult = ExchangeResult.Ok;
                logger.WriteLog($"Export succeded.");

                return true;
            }
            catch (QUADATO.Harness.Exchange.ImportExportException ex)
            {
                // CancelImport sets Cancel and logs the cancel line, but the result is then
                // overwritten with Error below.
                CancelImport(logger);

                FlexMessageBox.Error("Commands", "ioExportFailed", filename);

                logger.WriteErrorLog($"Exporter3DGeometry - ImportExportException {ex.Message}; {ex.Code} - {ex.Description}");

                OperationResult = ExchangeResult.Error;
                return false;

            }
            catch (CanceledImportException)
            {
                // A cancellation raised through the progress handler ends here with result Cancel
                // and a return of false.
                CancelImport(logger);

                return false;
            }
            finally
            {
                // Runs on every exit, including early returns and exceptions that are not caught
                // here, so the progress dialog and the log section are always closed.
                _progress?.EndProgress();

                logger.EndLog();
            }


        }

        private void CancelImport(ExportLogger logger)
        {
            OperationResult = ExchangeResult.Cancel;
            logger.WriteLog("Export cancelled.");
        }

        private void Export_OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (_progress is null)
            {
                return;
            }

            // Reports the fraction of work done in progress slot 0; for example, Current 3 of
            // Total 12 gives 0.25. A cancel in the dialog is passed back to the exporter through
            // e.Cancel.
            _progress.DoProgress(e.Current / (float)e.Total, e.ItemText, 0);
            if (_progress.IsCancelled)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Puts the two logging back ends behind one set of calls. StartLog must come first and
        /// EndLog last, because they open and close the task group or the Logger session.
        /// </summary>
        private class ExportLogger
        {
            LoggerType _type;

            public ExportLogger(LoggerType type)
            {
                _type = type;
            }

            public void StartLog(string message)
            {
                if (_type == LoggerType.LOGGER_TYPE_COMMON)
                {
                    Log.StartTaskGroup(message);
                }
                else
                {
                    // The separate Logger runs verbose only when RedPillMod is active and
                    // Log.Verbose is set. Otherwise it uses default verbosity.
                    if (!RedPillMod.IsActive || !Log.Verbose)
                        Logger.Init(Logger.Verbosity.VERBOSITY_DEFAULT);
                    else
                        Logger.Init(Logger.Verbosity.VERBOSITY_VERBOSE);

                    Logger.WriteSection(message);
                }
            }

            public void WriteLog(string message)
            {
                if (_type == LoggerType.LOGGER_TYPE_COMMON)
                {
                    Log.Write(message, Log.VerbosityLevel.Normal);
                }
                else
                {
                    Logger.WriteVerbose(message);
                }
            }

            public void WriteErrorLog(string message)
            {
                if (_type == LoggerType.LOGGER_TYPE_COMMON)
                {
                    Log.Error(message, Log.VerbosityLevel.Normal);
                }
                else
                {
                    Logger.WriteError(message);
                }
            }

            public void EndLog()
            {
                if (_type == LoggerType.LOGGER_TYPE_COMMON)
                {
                    Log.EndTaskGroup();
                }
                else
                {
                    Logger.Finish();
                }
            }
        }
    }
}
