/*
 * Wraps one worksheet of a typical workbook, answers questions about its rows, cells and header
 * comments, and applies colours, borders and column visibility. Column A carries the block
 * identifier in header rows and the macro name in data rows. TypicalBlockIdentifier parses that
 * cell, and the identifier it is matched against comes from ITypicalSettings, with Pro_Panel
 * blocks using their own. Header cells store a column's part property id as a cell comment, which
 * the part-number checks and the colouring read back. The constructor snapshots the used column
 * count and the sheet dimensions, so later edits do not change LastUsedColumn or RowsCount.
 */
using IxreVio.BusinnesLogic.Commons;
using IxreVio.BusinnesLogic.Exceptions;
using IxreVio.Common;
using IxreVio.Common.Settings;
using IxreVio.Excel;
using IxreVio.Excel.Enumerations;
using IxreVio.Excel.Interface;
using log4net;
using log4net.Repository.Hierarchy;
using StringResources = IxreVio.Resources.Strings;
using System;
using System.Collections.Generic;

namespace IxreVio.BusinnesLogic
{
    /// <summary>
    /// Only the settings and the worksheet are kept; column and row counts are captured once in the
    /// constructor.
    /// </summary>
    public class TypicalWorksheet
    {
        public const int FirstHeaderRow = 1;
        /// <summary>
        /// Column A: header rows hold the block identifier here and data rows hold the macro name.
        /// </summary>
        public const int MacroNameColumn = 1;
        public const int FirstUserDataColumnForTypicalX = 10;
        public const int NotSelectedColumnIndex = -1;
        /// <summary>
        /// A column-A value starting with this prefix marks a mode row, as IsModeSequence checks.
        /// </summary>
        public const string ModeIdentifier = "####";
        public string MacroDirectory { get; private set; }
        /// <summary>
        /// Row and column come from the application's active cell, the block lookup uses
        /// activeSheet, and the macro name and header comment are then read from this wrapper's
        /// Worksheet.
        /// </summary>
        public bool IsActiveCellPartNumberVariable(IWorksheet activeSheet)
        {
            var isPartNumberVariable = false;
            //determine active cell
            /*Get Typical identifier
             * Get typical worksheet (count number of header rows above the active cell)
             */
            IExcelRange selection = Worksheet.Application.ActiveCell;
            int row = selection.Row;
            // A null block means the row lies outside any typical block, and the method then
            // returns false.
            TypicalBlock typicalBlock = TypicalBlock.GetTypicalBlockForRow(activeSheet, row, TypicalSettings);
            if (typicalBlock != null)
            {
                IExcelRange partCell = typicalBlock.Worksheet.Cells[row, selection.Column];

                isPartNumberVariable = IsCellPartNumberVariable(partCell, typicalBlock.HeaderRow);
            }
            return isPartNumberVariable;
        }

        public string GetActiveCellText()
        {
            return TypicalBlock.GetValue(Worksheet.Application.ActiveCell);
        }

        public string GetMacroNameAtRow(int row)
        {
            return TypicalBlock.GetValue(Worksheet.Cells, row, MacroNameColumn);
        }

        /// <summary>
        /// Replaces any earlier comment, so a header cell holds exactly one part property id; a
        /// null cell is ignored.
        /// </summary>
        public void WritePartPropertyAsComment(IExcelRange oneCell, string propId)
        {
            if (oneCell != null)
            {
                oneCell.ClearComments();
                oneCell.AddComment(propId);
            }
        }

        /// <summary>
        /// Returns an empty string when the cell has no comment; the cell itself must not be null.
        /// </summary>
        public string ReadPartPropertyFromComment(IExcelRange oneCell)
        {
            var propertyToReturn = string.Empty;
            var comment = oneCell.Comment;
            if (comment != null)
            {
                propertyToReturn = comment.Text;
            }
            return propertyToReturn;
        }

        /// <summary>
        /// Example: for D12 under header row 5, the result is false if D12 is itself on row 5 or
        /// A12 has no macro name; otherwise it compares the comment on D5 with the part-number
        /// property id.
        /// </summary>
        public bool IsCellPartNumberVariable(IExcelRange partCell, int headerRow)
        {
            var partVariable = false;
            if (partCell == null)
            {
                return partVariable;
            }
            //Only one header, the first row is not relevant
            if (partCell.Row == headerRow)
            {
                return partVariable;
            }
            //Under the second header line there is no macro => no valid data => don't care
            var macro = GetMacroNameAtRow(partCell.Row);
            if (string.IsNullOrEmpty(macro))
            {
                return partVariable;
            }

            var comment = ReadPartPropertyFromComment(Worksheet.Cells[headerRow, partCell.Column]);
            partVariable = IsPartNumberVariable(comment);
            return partVariable;
        }

