/*
 * Runs part data synchronization. It gathers part-number cells according to the loading mode,
 * looks up each part in the database through IQuadatoService, and writes the returned data into
 * the typical block. While it runs, a wait dialog is shown and a log4net file appender is attached
 * to the root logger; the appender writes warnings and above to Typical.log beside the workbook,
 * so skipped formula blocks are recorded there. Any exception stops the whole run, is logged, and
 * is shown to the user as a warning.
 */
using Connector;
using IxreVio.Common;
using IxreVio.Excel.Interface;
using IxreVio.Resources;
using log4net;
using log4net.Appender;
using log4net.Filter;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace IxreVio.BusinnesLogic.PartsDataSynchronize
{
    public class PartSynchronizationAction
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IQuadatoService _ixreVioServer;
        private readonly IWorkbook _activeWorkbook;
        private readonly IWorksheet _activeWorksheet;
        private readonly ITypicalSettings _typicalSettings;
        private readonly IUserDecider _userDecider;

        public PartSynchronizationAction(IQuadatoService ixreVioServer, IWorkbook activeWorkbook, IWorksheet activeWorksheet, ITypicalSettings typicalSettings, IUserDecider userDecider)
        {
            _ixreVioServer = ixreVioServer;
            _activeWorkbook = activeWorkbook;
            _activeWorksheet = activeWorksheet;
            _typicalSettings = typicalSettings;
            _userDecider = userDecider;
        }

        public void Run(LoadingMode loadingMode)
        {
            try
            {
                // Cells are collected before the log file and the wait dialog are set up, so a
                // collector exception, such as a workbook with no part-number variables, goes
                // straight to the warning without creating the log file.
                IEnumerable<KeyValuePair<TypicalBlock, List<IExcelRange>>> partDataCells = GetPartDataCells(loadingMode);

                IAppender appenderFile = PrepareLog4NetFileAppender(_activeWorkbook.FullName);

                WaitDialog wait = new WaitDialog();
                wait.Display(Strings.PartSynchronizationTitle);

                var partDataPropertiesInserter = new PartDataPropertiesInserter();
                try
                {
                    ((Hierarchy)LogManager.GetRepository()).Root.AddAppender(appenderFile);
                    foreach (KeyValuePair<TypicalBlock, List<IExcelRange>> typicalCells in partDataCells)
                    {
                        TypicalBlock typicalBlock = typicalCells.Key;
                        foreach (IExcelRange partCell in typicalCells.Value)
                        {
                            // Empty part-number cells are skipped silently, while cells whose
                            // block holds a formula are skipped with a warning that goes to
                            // Typical.log.
                            string partNumber = TypicalBlock.GetValue(partCell);
                            if (string.IsNullOrEmpty(partNumber)) continue;

                            if (!partDataPropertiesInserter.CanWriteProperties(typicalBlock, partCell))
                            {
                                continue;
                            }

                            string message = string.Empty;
                            var partInfo = new PartInfo(partNumber, "");
                            var pd = _ixreVioServer.GetPartDataFromDatabase(partInfo, out message);
                            // A missing result or any non-empty message aborts the whole run, not
                            // just this cell, and parts written before the failure stay written.
                            if (pd == null || !string.IsNullOrEmpty(message))
                            {
                                throw new ApplicationException(message);
                            }
                            partDataPropertiesInserter.WriteProperties(pd, typicalBlock, partCell);
                        }
                    }

                }
                finally
                {
                    ((FileAppender)appenderFile).Close();
                    // Set in finally, so the wait dialog is released even when a lookup throws.
                    wait.FinishedProcessing = true;
                }
            }
            catch(Exception ex)
            {
                // The exception is logged under the method name, and only its message is shown to
                // the user.
                Log.Error($"{MethodBase.GetCurrentMethod().Name}", ex);
                _userDecider.ShowWarning(ex.Message);
            }
        }

        /// <summary>
        /// Builds a file appender for Typical.log in the workbook's folder; AppendToFile set to
        /// false makes each run overwrite the previous log. The level range filter passes Warn
        /// through Fatal, so Info and Debug are left out. ActivateOptions is called on both the
        /// layout and the appender so that they take their settings before use.
        /// </summary>
        private IAppender PrepareLog4NetFileAppender(string fullName)
        {
            var path = Path.GetDirectoryName(fullName);
            var filePath = Path.Combine(path, "Typical.log");

            var patternLayout = new PatternLayout
            {
                ConversionPattern = "%-5level% - %m%n"
            };
            patternLayout.ActivateOptions();

            var fileAppender = new FileAppender
            {
                AppendToFile = false,
                File = filePath,
                Layout = patternLayout,
            };
            var filter = new LevelRangeFilter
            {
                AcceptOnMatch = true,
                LevelMin = log4net.Core.Level.Warn,
                LevelMax = log4net.Core.Level.Fatal,
            };
            fileAppender.AddFilter(filter);
            fileAppender.ActivateOptions();
            return fileAppender;
        }

        private IEnumerable<KeyValuePair<TypicalBlock, List<IExcelRange>>> GetPartDataCells(LoadingMode loadingMode)
        {
            PartNumberCellsCollector collector = new PartNumberCellsCollector();
            var data = new List<KeyValuePair<TypicalBlock, List<IExcelRange>>>();

            // SelectedOnly adds the pair only when a selection existed; an unmatched mode returns
            // an empty list, and Run then does nothing.
            if (loadingMode == LoadingMode.SelectedOnly)
            {
                var typicalWorksheet = new TypicalWorksheet(_activeWorksheet, _typicalSettings);
                var selectedData = collector.GetSelectedData(typicalWorksheet);
                if (selectedData.Value != null)
                {
                    data.Add(selectedData);
                }
            }
            else if (loadingMode == LoadingMode.WholeWorkbook)
            {
                var typicalWorkbook = new TypicalWorkbook(_activeWorkbook, _typicalSettings);
                // WholeWorkbook replaces the list with one entry for each typical that has part
                // numbers.
                data = collector.GetData(typicalWorkbook);
            }
            else if (loadingMode == LoadingMode.WholeTypical)
            {
                TypicalWorksheet worksheet = new TypicalWorksheet(_activeWorksheet, _typicalSettings);
                data.Add(collector.GetData(worksheet));
            }
            return data;
        }
    }
}
