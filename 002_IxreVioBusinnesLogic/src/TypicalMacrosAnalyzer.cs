/*
 * Walks the data rows of a typical block one per PerformStep. For each row it finds the macro file
 * named in column 1 and, when that macro's data loads cleanly, adds the row to the block with
 * coloring. Missing files are marked red in the sheet and logged. Load failures are collected as
 * messages that callers read through GetErrorsWereFound and GetFirstFoundError. Loaded macro data
 * is cached per file, representation type and variant for the life of the analyzer, so a repeated
 * macro is built once. Progress text goes out through OnDescriptionChanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Connector;
using Connector.Data;
using IxreVio.BusinnesLogic.Commons;
using IxreVio.BusinnesLogic.Macro;
using IxreVio.Common;
using IxreVio.Excel;
using IxreVio.Resources;
using log4net;
using IxreVio.BusinnesLogic.Commons.MacroImport;

namespace IxreVio.BusinnesLogic
{
    public class TypicalMacrosAnalyzer : TypicalAnalyzer, ITask
    {
        public event DescriptionChanged OnDescriptionChanged;

        /// <summary>
        /// When false, rows the block reports as commented are skipped without looking up their
        /// macro.
        /// </summary>
        public bool ValidateCommentedRows { get; set; }

        private readonly IQuadatoService _easyoneServiceClient;
        /// <summary>
        /// Keyed by file path, representation type and variant; a null value records a load that
        /// threw. Reset clears neither this cache nor _errors.
        /// </summary>
        private readonly Dictionary<string, MacroDataService> _macroDataCache = new Dictionary<string, MacroDataService>();
        private readonly List<string> _errors = new List<string>();

        private readonly IMacroDataValidator _macroDataValidator;

        private readonly ILog _logger = LogManager.GetLogger(typeof(TypicalMacrosAnalyzer));

        public TypicalMacrosAnalyzer(TypicalWorksheet typicalWorksheet, TypicalBlock typicalBlock,
            IQuadatoService easyoneServiceClient, IMacroDataValidator macroDataValidator)
            : base(typicalWorksheet, typicalBlock)
        {
            _easyoneServiceClient = easyoneServiceClient;
            Description = String.Empty;
            CurrentStepDescription = Strings.Parsing;
            CurrentRow = typicalBlock.FirstUserDataRow;
            _macroDataValidator = macroDataValidator;
            ValidateCommentedRows = false;
        }

        private void ParseCurrentRow()
        {
            DateTime start = DateTime.Now;
            FireOnDescriptionChanged(Resources.Strings.Parsing);


            // Empty rows and mode rows return here, before the closing description event and the
            // timing log.
            if (TypicalWorksheet.RowIsEmpty(CurrentRow) || TypicalWorksheet.IsModeRow(CurrentRow))
                return;

            if (ValidateCommentedRows || !TypicalBlock.RowIsCommented(CurrentRow))
            {
                string macroPath = TypicalBlock.GetValue(Worksheet.Cells, CurrentRow, 1);
                if (String.IsNullOrEmpty(macroPath))
                    return;

                // All leading "!" characters are removed before expansion, so "!path" and "path"
                // name the same file.
                macroPath = macroPath.TrimStart("!".ToCharArray());
                MacroFilePathExpander macroFileExpander = new MacroFilePathExpander(TypicalWorksheet.MacroDirectory, new FileSystemService());
                string macroFileName = macroFileExpander.ExpandPath(macroPath);
                if (File.Exists(macroFileName))
                {
                    var macroInfo = this.TypicalBlock.GetMacroInfoAtRow(CurrentRow);
                    var macroData = this.GetMacrodata(macroInfo);
                    if (macroData != null)
                        FireOnDescriptionChanged(string.Format(Resources.Strings.ParsingMacro, macroData.DisplayMacroData.FileName));

                    // Rows whose macro failed to load, reported errors or has text that is too
                    // long are left out of the block.
                    if (macroData != null && !macroData.MacroHasErrors && !macroData.TextTooLong)
                    {
                        TypicalBlock.AddMacroRowWithColoring(CurrentRow, macroData.DisplayMacroData);
                    }
                }
                else
                {
                    SetMacroNotFoundCellStyle(CurrentRow, 1);
                    string errorMessage = String.Format(Strings.MacroFileNotFoundInWorksheet, macroFileName, TypicalWorksheet.Worksheet.Name);
                    _logger.Error(errorMessage);
                }
            }

            FireOnDescriptionChanged(Resources.Strings.Parsing);
            DateTime end = DateTime.Now;
            _logger.Info(string.Format("### row: {0}, time : {1}", CurrentRow, (end - start)));

        }

        private MacroDataService GetMacrodata(MacroInfo macroInfo)
        {
            // The same file with a different representation type or variant gets its own entry,
            // because TrySelectRtAndVariant fixes the selection on the built data.
            var cacheKey = string.Format("[{0}][{1}][{2}]", macroInfo.MacroFileFullPath, macroInfo.RepresentationType.GetAsInt(), macroInfo.Variant.GetAsInt());
            if (!_macroDataCache.ContainsKey(cacheKey))
            {
                try
                {
                    var resultingMacroDataService = DisplayMacrodDataProviderFactory.GetMacroDataService(_easyoneServiceClient, macroInfo.MacroFileFullPath);
                    var macroDataProvider = resultingMacroDataService.Provider;
                    var displayMacroData = DisplayMacroDataFactory.Build(macroInfo.MacroFileFullPath, macroDataProvider);
                    displayMacroData.TrySelectRtAndVariant(macroInfo.RepresentationType.GetAsInt(), macroInfo.Variant.GetAsInt());
                    _macroDataCache[cacheKey] = new MacroDataService(resultingMacroDataService, displayMacroData);
                    // An unsuccessful service result is still cached, and its message is recorded
                    // once per key, since later lookups of that key skip this block.
                    if (!resultingMacroDataService.Success)
                    {
                        _errors.Add(resultingMacroDataService.ErrorMessage);
                    }
                }
                catch (Exception e)
                {
                    // The build did not complete, so the failure is cached as an empty entry.
                    _macroDataCache[cacheKey] = null;
                    _errors.Add(e.Message);
                }
            }
            // After an exception the key holds null, so callers receive null for failed loads.
            return _macroDataCache[cacheKey];
        }

        private void SetMacroNotFoundCellStyle(int row, int column)
        {
            var cell = this.TypicalWorksheet.Worksheet.Cells[row, column];
            cell.Interior.ColorIndex = ExcelColorIndex.Red;
            // A red font on the now red fill is reset to no color.
            if(cell.Font.ColorIndex == ExcelColorIndex.Red)
            {
                cell.Font.ColorIndex = ExcelColorIndex.None;
            }
        }

        public int CountOfSteps
        {
            get
            {
                // Counts the remaining rows inclusively: CurrentRow 4 and MaxRow 9 give 6.
                if (CurrentRow <= MaxRow)
                    return MaxRow - CurrentRow + 1;
                return 0;
            }
        }

        public bool Finished
        {
            get
            {
                return CurrentRow > MaxRow;
            }
        }

        /// <summary>
        /// CurrentRow does not advance if parsing throws, so the next step tries the same row
        /// again.
        /// </summary>
        public void PerformStep()
        {
            ParseCurrentRow();
            CurrentRow++;
        }

        public string Description { get; set; }

        public string CurrentStepDescription { get; private set; }

        private void FireOnDescriptionChanged(string description)
        {
            DescriptionChanged changedEvent = OnDescriptionChanged;

            if (changedEvent != null)
                changedEvent(this, new DescriptionChangedArgs(description));

        }

        public override void Reset()
        {
            base.Reset();
            CurrentRow = TypicalBlock.FirstUserDataRow;
        }

        public bool GetErrorsWereFound()
        {
            return _errors.Count > 0;
        }

        public string GetFirstFoundError()
        {
            // Throws ArgumentOutOfRangeException when no error has been collected; check
            // GetErrorsWereFound first.
            return _errors[0];
        }
    }
}