        public bool IsPartNumberVariable(string variableId)
        {
            return IsPartVariableMatching(variableId, PartNumberDataBlockItem.PartNumberPropertyId);
        }

        /// <summary>
        /// Null or empty ids never match; otherwise it is an exact == comparison.
        /// </summary>
        private static bool IsPartVariableMatching(string variableId, string variableIdToMatch)
        {
            bool partVariable = false;
            if (!string.IsNullOrEmpty(variableId))
            {
                if (variableIdToMatch == variableId)
                {
                    partVariable = true;
                }
            }
            return partVariable;
        }

        /// <summary>
        /// Example: A5 and A5:A8 qualify, while A1 (the header row) and A5:B5 (two columns) do not.
        /// </summary>
        public static bool IsMacroNameCell(IExcelRange range)
        {
            return 1 == range.Columns.Count && MacroNameColumn == range.Column && FirstHeaderRow < range.Row;
        }

        public IWorksheet Worksheet { get; private set; }

        public int LastUsedColumn { get; private set; }

        public int ColumnsCount { get; private set; }

        public int RowsCount { get; private set; }

        public ITypicalSettings TypicalSettings { get; private set; }

        /// <summary>
        /// Per-instance logger used when part blocks are bordered.
        /// </summary>
        private readonly ILog _logger = LogManager.GetLogger(typeof(TypicalWorksheet));

        public TypicalWorksheet(IWorksheet worksheet, ITypicalSettings settings)
        {
            TypicalSettings = settings;
            Worksheet = worksheet;
            // LastUsedColumn is the column count of UsedRange, and RowIsEmpty uses it as the width
            // of its range.
            LastUsedColumn = Worksheet.UsedRange.Columns.Count;
            ColumnsCount = Worksheet.Columns.Count;
            RowsCount = Worksheet.Rows.Count;
            MacroDirectory = settings.MacroDirectory;
        }

        /// <summary>
        /// True when row 1 is a header row carrying the identifier that is active for its
        /// structure.
        /// </summary>
        public bool Active
        {
            get
            {
                return IsHeaderRow(FirstHeaderRow);
            }
        }

        public TypicalBlockIdentifier GetTypicalBlockIdentifier(int row)
        {
            // Reads the displayed Text of column A rather than its value; the
            // TypicalBlockIdentifier constructor can throw ArgumentException, which callers catch.
            var cellContent = Worksheet.Cells[row, 1].Text;
            return new TypicalBlockIdentifier(cellContent);
        }

        /// <summary>
        /// Rows outside 1 to the sheet's current row count and rows whose identifier cannot be
        /// parsed both give false.
        /// </summary>
        public bool IsHeaderRow(int row)
        {
            if (row > Worksheet.Rows.Count || row < 1)
            {
                return false;
            }

            try
            {
                var identifier = GetTypicalBlockIdentifier(row);
                var activeIdentifier = TypicalSettings.TypicalWorksheetIdentifier;
                // Pro_Panel blocks are compared against the Pro_Panel identifier and every other
                // structure against the typical one.
                if (identifier.Structure == TypicalBlock.Structure.Pro_Panel)
                {
                    activeIdentifier = TypicalSettings.ProPanelWorksheetIdentifier;
                }

                if (identifier.IsActive(activeIdentifier))
                {
                    return true;
                }

            }
            catch (ArgumentException)
            {
            }
            return false;
        }

        /// <summary>
        /// Bounds are checked against the RowsCount snapshot from the constructor.
        /// </summary>
        public bool IsModeRow(int row)
        {
            if (row < 1)
            {
                return false;
            }
            if (row > RowsCount)
            {
                return false;
            }
            return IsModeSequence(TypicalBlock.GetValue(Worksheet.Cells, row, MacroNameColumn));
        }

        public static bool IsModeSequence(string cellValue)
        {
            // Example: "####Mode" is a mode sequence, while "###" and null are not; StartsWith
            // here uses the current culture's comparison.
            var isModeSequence = !string.IsNullOrEmpty(cellValue) && cellValue.Length >= ModeIdentifier.Length && cellValue.StartsWith(ModeIdentifier);
            return isModeSequence;
        }

