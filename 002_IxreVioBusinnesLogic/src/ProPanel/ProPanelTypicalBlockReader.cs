/*
 * Turns each data row of a typical worksheet into macro data for panel placement: macro path,
 * layout space, variant, placement options, mounting rails with their placable functions and
 * filtering schemes, mounting points with part data, and free variables. GetData walks rows 2
 * through the last used row, skipping empty and commented rows. ReadMacroData then fills one
 * record by calling the section readers in turn. Column roles come from marker comments in header
 * row 1, found through a ProPanelCellsCollector over the same sheet. The schemes flag set by
 * GetData governs every later rail read.
 */
using IxreVio.BusinnesLogic.ProPanelXmlGenerator;
using IxreVio.BusinnesLogic.TypicalConverters;
using IxreVio.Common.Settings;
using IxreVio.Excel;
using IxreVio.Excel.Enumerations;
using IxreVio.Excel.Interface;
using IxreVio.Resources;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class ProPanelTypicalBlockReader
    {
        private readonly ILog _logger = LogManager.GetLogger(typeof(ProPanelTypicalBlockReader));
        private readonly IWorksheet _typicalWorksheet;
        private readonly IMacroFilePathExpander _macroFilePathExpander;
        private readonly ProPanelCellsCollector _proPanelCellsCollector;
        private readonly PlacementOptions _proPanelPlacingOption;
        private readonly IProPanelFilteringSchemesService _filteringSchemesService;
        /// <summary>
        /// Starts true and is overwritten by each GetData call; when false, rails get no filtering
        /// properties.
        /// </summary>
        private bool _supportingSchemes;

        public ProPanelTypicalBlockReader(IWorksheet typicalWorksheet, IMacroFilePathExpander macroFilePathExpander, PlacementOptions proPanelPlacingOption, IProPanelFilteringSchemesService filteringSchemesService)
        {
            _typicalWorksheet = typicalWorksheet;
            _macroFilePathExpander = macroFilePathExpander;
            _proPanelCellsCollector = new ProPanelCellsCollector(typicalWorksheet);
            _proPanelPlacingOption = proPanelPlacingOption;
            _filteringSchemesService = filteringSchemesService;
            _supportingSchemes = true;
        }

        public List<IProPanelMacroData> GetData(bool supportingSchemes)
        {
            _supportingSchemes = supportingSchemes;

            if (!_supportingSchemes)
            {
                _logger.Info(Strings.ProPanelFilteringSchemesNotSupported);
            }

            List<IProPanelMacroData> dataList = new List<IProPanelMacroData>();

            // Reads the used range's raw values once into header and data rows, which the
            // comment-column finder below works from.
            TypicalWorksheetDataReader reader = new TypicalWorksheetDataReader(1, _typicalWorksheet.UsedRange.Value2);
            reader.Read();


            // Rows this finder reports as commented are skipped below even when they name a macro.
            TypicalCommentColumnFinder commentColumnFinder = new TypicalCommentColumnFinder(15, reader.HeaderRow, reader.DataRows);

            IExcelRange firstRow = _typicalWorksheet.UsedRange.Rows[1];
            // Row 1 is the header and is passed along as firstRow.
            for (int macroRowIndex = _typicalWorksheet.UsedRange.Rows.Count, row = 2; row <= macroRowIndex; row++)
            {
                // The same index serves as a sheet row here and as a used-range row below, so both
                // refer to one row only when the used range starts at row 1.
                string macroName = TypicalBlock.GetValue(_typicalWorksheet.Cells, row, 1);

                if (!String.IsNullOrEmpty(macroName) && !commentColumnFinder.IsRowCommented(row))
                {
                    // Only rows with a macro name reach this point, and the record stores the
                    // expanded path rather than the cell text.
                    macroName = _macroFilePathExpander.ExpandPath(macroName);
                    IExcelRange macroRow = _typicalWorksheet.UsedRange.Rows[row];
                    IProPanelMacroData macroData = ReadMacroData(macroName, macroRow, firstRow);
                    dataList.Add(macroData);
                }
            }

            return dataList;
        }

        private IProPanelMacroData ReadMacroData(string macroName, IExcelRange macroRange, IExcelRange headerRange)
        {
            // Each step fills its own property of the record created first. Exceptions from the
            // macro-data, rail and mounting-point readers are not caught here, so one bad row
            // stops GetData. Placement-option errors, by contrast, are logged and absorbed.
            IProPanelMacroData macroData = CreateMacroData(macroName, macroRange);
            macroData.PlacementOption = ReadMacroPlacementOptions(macroRange);
            macroData.Rails = ReadMacroMountingRails(macroRange);
            macroData.MountingPoints = ReadMacroMountingPoints(macroRange, headerRange);
            macroData.Variables = ReadMacroVariables(macroRange, headerRange);
            return macroData;
        }

        private IPropanelPlacementOptionsData ReadMacroPlacementOptions(IExcelRange macroRange)
        {
            IPropanelPlacementOptionsData placementOptionsData = new PropanelPlacementOptionsData();
            // If loading the definitions fails, the empty object created above is returned. If
            // reading the row fails, the defaults object remains and PlacingSetting is left unset.
            // In both cases the error is only logged.
            try
            {
                List<IPlacementOption> optionList = ProPanelTypicalBlock.LoadPlacementOptionsDefinitions();
                placementOptionsData = CreateDefaultPlacementOptionsData(optionList);
                // With any setting other than AlwaysUseMacroDefaultValues, the defaults are
                // replaced wholesale rather than merged: every option is taken from the row,
                // including those whose cell is empty.
                if (_proPanelPlacingOption != PlacementOptions.AlwaysUseMacroDefaultValues)
                {
                    placementOptionsData = CreateRealPlacementOptionsData(optionList, macroRange);
                }

                placementOptionsData.PlacingSetting = _proPanelPlacingOption.ToString();
            }
            catch (Exception e)
            {
                _logger.Error("Problem while reading placement option data: ", e);
            }


            return placementOptionsData;
        }

        /// <summary>
        /// Only options with a non-empty default contribute. Choice options convert their default
        /// text through GetValue, while offsets, clearance value and spacing copy the default text
        /// as it is. Options of any other type are ignored.
        /// </summary>
        private IPropanelPlacementOptionsData CreateDefaultPlacementOptionsData(List<IPlacementOption> defaultPlacementOptions)
        {
            IPropanelPlacementOptionsData placementOptionsData = new PropanelPlacementOptionsData();
            foreach (IPlacementOption currentOption in defaultPlacementOptions)
            {
                if (!String.IsNullOrEmpty(currentOption.Default))
                {
                    if (currentOption is RotationOption)
                    {
                        placementOptionsData.RotationAngle = (currentOption as RotationOption).GetValue(currentOption.Default);
                    }
                    else if (currentOption is HandleOption)
                    {
                        placementOptionsData.Handle = (currentOption as HandleOption).GetValue(currentOption.Default);
                    }
                    else if (currentOption is ConsiderMountingClearanceInOffsetOption)
                    {
                        placementOptionsData.ConsiderMountingClearanceInOffset = (currentOption as ConsiderMountingClearanceInOffsetOption).GetValue(currentOption.Default);
                    }
                    else if (currentOption is PlacingModeOption)
                    {
                        placementOptionsData.PlacingMode = (currentOption as PlacingModeOption).GetValue(currentOption.Default);
                    }
                    else if (currentOption is IncludeMountingClearanceOption)
                    {
                        placementOptionsData.IncludeMountingClearance = (currentOption as IncludeMountingClearanceOption).GetValue(currentOption.Default);
                    }
                    else if (currentOption is OffsetXOption)
                    {
                        placementOptionsData.OffsetX = currentOption.Default;
                    }
                    else if (currentOption is OffsetYOption)
                    {
                        placementOptionsData.OffsetY = currentOption.Default;
                    }
                    else if (currentOption is MountingClearanceValueOption)
                    {
                        placementOptionsData.MountingClearanceValue = currentOption.Default;
                    }
                    else if (currentOption is SpacingOption)
                    {
                        placementOptionsData.Spacing = currentOption.Default;
                    }
                }
            }

            return placementOptionsData;
        }

        private IPropanelPlacementOptionsData CreateRealPlacementOptionsData(List<IPlacementOption> placementOptions, IExcelRange macroRange)
        {
            IPropanelPlacementOptionsData placementOptionsData = new PropanelPlacementOptionsData();
            foreach (IPlacementOption currentOption in placementOptions)
            {
                string currentValue = TypicalBlock.GetValue(macroRange, 1, currentOption.Column);

                IExcelRange currentColumn = macroRange.Cells[currentOption.Column];
                // For a cell with validation, the entry must be one of the Formula1 items split by
                // the application's list separator, and it is then replaced by its zero-based
                // position. Example: list "Yes;No" with separator ";" and cell "No" becomes "1",
                // which IncludeMountingClearanceOption.GetValue turns into "No". A value outside
                // the list throws ArgumentException, which ReadMacroPlacementOptions catches.
                if (TypicalWorksheet.HasValidation(currentColumn))
                {
                    string macroColumnFormula = currentColumn.Validation.Formula1;
                    string listSeparator = _typicalWorksheet.Parent.Application.GetInternational(ApplicationInternational.ListSeparator);
                    // Each character of the separator string acts as a split point on its own.
                    string[] options = macroColumnFormula.Split(listSeparator.ToCharArray());

                    if (!options.Contains(currentValue))
                    {
                        throw new ArgumentException(string.Format(Strings.IXREVIO_INVALID_PLACEMENT_OPTION, currentValue));
                    }

                    currentValue = Array.IndexOf(options, currentValue).ToString();
                }


                // Enumerated options receive the index text from a validated cell, so their
                // GetValue parses it as a number. Cells without validation pass their text through
                // unchanged.
                if (currentOption is HandleOption)
                {
                    placementOptionsData.Handle = (currentOption as HandleOption).GetValue(currentValue);
                }
                else if (currentOption is ConsiderMountingClearanceInOffsetOption)
                {
                    placementOptionsData.ConsiderMountingClearanceInOffset = (currentOption as ConsiderMountingClearanceInOffsetOption).GetValue(currentValue);
                }
                else if (currentOption is OffsetXOption)
                {
                    placementOptionsData.OffsetX = (currentOption as OffsetXOption).GetValue(currentValue);
                }
                else if (currentOption is OffsetYOption)
                {
                    placementOptionsData.OffsetY = (currentOption as OffsetYOption).GetValue(currentValue);
                }
                else if (currentOption is SpacingOption)
                {
                    placementOptionsData.Spacing = (currentOption as SpacingOption).GetValue(currentValue);
                }
                else if (currentOption is PlacingModeOption)
                {
                    placementOptionsData.PlacingMode = (currentOption as PlacingModeOption).GetValue(currentValue);
                }
                else if (currentOption is IncludeMountingClearanceOption)
                {
                    placementOptionsData.IncludeMountingClearance = (currentOption as IncludeMountingClearanceOption).GetValue(currentValue);
                }
                else if (currentOption is MountingClearanceValueOption)
                {
                    placementOptionsData.MountingClearanceValue = (currentOption as MountingClearanceValueOption).GetValue(currentValue);
                }
                else if (currentOption is RotationOption)
                {
                    placementOptionsData.RotationAngle = (currentOption as RotationOption).GetValue(currentValue);
                }
            }

            return placementOptionsData;
        }

        private IProPanelMacroData CreateMacroData(string macroName, IExcelRange macroRange)
        {
            ProPanelMacroData macroData = new ProPanelMacroData();
            macroData.Row = macroRange.Row;
            macroData.AbsPath = macroName;
            // Layout space name and description come from columns 2 and 3, the same columns
            // ProPanelTypicalSettings reports.
            macroData.LayoutSpaceName = TypicalBlock.GetValue(macroRange, 1, 2);
            macroData.LayoutSpaceDesc = TypicalBlock.GetValue(macroRange, 1, 3);
            // Only the first character of column 5 is used as the variant, and an empty cell makes
            // ToCharArray()[0] throw IndexOutOfRangeException.
            Connector.Macro.Variant macroVariant = new Connector.Macro.Variant(TypicalBlock.GetValue(macroRange, 1, 5).ToCharArray()[0]);
            macroData.Variant = macroVariant.GetAsInt().ToString();
            return macroData;
        }

        /// <summary>
        /// Each rail-marked column holds function definitions, optionally with a scheme name. The
        /// column after it holds the rail's system name as its value and the origin name in its
        /// comment.
        /// </summary>
        private List<Rail> ReadMacroMountingRails(IExcelRange macroRange)
        {
            List<Rail> rails = new List<Rail>();

            List<int> foundColumns = _proPanelCellsCollector.FindColumnsWithMountingRailMarkers();

            // A typical without any rail-marked column throws at its first macro row.
            if (foundColumns.Count == 0)
            {
                throw new MountingRailsNotFoundException();
            }
            // Loads the schemes before any lookup; this runs once per macro row, since
            // ReadMacroData is called for each row.
            _filteringSchemesService.Load();

            foreach (int columnNumber in foundColumns)
            {
                FctDefinitionsAndSchemeCellProperty fullData = FctDefinitionsAndSchemeCellProperty.SplitFctDefinitionAndScheme(TypicalBlock.GetValue(macroRange, 1, columnNumber));
                string functionDefinitionField = fullData.FunctonDefinitions;
                string filteringProperty = fullData.SchemeName;
                string systemName = TypicalBlock.GetValue(macroRange, 1, columnNumber + 1);
                string originName = GetOriginRailName(macroRange, 1, columnNumber + 1);
                // A rail is skipped when its name cell is shaded DisabledGreen or lacks either the
                // system name or the origin comment. A skipped rail adds no entry at all, not even
                // an empty one.
                if (macroRange.Cells[1, columnNumber + 1].Interior.ColorIndex != ExcelColorIndex.DisabledGreen && !String.IsNullOrEmpty(originName) && !String.IsNullOrEmpty(systemName))
                {
                    List<PlacableFunction> placableFunctions = new List<PlacableFunction>();

                    if (!String.IsNullOrEmpty(functionDefinitionField))
                    {
                        IEnumerable<string> listOfFunctions = FctDefinitionCellProperty.Parse(functionDefinitionField);

                        foreach (string currentItem in listOfFunctions)
                        {
                            // Row and column are passed only for the log message on malformed
                            // entries. Such entries still add a function with an empty name and
                            // id.
                            GetNameAndId(currentItem, macroRange.Row.ToString(), columnNumber.ToString(), out string name, out string id);
                            PlacableFunction currentFunction = new PlacableFunction(name, id);
                            placableFunctions.Add(currentFunction);
                        }
                    }

                    Rail rail = new Rail(systemName, originName, placableFunctions);
                    // The scheme lookup throws when a scheme name is given but unknown, which ends
                    // the whole GetData call.
                    rail.FilteringCriteria.FilteringProps = ReadFilteringPropertiesFromScheme(filteringProperty);
                    rails.Add(rail);
                }
            }

            return rails;
        }

        private List<FilteringProperty> ReadFilteringPropertiesFromScheme(string filteringProperty)
        {
            var filteringProps = new List<FilteringProperty>();

            // When schemes are unsupported or no scheme is named, the rail gets an empty list and
            // the service is not consulted.
            if (!_supportingSchemes || string.IsNullOrEmpty(filteringProperty))
                return filteringProps;

            var scheme = _filteringSchemesService.GetScheme(filteringProperty);

            if (scheme == null)
                throw new Exceptions.ProPanelFilteringSchemeNotExistException(filteringProperty);

            filteringProps = scheme.Filter.FilteringProps;

            return filteringProps;
        }

        /// <summary>
        /// Returns the cell's comment text, or an empty string when there is no comment; the origin
        /// rail name is stored there rather than in the cell value.
        /// </summary>
        private string GetOriginRailName(IExcelRange macroRange, int row, int column)
        {
            string text = string.Empty;
            IExcelRange cell = macroRange.Cells[row, column];
            if (cell != null && cell.Comment != null)
            {
                text = cell.Comment.Text;
            }

            return text;
        }

        /// <summary>
        /// Splits an entry of the form name&lt;id&gt; at the first '&lt;' and the last '&gt;'.
        /// Example: "Motor&lt;42&gt;" gives name "Motor" and id "42", and "A&lt;b&lt;c&gt;&gt;"
        /// gives "A" and "b&lt;c&gt;". If a bracket is missing or the two are in the wrong order,
        /// both outputs stay empty and an info message is logged. "&lt;7&gt;" gives an empty name,
        /// id "7" and a log entry.
        /// </summary>
        private void GetNameAndId(string functionName, string rowNum, string colNum, out string name, out string id)
        {
            name = string.Empty;
            id = string.Empty;
            int indexOfOpeningBracket = functionName.IndexOf('<');
            int indexOfClosingBracket = functionName.LastIndexOf('>');
            if (indexOfOpeningBracket < 0 || indexOfClosingBracket < 0 || (indexOfOpeningBracket > indexOfClosingBracket))
            {
                _logger.Info(string.Format(Strings.WrongFunctionDefinitionId, rowNum, colNum));
            }
            else
            {
                name = functionName.Substring(0, indexOfOpeningBracket);
                id = functionName.Substring(indexOfOpeningBracket + 1, indexOfClosingBracket - indexOfOpeningBracket - 1);
                if (String.IsNullOrEmpty(name))
                {
                    _logger.Info(string.Format("Function definition name in row '{0}' and column '{1}' is empty", rowNum, colNum));
                    name = String.Empty;
                }
            }
        }

        /// <summary>
        /// Each point-marked column holds part data in three fields separated by
        /// BOMPartDataSeparator: two-digit code, architecture and article, in that order. The
        /// mounting point's name comes from the header text. Cells shaded DisabledGreen, empty
        /// cells and columns with an empty header are skipped, while any other field count throws
        /// MountingPointFunctionDefinitionFormatException.
        /// </summary>
        private List<MountingPoint> ReadMacroMountingPoints(IExcelRange macroRange, IExcelRange headerRange)
        {
            _logger.Info(string.Format("Mounting point name format is using '{0}' as separator for parsing", Strings.BOMPartDataSeparator));
            List<MountingPoint> mountingPoints = new List<MountingPoint>();

            List<int> foundColumns = _proPanelCellsCollector.FindColumnsWithMountingPointMarkers();

            foreach (int columnNumber in foundColumns)
            {
                if (macroRange.Cells[1, columnNumber].Interior.ColorIndex != ExcelColorIndex.DisabledGreen)
                {
                    string textInMacroRange = TypicalBlock.GetValue(macroRange, 1, columnNumber);
                    string textInHeaderRange = TypicalBlock.GetValue(headerRange, 1, columnNumber);
                    if (!String.IsNullOrEmpty(textInMacroRange) && !String.IsNullOrEmpty(textInHeaderRange))
                    {
                        string[] wholePartInformation = textInMacroRange.Split(Strings.BOMPartDataSeparator.ToCharArray());

                        string mountingPointName = ProPanelTypicalBlock.ParseMountingPointNameFromHeaderText(textInHeaderRange);
                        if (wholePartInformation.Length != 3)
                        {
                            throw new MountingPointFunctionDefinitionFormatException(string.Format(Strings.MountingPointFunctionNameIsIncorrect, textInMacroRange));
                        }

                        string twoDigitCode = wholePartInformation[0];
                        string architecture = wholePartInformation[1];
                        string article = wholePartInformation[2];

                        // Part takes architecture before the two-digit code, unlike the order of
                        // the fields in the cell.
                        Part part = new Part(architecture, twoDigitCode, article);
                        MountingPoint mountingPoint = new MountingPoint(mountingPointName, part);
                        mountingPoints.Add(mountingPoint);
                    }
                }
            }

            return mountingPoints;
        }

        /// <summary>
        /// Each column from 16 through the column FindFirstEmtpyColumnInRow returns becomes a
        /// variable if its header is non-empty. The header gives the variable's name and the row's
        /// cell text gives its value, which is empty when the cell is empty. Rail columns advance
        /// by two to cover the system-name column after them, and point columns advance by one.
        /// Example: a rail at 16 and a "Voltage" header at 18 move column from 16 straight to 18,
        /// so column 17 is never read as a variable.
        /// </summary>
        private List<Variable> ReadMacroVariables(IExcelRange macroRange, IExcelRange headerRange)
        {
            _logger.Info("Parsing macro variables.");
            List<Variable> variables = new List<Variable>();
            int lastColumn = TypicalWorkbook.FindFirstEmtpyColumnInRow(_typicalWorksheet, 1, 16);

            List<int> columnsWithMountingPointDefinition = _proPanelCellsCollector.FindColumnsWithMountingPointMarkers();
            List<int> columnsWithMountingRailDefiniton = _proPanelCellsCollector.FindColumnsWithMountingRailMarkers();

            int column = 16;
            while (column <= lastColumn)
            {
                if (columnsWithMountingRailDefiniton.Contains(column))
                {
                    column += 2;
                }
                else if (columnsWithMountingPointDefinition.Contains(column))
                {
                    column++;
                }
                else
                {
                    string variableName = TypicalBlock.GetValue(headerRange, 1, column);
                    if (!String.IsNullOrEmpty(variableName))
                    {
                        string variableValue = TypicalBlock.GetValue(macroRange, 1, column);
                        if (string.IsNullOrEmpty(variableValue))
                        {
                            variableValue = string.Empty;
                        }

                        variables.Add(new Variable(variableName, variableValue));
                    }

                    column++;
                }
            }

            return variables;
        }
    }
}