        /// <summary>
        /// The range starts in column A and is LastUsedColumn wide; the row is empty only when
        /// every cell meets the COUNTIF criterion "&lt;&gt;*", so a single text cell makes it
        /// non-empty.
        /// </summary>
        public bool RowIsEmpty(int row)
        {
            var isRowEmpty = true;
            var cellsCount = LastUsedColumn;
            var cells = Worksheet.Cells[row, MacroNameColumn];
            if (cellsCount > 0)
            {
                cells = cells.Resize(cellsCount);
            }
            if (Worksheet.Application.WorksheetFunction.CountIf(cells, "<>*") != cellsCount)
            {
                isRowEmpty = false;
            }
            return isRowEmpty;
        }


        /// <summary>
        /// Checks the A1 identifier against one identifier whatever the block's structure; an empty
        /// identifier or an unparsable A1 gives false.
        /// </summary>
        public static bool IsTypicalWorksheet(IWorksheet worksheet, string activeTypicalIdentifier)
        {
            try
            {
                var typicalIdentifier = activeTypicalIdentifier;
                if (!string.IsNullOrEmpty(typicalIdentifier))
                {
                    var A1Value = TypicalBlock.GetValue(worksheet.Cells, FirstHeaderRow, MacroNameColumn);
                    var identifier = new TypicalBlockIdentifier(A1Value);
                    return identifier.IsActive(typicalIdentifier);
                }
            }
            catch (ArgumentException)
            {
            }
            return false;
        }

        public static bool IsTypicalLORDEMEXWorksheet(IWorksheet worksheet, string typicalLordemexIdentifier)
        {
            var result = false;
            if (string.IsNullOrEmpty(typicalLordemexIdentifier))
            {
                return result;
            }

            var A1Value = TypicalBlock.GetValue(worksheet.Cells, FirstHeaderRow, MacroNameColumn);
            try
            {
                var identifier = new TypicalBlockIdentifier(A1Value);
                // Pro_Panel sheets are excluded here even when their identifier would match.
                if (identifier.Structure != TypicalBlock.Structure.Pro_Panel && identifier.IsActive(typicalLordemexIdentifier))
                {
                    result = true;
                }
            }
            catch (ArgumentException)
            {
                return false;
            }
            return result;
        }


        /// <summary>
        /// Both identifiers must be non-empty; Pro_Panel sheets are matched against the Pro_Panel
        /// identifier and all others against the typical one. TypicalWorkbook.GetTypicalWorksheets
        /// uses this overload.
        /// </summary>
        public static bool IsTypicalWorksheet(IWorksheet worksheet, string typicalLordemexIdentifier, string typicalProPanelIdentifier)
        {
            {
                var result = false;
                if (string.IsNullOrEmpty(typicalLordemexIdentifier) || string.IsNullOrEmpty(typicalProPanelIdentifier))
                {
                    return result;
                }
                var A1Value = TypicalBlock.GetValue(worksheet.Cells, FirstHeaderRow, MacroNameColumn);
                try
                {
                    var identifier = new TypicalBlockIdentifier(A1Value);
                    if (identifier.Structure == TypicalBlock.Structure.Pro_Panel)
                    {
                        if (identifier.IsActive(typicalProPanelIdentifier))
                        {
                            result = true;
                        }
                    }
                    else if (identifier.IsActive(typicalLordemexIdentifier))
                    {
                        result = true;
                    }
                }
                catch (ArgumentException)
                {
                }
                return result;

            }
        }

        public void SetMacroCellStyle(IExcelRange selection, DisplayMacroData displayMacroData)
        {
            // Macro types without a case here leave the fill unchanged.
            switch (displayMacroData.Type)
            {
                case DisplayMacroData.MacroType.PageMacro:
                    selection.Interior.ColorIndex = ExcelColorIndex.Magenta;
                    break;
                case DisplayMacroData.MacroType.WindowMacro:
                    selection.Interior.ColorIndex = ExcelColorIndex.LightBlue;
                    break;
                case DisplayMacroData.MacroType.SymbolMacro:
                    selection.Interior.ColorIndex = ExcelColorIndex.Blue;
                    break;
            }
        }

        public void SetRowCellStyleToNone(int currentRow, int firstUserDataColumn, int maxColumn)
        {
            // Clears the fill of every cell in the row from firstUserDataColumn through maxColumn,
            // both included.
            var startCell = Worksheet.Range[currentRow, firstUserDataColumn];
            var endCell = Worksheet.Range[currentRow, maxColumn];
            var range = Worksheet.Range[startCell, endCell];
            // None is Excel's xlColorIndexNone and removes the fill.
            range.Interior.ColorIndex = ExcelColorIndex.None;
        }

        /// <summary>
        /// Any exception while reading Validation.Type counts as no validation, and a null cell
        /// gives false.
        /// </summary>
        public static bool HasValidation(IExcelRange cell)
        {
            try
            {
                if (cell != null)
                {
                    var type = cell.Validation.Type;
                    return true;
                }
            }
            catch (Exception)
            {
                //No validation - keep it silent
            }
            return false;
        }

        /// <summary>
        /// Priority per variable cell: formula gives light yellow, then validation gives yellow,
        /// then a variable whose NameInHeader is selected is coloured by setCellColorForFoundVar,
        /// and any other cell gets DisabledGreen.
        /// </summary>
        public void SetRowCellStyle(int currentRow, int headerRow, IEnumerable<TypicalVariable> typicalVariables, List<string> selectedVariables)
        {

            foreach (var typicalVariable in typicalVariables)
            {
                var hasRuleName = typicalVariable.HasRuleName;
                var cell = Worksheet.Cells[currentRow, typicalVariable.TypicalColumn];
                if (cell.HasFormula)
                {
                    cell.Interior.ColorIndex = ExcelColorIndex.LightYellow;
                }
                else
                {
                    if (HasValidation(cell))
                    {
                        cell.Interior.ColorIndex = ExcelColorIndex.Yellow;
                    }
                    else
                    {
                        if (selectedVariables.Contains(typicalVariable.NameInHeader))
                        {
                            setCellColorForFoundVar(typicalVariable, headerRow, ref cell, hasRuleName);
                        }
                        else
                        {
                            cell.Interior.ColorIndex = ExcelColorIndex.DisabledGreen;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Part properties get blue when the header comment names the part-number property and
        /// light blue otherwise; other variables get green with a rule and light green without.
        /// </summary>
        private void setCellColorForFoundVar(TypicalVariable typicalVariable, int headerRow, ref IExcelRange cell, bool hasRuleColumn)
        {
            if (typicalVariable.PartProperty)
            {
                var comment = ReadPartPropertyFromComment(Worksheet.Cells[headerRow, cell.Column]);
                if (IsPartNumberVariable(comment))
                {
                    cell.Interior.ColorIndex = ExcelColorIndex.Blue;
                }
                else
                {
                    cell.Interior.ColorIndex = ExcelColorIndex.LightBlue;
                }
            }
            else
            {
                if (hasRuleColumn)
                {
                    cell.Interior.ColorIndex = ExcelColorIndex.Green;
                }
                else
                {
                    cell.Interior.ColorIndex = ExcelColorIndex.LightGreen;
                }
            }
        }

        /// <summary>
        /// Draws medium solid left and right borders around each block, from the header row at
        /// column From to macroRow at column To; the block is logged first.
        /// </summary>
        public void SetBordersForPartDataBlocks(int typicalHeaderRow, int macroRow, List<PartDataBlock> partBlocks)
        {
            foreach (var partBlock in partBlocks)
            {
                partBlock.Dump(_logger);
                try
                {
                    var startCell = Worksheet.Cells[typicalHeaderRow, partBlock.From];
                    var endCell = Worksheet.Cells[macroRow, partBlock.To];
                    var range = Worksheet.Range[startCell, endCell];
                    range.Borders[BorderIndexes.ColoredEdgeLeft].LineStyle = LineStyle.Solid;
                    range.Borders[BorderIndexes.ColoredEdgeLeft].ColorIndex = -4105;
                    range.Borders[BorderIndexes.ColoredEdgeLeft].Weight = BorderWeight.Medium;
                    range.Borders[BorderIndexes.ColoredEdgeRight].LineStyle = LineStyle.Solid;
                    range.Borders[BorderIndexes.ColoredEdgeRight].ColorIndex = -4105;
                    range.Borders[BorderIndexes.ColoredEdgeRight].Weight = BorderWeight.Medium;
                }
                catch (InvalidPartNumberPositionException ipnpe)
                {
                    _logger.Error(ipnpe.Message);
                    continue;
                }
                catch (InvalidContinuityInPartBlockException icipbe)
                {
                    _logger.Error(icipbe.Message);
                    continue;
                }
            }
        }

        /// <summary>
        /// Walks the used rows: a header row switches the current block and emits its header text,
        /// while data rows at or after FirstUserDataRow that are not commented emit tab-separated
        /// text. Rows before the first header emit nothing.
        /// </summary>
        public string GetAsText()
        {
            var text = string.Empty;
            TypicalBlock block = null;
            var rowCache = new List<string>();

            foreach (IExcelRange row in Worksheet.UsedRange.Rows)
            {
                var rowNumber = row.Row;
                var variableRowAsText = string.Empty;
                if (IsHeaderRow(rowNumber))
                {
                    block = TypicalBlock.GetTypicalBlockForRow(Worksheet, rowNumber, TypicalSettings);
                    variableRowAsText = block.GetHeaderRowAsText();
                }
                else if ((block != null) && (rowNumber >= block.FirstUserDataRow) && (!block.RowIsCommented(rowNumber)))
                {
                    variableRowAsText = block.GetRowAsText(rowNumber);

                    // Blanks are filled from the previous emitted data row before the cache is
                    // updated, so for example "A\t\tC" after "A\tB\tC" becomes "A\tB\tC" and the
                    // filled row becomes the new cache.
                    variableRowAsText = ApplyRowCache(variableRowAsText, rowCache);

                    var splittedRow = variableRowAsText.Split(new char[] { '\t' });
                    UpdateRowCache(rowCache, splittedRow);
                }
                // Only non-empty lines are appended, each ending with Environment.NewLine.
                if (!string.IsNullOrEmpty(variableRowAsText))
                {
                    text += variableRowAsText + Environment.NewLine;
                }
            }

            return text;
        }

        /// <summary>
        /// Grows the cache to at least the row's length, then overwrites from index 0; entries
        /// beyond a shorter row stay from earlier rows, and the cache is not reset at a new header.
        /// </summary>
        private void UpdateRowCache(List<string> rowCache, string[] splittedRow)
        {
            int j = 0;
            foreach (var item in splittedRow)
            {
                if(rowCache.Count < splittedRow.Length)
                {
                    rowCache.Add(string.Empty);
                }
                rowCache[j] = item;
                j++;
            }
        }

        /// <summary>
        /// Empty input gives an empty string; every empty field whose index exists in the cache
        /// takes the cached value, and the fields are joined again with tabs.
        /// </summary>
        private string ApplyRowCache(string rowAsText, List<string> cache)
        {
            if (string.IsNullOrEmpty(rowAsText)) return "";

            var splittedRow = rowAsText.Split(new char[] { '\t' });
            var i = 0;
            foreach (var item in splittedRow)
            {
                if (string.IsNullOrEmpty(item) && cache.Count > i)
                {
                    splittedRow[i] = cache[i];
                }
                i++;
            }

            var joinedString = string.Join($"{'\t'}", splittedRow);

            return joinedString;
        }

        public void SetStructureColumnsVisibility(IColumnsVisibility columnsVisibility)
        {
            // Columns B through H, each hidden when its flag in columnsVisibility is false.
            Worksheet.Columns[2].Hidden = !columnsVisibility.FunctionalAssignment;
            Worksheet.Columns[3].Hidden = !columnsVisibility.HigherLevelFunction;
            Worksheet.Columns[4].Hidden = !columnsVisibility.InstallationSite;
            Worksheet.Columns[5].Hidden = !columnsVisibility.MountingLocation;
            Worksheet.Columns[6].Hidden = !columnsVisibility.HigherLevelFunctionNumber;
            Worksheet.Columns[7].Hidden = !columnsVisibility.DocumentType;
            Worksheet.Columns[8].Hidden = !columnsVisibility.UserDefined;
        }

        public void SetPlacementOptionsVisibility(PlacementOptions proPanelPlacingOption,
            int firstPlacementOptionColumn, int lastPlacementOptionColumn)
        {
            // The first column's Hidden value decides whether anything changes; the loop covers
            // firstPlacementOptionColumn up to but not including lastPlacementOptionColumn, so 5
            // and 8 touch columns 5, 6 and 7.
            bool state = proPanelPlacingOption == PlacementOptions.On;
            bool currentIstState = Worksheet.Columns[firstPlacementOptionColumn].Hidden;
            if (currentIstState != state)
            {
                for (var i = firstPlacementOptionColumn; i < lastPlacementOptionColumn; i++)
                {
                    Worksheet.Columns[i].Hidden = state;
                }
            }
        }
    }
}
