/*
 * Wraps one block of a typical worksheet, a header row plus the rows below it, and maps macro data
 * onto it. The constructor reads the header to find the comment column and the last user data
 * column. Derived classes supply the first user data column, the representation type and variant
 * columns, and any extra special columns. Adding or updating a macro row runs with the Excel UI
 * disabled: it styles the macro cell, adds a header column for each variable not yet present,
 * builds part-data blocks, and sets borders, validation lists and cell styles. Other methods read
 * rows back as MacroInfo, part-data blocks or tab-separated text, and only rule columns are cached
 * per block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Connector;
using Connector.Data;
using Connector.Macro;
using IxreVio.BusinnesLogic.Commons;
using IxreVio.BusinnesLogic.Macro;
using IxreVio.BusinnesLogic.PlaceholderRecordCache;
using IxreVio.Common;
using IxreVio.Excel;
using IxreVio.Excel.Enumerations;
using IxreVio.Excel.Interface;
using log4net;

namespace IxreVio.BusinnesLogic
{
    /// <summary>
    /// Derived classes define where user data starts and which columns hold the representation type
    /// and variant. They return -1 from GetRtColumn or GetVariantColumn when the block has no such
    /// column, and the readers at the end of the class then fall back to default values.
    /// </summary>
    public abstract class TypicalBlock
    {

        /// <summary>
        /// Used in three ways: a header cell whose whole text is this marks the comment column, a
        /// comment cell whose whole text is this marks a row as commented, and a macro name
        /// starting with it also comments the row out. It is also skipped as a special header
        /// before user data.
        /// </summary>
        public const string CommentColumnIdentifier = "!";
        /// <summary>
        /// Columns 2 through 9 are the page-structure columns read by GetStructureColumns, which
        /// gives eight tab-separated fields per row.
        /// </summary>
        private const int FunctionAssignmentColumn = 2;
        private const int PageNameColumn = 9;
        /// <summary>
        /// Column 1 holds the macro name on each data row. The value 1 is also used as the relative
        /// row index when cells are read through a single-row range.
        /// </summary>
        protected const int MacroColumn = 1;

        private readonly IExcelApplication _excel;
        /// <summary>
        /// Created lazily by GetTypicalWorkbook and reused when the records cache is built.
        /// </summary>
        private TypicalWorkbook _typicalWorkbook;

        public enum Structure
        {
            Invalid = -1,
            None = 0,
            Standard = 1,
            Kks = 6,
            Extended = 7,
            Lordemex = 8,
            Pro_Panel = 9,
        }

        #region Properties

        public TypicalWorksheet TypicalWorksheet { get; private set; }
        public IWorksheet Worksheet { get; private set; }

        /// <summary>
        /// 1-based sheet row of the block's header; every header lookup and the comment-column scan
        /// read this row.
        /// </summary>
        public int HeaderRow { get; private set; }
        public TypicalBlockIdentifier BlockIdentifier { get; private set; }

        /// <summary>
        /// Column whose header cell is exactly "!", or -1 when the header has none; it is computed
        /// once in the constructor.
        /// </summary>
        public int CommentColumn { get; protected set; }




        /// <summary>
        /// Clamps only to the derived constant, without skipping X, Y or "!" headers, so the result
        /// may point at one of those special columns. It is recomputed from the sheet on each read.
        /// </summary>
        public int FirstUserDataColumn
        {
            get { return GetFirstUserDataColumn(false); }
        }
        public int FirstUserDataRow => GetFirstUserDataRow();

        #endregion

        /// <summary>
        /// GetFirstUserDataColumnConst is the lowest column user data may start in.
        /// GetFirstUserDataColumnAsString returns either a visible-column ordinal as digits or a
        /// column letter, as resolved by FindFirstUserDataColumn.
        /// </summary>
        protected abstract int GetFirstUserDataColumnConst();
        protected abstract string GetFirstUserDataColumnAsString();
        protected abstract int GetFirstUserDataRow();
        /// <summary>
        /// Called after InsertVariables has placed the variable columns in the header and before
        /// part blocks are built.
        /// </summary>
        protected abstract void FillSpecialColumns(int row, DisplayMacroData displayMacroData);
        /// <summary>
        /// Return -1 when the block has no such column; GetRtAtRow and GetVariantAtRow then return
        /// default values.
        /// </summary>
        public abstract int GetRtColumn();
        public abstract int GetVariantColumn();

        #region typicalBlockFactory

        /// <summary>
        /// Returns null for a null sheet or for a row outside 1..Rows.Count. The row is only
        /// range-checked: the block is always built with header row 1, through TypicalBlockFactory,
        /// from a new TypicalWorksheet wrapping the sheet.
        /// </summary>
        public static TypicalBlock GetTypicalBlockForRow(IWorksheet worksheet, int row, ITypicalSettings settings)
        {
            if (worksheet == null)
            {
                return null;
            }
            if (row > worksheet.Rows.Count)
            {
                return null;
            }

            if (row < 1)
            {
                return null;
            }

            return TypicalBlockFactory.BuildTypicalBlock(new TypicalWorksheet(worksheet, settings), 1);
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor, needed for derived classes.
        /// </summary>
        protected TypicalBlock(TypicalWorksheet typicalWorksheet, int headerRow)
        {
            // These three are set first because GetCommentColumn and GetLastUserDataColumn read
            // the worksheet and header row. Both also reach the abstract column methods, so
            // overrides run before the derived constructor body and must not depend on fields it
            // sets.
            TypicalWorksheet = typicalWorksheet;
            Worksheet = typicalWorksheet.Worksheet;
            HeaderRow = headerRow;

            BlockIdentifier = typicalWorksheet.GetTypicalBlockIdentifier(headerRow);
            CommentColumn = GetCommentColumn();
            // Kept for ExcelUserInterfaceDisabler and for reading the active cell in
            // SelectedMacro.
            _excel = Worksheet.Parent.Application;

            // Fixed for the life of the block, so header columns added later by InsertVariables do
            // not extend the range GetRowAsText writes.
            LastUserDataColumn = GetLastUserDataColumn(headerRow);
        }
        #endregion

        private int GetLastUserDataColumn(int headerRow)
        {
            // Finds a header cell whose whole value is empty and takes the column before it. For
            // example, names in columns 1 to 12 and an empty cell in 13 give 12.
            return Worksheet.Rows[headerRow].Find(string.Empty, LookAt.xlWhole, FindLookIn.xlValues)
                .Column - 1;
        }
        private int LastUserDataColumn { get; set; }


        protected int GetCommentColumn()
        {
            // Reads the used range once as an array and indexes it by sheet row and column; a null
            // entry counts as empty text.
            var usedRange = Worksheet.UsedRangeArray;

            // The scan starts at the first data column without skipping special headers, so a "!"
            // header just before user data is still found. The first match wins.
            for (int col = GetFirstUserDataColumn(false); col <= TypicalWorksheet.LastUsedColumn; col++)
            {
                var cellValue = "";
                if (usedRange[HeaderRow, col] != null)
                {
                    cellValue = usedRange[HeaderRow, col].ToString();
                }
                if (cellValue.Equals(CommentColumnIdentifier))
                {
                    return col;
                }
            }
            return -1;
        }
        private string GetVariableNameAtColumn(int column)
        {
            return GetValue(Worksheet.Cells, HeaderRow, column);
        }







        /// <summary>
        /// A row is commented out when the macro name text begins with "!". An empty cell reads as
        /// an empty string and so is not commented.
        /// </summary>
        private bool IsMacroNameValueCommented(int row)
        {
            return GetValue(Worksheet.Cells, row, MacroColumn).StartsWith("!"); // MakroNameColumImmer 1
        }
        
        /// <summary>
        /// Resolves the configured start through FindFirstUserDataColumn, where a numeric setting
        /// is mapped through the visible column order, then raises it to at least
        /// GetFirstPossibleUserDataColumn. Example: setting "3" with column 2 hidden maps to column
        /// 4. With a constant of 5, X in header column 5 and "!" in 6, the floor is 7, so 7 is
        /// returned.
        /// </summary>
        protected int GetFirstUserDataColumn(bool checkSpecialColumns = true)
        {
            bool checkForVisibleColumn;
            int column = FindFirstUserDataColumn(out checkForVisibleColumn);
            if (checkForVisibleColumn)
            {
                column = GetVisibleColumn(column);
            }
            int firstPossibleColumn = GetFirstPossibleUserDataColumn(checkSpecialColumns);
            if (column < firstPossibleColumn)
            {
                column = firstPossibleColumn;
            }
            return column;
        }



        /// <summary>
        /// A digit string is a 1-based ordinal among visible columns and throws
        /// ApplicationException when it exceeds the sheet's column count. Any other text is taken
        /// as a column reference and resolved through a whole-column range such as "E:E".
        /// </summary>
        private int FindFirstUserDataColumn(out bool checkForVisibleColumn)
        {
            string firstDataColumn = GetFirstUserDataColumnAsString();
            int column;
            bool isNumber = int.TryParse(firstDataColumn, out column);
            checkForVisibleColumn = false;
            if (isNumber)
            {
                if (column > TypicalWorksheet.ColumnsCount)
                {
                    throw new ApplicationException();
                }
                checkForVisibleColumn = true;
                return column;
            }
            return Worksheet.Range[$"{firstDataColumn}:{firstDataColumn}"].Column;
        }
        private int GetFirstPossibleUserDataColumn(bool checkSpecialColumns = true)
        {
            // Starts at the derived constant and steps right past header cells reading X, Y or "!"
            // (letters matched case-insensitively). It takes at most three steps, and each marker
            // matches at most once because it is removed from the list when matched. A non-special
            // cell stops further movement. Example: headers "y", "X", "Data" from the constant
            // give constant + 2.
            int column = GetFirstUserDataColumnConst();
            if (checkSpecialColumns)
            {
                var specialList = new List<string> { "X", "Y", CommentColumnIdentifier };
                int count = specialList.Count;
                for (int i = 0; i < count; i++)
                {
                    string cellValue = GetValue(Worksheet.Cells, HeaderRow, column).ToUpper();
                    if (specialList.Contains(cellValue))
                    {
                        column++;
                        specialList.Remove(cellValue);
                    }
                }
            }
            return column;
        }

        // Ermittelt die Spalte die an nth in der sichtbaren Tabellenreihenfolge steht.
        public int GetVisibleColumn(int visibleColumn)
        {
            // Counts non-hidden columns from column 1 and returns the index where the count
            // reaches visibleColumn. For example, with columns 2 and 3 hidden, visibleColumn 3
            // returns 5. If the count is never reached, the sheet's last column index is returned.
            if (visibleColumn > Worksheet.Columns.Count)
            {
                throw new ArgumentOutOfRangeException("visibleColumn");
            }
            int result = Worksheet.Columns.Count;
            int curVisibleColIndex = 0;
            for (int i = 1; i <= Worksheet.Columns.Count; i++)
            {
                if (!Worksheet.Columns[i].Hidden)
                {
                    curVisibleColIndex++;
                }
                if (curVisibleColIndex == visibleColumn)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }
        public int FindEmptyColumnInHeader()
        {
            // Delegates to TypicalWorkbook.FindFirstEmtpyColumnInRow, starting at
            // FirstUserDataColumn; the returned column is where InsertVariables places a new
            // variable.
            return TypicalWorkbook.FindFirstEmtpyColumnInRow(Worksheet, HeaderRow, FirstUserDataColumn);
        }

        protected int FindVariableInHeader(string variableName)
        {
            int column = 0;
            IExcelRange searchRange;
            // The search range starts one column left of user data because Find begins after a
            // range's first cell. This way the first user data column is examined first.
            searchRange = Worksheet.Cells[HeaderRow, FirstUserDataColumn - 1];
            int count = Worksheet.Columns.Count - (FirstUserDataColumn - 1);
            if (count > 0)
            {
                searchRange = searchRange.Resize(count);
            }

            var replacer = new ExcelPatternReplacer();
            string pattern = replacer.Replace(variableName);

            // Matches the whole cell text against formulas, not displayed values. It returns 0
            // when nothing matches, and callers treat 0 as "not in the header".
            IExcelRange range = searchRange.Find(pattern, LookAt.xlWhole, FindLookIn.xlFormulas);
            if (range != null)
            {
                column = range.Column;
            }
            return column;
        }
        protected bool ColumnIsValid(int column)
        {
           // 1-based column within the sheet; guards the header writes and style calls below.
           return (column > 0) && (column <= Worksheet.Columns.Count);
        }

        // funktion muß typical block unabhängig sein!!!
        protected List<TypicalVariable> InsertVariables(IEnumerable<MacroVariable> variablesData)
        {
            // Maps each macro variable to its header column by full name and appends a new header
            // column when the name is missing. Part-property variables also get their property id
            // stored as a header-cell comment, which CreatePartDataBlocks, AddPartRow and
            // ReadPartDataBlock read back. When no valid empty column exists nothing is written,
            // yet the variable still records that column.
            var result = new List<TypicalVariable>();
            foreach (var variable in variablesData)
            {
                string columnName = variable.GetFullName();

                int column = FindVariableInHeader(columnName);

                var typVar = new TypicalVariable(columnName, variable);
                if (column == 0)
                {
                    column = FindEmptyColumnInHeader();
                    AddVariableToHeader(column, typVar.NameInHeader);
                }

                if (typVar.PartProperty)
                {
                    // The invariant culture keeps the id free of locale formatting, so
                    // int.TryParse in AddPartRow can read it back.
                    AddVariableIdToHeader(column, variable.GerPropertyId().ToString(CultureInfo.InvariantCulture));
                }
                typVar.TypicalColumn = column;
                result.Add(typVar);
            }
            return result;
        }
        private void AddVariableToHeader(int column, string variable)
        {
            if (ColumnIsValid(column))
            {
                // Text format is set before the value so Excel stores the name as text rather than
                // converting it to a number or date.
                Worksheet.Cells[HeaderRow, column].NumberFormat = "@";
                Worksheet.Cells[HeaderRow, column].Value = variable;
                SetVariableCellStyle(HeaderRow, column);
            }
        }
        private void AddVariableIdToHeader(int column, string id)
        {
            if (ColumnIsValid(column))
            {
                TypicalWorksheet.WritePartPropertyAsComment(Worksheet.Cells[HeaderRow, column], id);
                SetPartVariableCellStyle(HeaderRow, column);
            }
        }
        /// <summary>
        /// Variable header style: text rotated 90 degrees, bold red font, solid light-green fill,
        /// no diagonals, and thin borders on the left, top and bottom.
        /// </summary>
        private void SetVariableCellStyle(int row, int column)
        {
            if (ColumnIsValid(column) && (RowIsValid(row)))
            {
                IExcelRange range = Worksheet.Cells[row, column];
                range.Orientation = 90;
                range.Font.ColorIndex = ExcelColorIndex.Red;
                range.Font.Bold = true;
                range.Borders[BorderIndexes.xlDiagonalDown].LineStyle = LineStyle.xlLineStyleNone;
                range.Borders[BorderIndexes.xlDiagonalUp].LineStyle = LineStyle.xlLineStyleNone;
                range.VerticalAlignment = VerticalAlign.xlVAlignBottom;
                range.HorizontalAlignment = HorizontalAlignments.SXlCenter;
                range.Interior.ColorIndex = ExcelColorIndex.LightGreen;
                range.Interior.Pattern = Pattern.xlPatternSolid;

                IExcelBorder border = range.Borders[BorderIndexes.ColoredEdgeLeft];
                border.LineStyle = LineStyle.Solid;
                border.Weight = BorderWeight.xlThin;
                border.ColorIndex = -4105;

                border = range.Borders[BorderIndexes.ColoredEdgeTop];
                border.LineStyle = LineStyle.Solid;
                border.Weight = BorderWeight.xlThin;
                border.ColorIndex = -4105;

                border = range.Borders[BorderIndexes.ColoredEdgeBottom];
                border.LineStyle = LineStyle.Solid;
                border.Weight = BorderWeight.xlThin;
                border.ColorIndex = -4105;
            }
        }
        private void SetPartVariableCellStyle(int row, int column)
        {
            if (ColumnIsValid(column) && (RowIsValid(row)))
            {
                IExcelRange range = Worksheet.Cells[row, column];
                range.Orientation = 90;
                range.Font.ColorIndex = ExcelColorIndex.Black;
                range.Font.Bold = true;
                // Runs after the property comment has been written and reads it back. The
                // part-number column is filled blue; other part-property columns are filled light
                // blue.
                string prop = TypicalWorksheet.ReadPartPropertyFromComment(range);
                if (TypicalWorksheet.IsPartNumberVariable(prop))
                {
                    range.Interior.ColorIndex = ExcelColorIndex.Blue;
                }
                else
                {
                    range.Interior.ColorIndex = ExcelColorIndex.LightBlue;
                }
            }
        }
        private bool RowIsValid(int row)
        {
            return (0 < row) && (row <= Worksheet.Rows.Count);
        }

        public bool RowIsCommented(int row)
        {
            // An out-of-range row counts as commented, so callers skip it. Otherwise a row is
            // commented when its comment-column cell is exactly "!" or, failing that, when the
            // macro name starts with "!".
            if (!RowIsValid(row))
            {
                return true;
            }
            if (HasCommentColumn())
            {
                string comment = GetValue(Worksheet.Cells, row, CommentColumn);
                if (!string.IsNullOrEmpty(comment) && comment.Equals(CommentColumnIdentifier))
                {
                    return true;
                }
            }
            return IsMacroNameValueCommented(row);
        }
        private bool HasCommentColumn()
        {
            return CommentColumn > 0;
        }

        /// <summary>
        /// Per-block cache from rule name to header columns, filled by GetRuleColumns. It is never
        /// cleared, so header edits made after the first lookup of a name are not reflected.
        /// </summary>
        public Dictionary<string, List<int>> RuleColumns = new Dictionary<string, List<int>>();
        public List<int> GetRuleColumns(string ruleName)
        {
            // A cached list is returned as the same instance, so a caller that modifies it also
            // modifies the cache.
            if (RuleColumns.ContainsKey(ruleName))
            {
                return RuleColumns[ruleName];
            }
            var colList = new List<int>();
            // An empty name yields a fresh empty list that is not cached.
            if (string.IsNullOrEmpty(ruleName))
            {
                return colList;
            }
            // Scans header columns from FirstUserDataColumn to the last used column, skipping
            // empty and "!" headers. It keeps those whose rule name, as parsed by
            // TypicalVariable.GetRuleName, equals ruleName exactly.
            for (int col = FirstUserDataColumn; col <= TypicalWorksheet.LastUsedColumn; col++)
            {
                string headerText = GetValue(Worksheet.Cells, HeaderRow, col);
                if (!string.IsNullOrEmpty(headerText) && !headerText.Equals(CommentColumnIdentifier))  // "!" keine Leerzeichen bitte Formel verwendet es
                {
                    string rname = TypicalVariable.GetRuleName(headerText);
                    if (!string.IsNullOrEmpty(rname) && rname.Equals(ruleName))
                    {
                        colList.Add(col);
                    }
                }
            }
            RuleColumns.Add(ruleName, colList);
            return colList;
        }
        #region MacroRowAdd
        /// <summary>
        /// Order matters. Header columns must exist before part blocks and validation can find
        /// them. Row styles are cleared from the first user data column to the last used column
        /// before the final styling, so earlier formatting on a reused row does not remain. Excel's
        /// UI stays disabled for the whole sequence and is restored when the using block disposes.
        /// </summary>
        public virtual void AddMacroRowWithColoring(int row, DisplayMacroData displayMacroData)
        {
            using (var unused = new ExcelUserInterfaceDisabler(_excel))
            {
                TypicalWorksheet.SetMacroCellStyle(Worksheet.Cells[row, MacroColumn], displayMacroData); // Makroname verarbeiten

                var variablesInHeader = InsertVariables(displayMacroData.VariablesEx);

                FillSpecialColumns(row, displayMacroData);
                var partDataBlocks = CreatePartDataBlocks(row, displayMacroData);
                // A failure while drawing part-block borders is logged and swallowed, so
                // validation and styling still run.
                try
                {
                    TypicalWorksheet.SetBordersForPartDataBlocks(HeaderRow, row, partDataBlocks);
                }
                catch (Exception e)
                {
                    _logger.Error($"Exception while setting borders for part data: {e.Message} ");
                }

                AddValidationForVariables(displayMacroData, row, variablesInHeader);
                TypicalWorksheet.SetRowCellStyleToNone(row, FirstUserDataColumn, TypicalWorksheet.LastUsedColumn);

                var selectedVariableNames = displayMacroData.GetSelectedVariableNames();
                TypicalWorksheet.SetRowCellStyle(row, HeaderRow, variablesInHeader, selectedVariableNames);
            }
        }



        private TypicalWorkbook GetTypicalWorkbook()
        {
            // Built on first use from the sheet's parent workbook and the block's settings, then
            // reused.
            if (_typicalWorkbook == null)
            {
                _typicalWorkbook = TypicalWorkbookFactory.Build(TypicalWorksheet.Worksheet.Parent, TypicalWorksheet.TypicalSettings);
            }
            return _typicalWorkbook;
        }
        private string GetMacroNameCellText(int row)
        {
            return TypicalWorksheet.GetMacroNameAtRow(row);
        }
        
        
        
        /// <summary>
        /// Only placeholder variables are touched. A selected one gets a record keyed by macro
        /// name, representation type, variant and variable name. An existing record is updated with
        /// the current value set; otherwise a new one is added and its returned name is used. The
        /// cell then gets a list validation that refers to that record, plus the selected value. An
        /// unselected placeholder has its validation removed, which also drops it from
        /// GetPlaceholderValueSets.
        /// </summary>
        protected void AddValidationForVariables(DisplayMacroData displayMacroData, int row, List<TypicalVariable> variablesInHeader)
        {
            List<string> selectedVariableNames = displayMacroData.GetSelectedVariableNames();
            foreach (var typVariable in variablesInHeader)
            {
                if (typVariable.PlaceholderNameVariable)
                {
                    var cell = Worksheet.Cells[row, typVariable.TypicalColumn];
                    if (selectedVariableNames.Contains(typVariable.NameInHeader))
                    {
                        List<string> valueSet = displayMacroData.GetValueSetsForPlaceholder(typVariable.NameInHeader);
                        var recordsCache = RecordsCacheFactory.Build(GetTypicalWorkbook());
                        string recordId = RecordIdFactory.Build(GetMacroNameCellText(row), displayMacroData.RepresentationTypeAsEnum, displayMacroData.VariantAsEnum, typVariable.NameInHeader).GetId();

                        string recordName = recordsCache.FindRecord(recordId);
                        if (string.IsNullOrEmpty(recordName))
                        {
                            recordName = recordsCache.AddRecord(recordId, valueSet);
                        }
                        else
                        {
                            recordsCache.UpdateRecord(recordId, valueSet);
                        }

                        var cellWithValidation = new CellWithValidation(cell, valueSet);
                        cellWithValidation.AddDataValidationReferencedList(recordName);
                        string selectedValue = displayMacroData.GetSelectedValueSetForPlaceholder(typVariable.NameInHeader);
                        cellWithValidation.SetValue(selectedValue);
                    }
                    else
                    {
                        cell.Validation.Delete();
                    }
                }
            }
        }
        #endregion
        public void AddPartNumber(IExcelRange dropCell, string partNumber)
        {
            // A null or empty part number leaves the cell untouched. Otherwise the value is
            // written and the font reset to plain black.
            if (string.IsNullOrEmpty(partNumber))
            {
                return;
            }
            Worksheet.Cells[dropCell.Row, dropCell.Column].Value = partNumber;
            IExcelRange pnCell = Worksheet.Cells[dropCell.Row, dropCell.Column];
            pnCell.Font.ColorIndex = ExcelColorIndex.Black;
            pnCell.Font.Bold = false;
        }
        public void AddPartRow(IExcelRange dropCell, PartData partData)
        {
            // Fills property columns to the right of the part-number cell. Each header must carry
            // a part-property comment. The walk stops at the first header without one, at the next
            // part-number column, or at the first empty header column. Example: a part number in
            // column 10, property ids 5 and 7 in columns 11 and 12, and a part-number header in 13
            // cause only columns 11 and 12 to be written.
            if (partData == null)
            {
                return;
            }

            AddPartNumber(dropCell, partData.PartNumber);

            int row = dropCell.Row;
            int firstProp = dropCell.Column + 1;
            int emptyCol = FindEmptyColumnInHeader();
            for (int i = firstProp; i < emptyCol; i++)
            {
                string prop = TypicalWorksheet.ReadPartPropertyFromComment(Worksheet.Cells[HeaderRow, i]);
                if (string.IsNullOrEmpty(prop) || TypicalWorksheet.IsPartNumberVariable(prop))
                {
                    break;
                }
                int iProp = 0;
                // Only numeric property ids present in the part data are written. Other cells keep
                // their value but still get the plain black font.
                if (int.TryParse(prop, out iProp))
                {
                    if (partData.MDPropertiesToValues.ContainsKey(iProp))
                    {
                        string propVal = partData.MDPropertiesToValues[iProp];
                        Worksheet.Cells[row, i].Value = propVal;
                    }
                }

                IExcelRange cell = Worksheet.Cells[row, i];
                cell.Font.ColorIndex = ExcelColorIndex.Black;
                cell.Font.Bold = false;
            }
        }

       









        






        private readonly ILog _logger = LogManager.GetLogger(typeof(TypicalBlock));
        /// <summary>
        /// Groups part-reference variables in the order of VariablesEx, not column order. A
        /// part-number variable closes the current block and opens a new one, and each following
        /// property variable joins the open block. Skipped are variables missing from the header,
        /// those whose header cell has no property comment, and properties that come before the
        /// first part number. Example: PN1, P1, P2, PN2, P3 yields two blocks, PN1 with P1 and P2,
        /// and PN2 with P3.
        /// </summary>
        private List<PartDataBlock> CreatePartDataBlocks(int macroRow, DisplayMacroData displayMacroData)
        {
            var result = new List<PartDataBlock>();

            PartDataBlock partDataBlock = null;
            foreach (var variable in displayMacroData.VariablesEx)
            {
                if (variable.IsPartReferenceVariable())
                {
                    string variableName = variable.GetFullName();
                    int column = FindVariableInHeader(variableName);
                    if (column == 0)
                    {
                        continue;
                    }

                    IExcelRange headerCell = Worksheet.Cells[HeaderRow, column];
                    // Relative A1 address, without dollar signs.
                    string cellAddress = headerCell.GetAddress(false, false);

                    bool hasFormula = headerCell.HasFormula;
                    
                    string comment = TypicalWorksheet.ReadPartPropertyFromComment(headerCell);
                    if (string.IsNullOrEmpty(comment))
                    {
                        continue;
                    }

                    if (TypicalWorksheet.IsPartNumberVariable(comment)) // ist die PartNumberSpalte
                    {
                        var placement = new MacroPlacement(Worksheet.Name, displayMacroData.FileName, macroRow);
                        var dataItem = new PartNumberDataBlockItem(variableName, column, cellAddress, hasFormula);
                        var newPartDataBlock = new PartDataBlock(placement, dataItem);
                        if (partDataBlock == null)
                        {
                            partDataBlock = newPartDataBlock;
                        }
                        else
                        {
                            result.Add(partDataBlock);
                            partDataBlock = newPartDataBlock;
                        }
                    }
                    else // ist eine Part Eigenschaftsspalte
                    {
                        if (partDataBlock == null) // die Property Spalte steht nicht im Anschluss an einer Spalte für die PartNr
                        {
                            continue;
                        }

                        partDataBlock.AddVariable(variableName, column, cellAddress, hasFormula);
                    }
                }
            }
            // The last open block is only added here, after the loop.
            if (partDataBlock != null)
            {
                result.Add(partDataBlock);
            }
            return result;
        }

        /// <summary>
        /// Reads back what AddPartRow writes: the part-number cell's value and header name, plus
        /// the property columns to its right, stopping under the same rules. The placement uses the
        /// macro name found on the cell's row and the cell's own sheet name.
        /// </summary>
        public PartDataBlock ReadPartDataBlock(IExcelRange partNumberCell)
        {
            string variableName = GetVariableNameAtColumn(partNumberCell.Column);
            string macroName = TypicalWorksheet.GetMacroNameAtRow(partNumberCell.Row);
            string cellAddress = partNumberCell.GetAddress(false, false);

            string cellValue = GetValue(partNumberCell);
            var dataItem = new PartNumberDataBlockItem(variableName, partNumberCell.Column, cellAddress, partNumberCell.HasFormula)
            { Value = cellValue };
            var dataBlock = new PartDataBlock(new MacroPlacement(partNumberCell.Parent.Name, macroName, partNumberCell.Row), dataItem);
            int firstProp = partNumberCell.Column + 1;
            int emptyCol = FindEmptyColumnInHeader();
            for (int column = firstProp; column < emptyCol; column++)
            {
                IExcelRange headerCell = Worksheet.Cells[HeaderRow, column];
                string prop = TypicalWorksheet.ReadPartPropertyFromComment(headerCell);
                if (string.IsNullOrEmpty(prop) || TypicalWorksheet.IsPartNumberVariable(prop))
                {
                    break;
                }

                string variableProperyName = GetVariableNameAtColumn(headerCell.Column);
                IExcelRange cell = Worksheet.Cells[partNumberCell.Row, column];
                var dataItemProp = new PartDataBlockItem(variableProperyName, prop, column, cell.Address, cell.HasFormula)
                { Value = GetValue(cell) };
                dataBlock.AddVariable(dataItemProp);
            }
            return dataBlock;
        }

        #region MakroRowUpdate

        public void UpdateMacroRow(int cellRow, DisplayMacroData displayMacroData)
        {
            // Updating reruns the full add sequence on the row.
            AddMacroRowWithColoring(cellRow, displayMacroData);
        }

        #endregion

        #region CellHandling

        public List<IExcelRange> GetSelectedCells()
        {
            var result = new List<IExcelRange>();
            // Takes cells from the application's current selection, dropping null entries and
            // duplicates as judged by IExcelRange equality.
            foreach (IExcelRange cell in Worksheet.Application.Selection.Cells)
            {
                if ((cell != null) && !result.Contains(cell))
                {
                    result.Add(cell);
                }
            }
            return result;
        }

        public List<IExcelRange> GetAllCellsWithPartNumbers()
        {
            var allCells = new List<IExcelRange>();
            // Collects every cell of the used range, then filters it down to part-number cells.
            foreach (IExcelRange cell in Worksheet.UsedRange.Cells)
            {
                if (!allCells.Contains(cell))
                {
                    allCells.Add(cell);
                }
            }
            return FindCellsWithPartNumbers(allCells);
        }

        public List<IExcelRange> FindCellsWithPartNumbers(List<IExcelRange> listCells)
        {
            // Keeps non-empty cells outside the header row whose column
            // TypicalWorksheet.IsCellPartNumberVariable accepts for this header row. Nulls and
            // duplicates are dropped.
            var result = new List<IExcelRange>();
            foreach (IExcelRange cell in listCells)
            {
                if (cell != null)
                {
                    if ((cell.Row != HeaderRow) && (!result.Contains(cell)))
                    {
                        if (!string.IsNullOrEmpty(GetValue(cell)))
                        {
                            if (!TypicalWorksheet.IsCellPartNumberVariable(cell, HeaderRow))
                            {
                                continue;
                            }
                            result.Add(cell);
                        }
                    }
                }
            }
            return result;
        }

        #endregion


        public static string GetValue(IExcelRange range, int row, int column)
        {
            // Reads the cell at row and column relative to range. For cells filled yellow, the
            // text is passed through TextReplacer.ReplaceSingleLowerQuoteCharWithComma.
            IExcelRange cell = range.Cells[row, column];
            string value = GetValue(cell);
            if (cell.Interior.ColorIndex == ExcelColorIndex.Yellow)
            {
                value = TextReplacer.ReplaceSingleLowerQuoteCharWithComma(value);
            }
            return value;
        }

        public static string GetValue(IExcelRange oneCell)
        {
            // A null cell or null value gives an empty string, so callers can test with
            // string.IsNullOrEmpty instead of checking for null.
            var result = string.Empty;
            if (oneCell != null)
            {
                dynamic value = oneCell.Value;
                if (value != null)
                {
                    result = value.ToString();
                }
            }
            return result;
        }

        #region MacroData





        public MacroInfo GetMacroInfoAtRow(int row)
        {
            // Builds MacroInfo for a row. An empty macro name gives a default MacroInfo. A name
            // whose expanded path under the macro directory does not exist gives one holding only
            // that path. Only for an existing file are the representation type, variant and
            // placeholder values read.
            var result = new MacroInfo();
            var sheet = Worksheet;
            IExcelRange macroNameCell = sheet.Cells[row, MacroColumn];

            if (!sheet.Name.Equals(Worksheet.Name))
            {
                return new MacroInfo(string.Empty);
            }

            string name = GetValue(macroNameCell);
            if (!string.IsNullOrEmpty(name))
            {
                var fileSystemService = new FileSystemService();

                var displayMacroData = new DisplayMacroData(fileSystemService);

                string macroFullName = displayMacroData.ExpandMacroName(TypicalWorksheet.MacroDirectory, name);
                result = new MacroInfo(macroFullName);
                if (!File.Exists(macroFullName))
                {
                    return result;
                }

                result.RepresentationType = GetRtAtRow(row);
                result.Variant = GetVariantAtRow(row);

                var list = GetPlaceholderValueSets(row);
                result.Variables.AddRange(list);
            }
            return result;
        }



        private IEnumerable<VariableInfo> GetPlaceholderValueSets(int row)
        {
            // Collects the name and value of each cell in the row range with data validation and a
            // non-empty header; these are the placeholder cells given list validation by
            // AddValidationForVariables. The count is last used minus first plus one, e.g. first 5
            // and last 12 give 8.
            var result = new List<VariableInfo>();



            int firstUserDataColumn = FirstUserDataColumn;
            int lastUsedColumn = TypicalWorksheet.LastUsedColumn;

            if (firstUserDataColumn > 1)
            {
                IExcelRange range = Worksheet.Cells[row, firstUserDataColumn];
                int count = lastUsedColumn - (firstUserDataColumn - 1);
                if (count > 0)
                {
                    range = range.Resize(count);
                }
                foreach (IExcelRange cell in range.Cells)
                {
                    if (TypicalWorksheet.HasValidation(cell))
                    {
                        string value = GetValue(cell);
                        string variableName = GetValue(Worksheet.Cells, HeaderRow, cell.Column);
                        if (!string.IsNullOrEmpty(variableName))
                        {
                            var info = new VariableInfo { Name = variableName, Value = value };
                            result.Add(info);
                        }
                    }
                }
            }
            return result;
        }
        #endregion
        /// <summary>
        /// Reads the row of Excel's active cell at access time, so each read can return a different
        /// macro.
        /// </summary>
        public MacroInfo SelectedMacro => GetMacroInfoAtRow(_excel.ActiveCell.Row);


        public string GetRowAsText(int row)
        {
            // Rows with a blank macro name give an empty string. Otherwise the text is
            // tab-separated: the macro name, the fixed data from GetFixedData, then each user data
            // column up to LastUserDataColumn, each field followed by a tab.
            string rowText = string.Empty;

            if (!string.IsNullOrEmpty(GetValue(Worksheet.Cells, row, MacroColumn).Trim()))
            {
                rowText = GetRowAsTextInternal(row, FirstUserDataColumn);
            }
            return rowText;
        }
        private string GetRowAsTextInternal(int row, int startColumn)
        {
            var rowText = string.Empty;
            if (row == HeaderRow)
            {
                // Instead of a macro name, the header row starts with the block identifier and
                // structure identifier separated by a space.
                rowText += $"{BlockIdentifier.BlockIdentifier} {BlockIdentifier.StructureIdentifier}\t";
            }
            else
            {
                rowText += $"{GetValue(Worksheet.Cells, row, MacroColumn)}\t"; 
            }
            rowText += GetFixedData(row);

            IExcelRange rowRange = Worksheet.Rows[row];
            for (int column = startColumn; column <= LastUserDataColumn; column++)
            {
                // Row index 1 within the single-row range is this row itself.
                rowText += GetValue(rowRange.Cells, MacroColumn, column);
                rowText = rowText.Replace('\n', '\u0004');
                rowText += "\t";
            }
            return rowText;
        }

        /// <summary>
        /// Derived blocks may override this to supply other fixed columns between the macro name
        /// and user data; by default it returns the page-structure columns.
        /// </summary>
        protected virtual string GetFixedData(int row)
        {
             return GetStructureColumns(row);
        }

        protected string GetStructureColumns(int row)
        {
            string rowText = string.Empty;
            IExcelRange rowRange = Worksheet.Rows[row];
            for (int j = PageStructureStartColumn(); j <= PageStructureEndColumn(); j++)
            {
                // Hidden structure columns still contribute an empty field and its tab, so the
                // field count stays at eight for columns 2 to 9.
                if (!Worksheet.Columns[j].Hidden)
                {
                    rowText += GetValue(rowRange.Cells, 1, j);
                }
                rowText += "\t";
            }
            return rowText;
        }

        public string GetHeaderRowAsText()
        {
            return GetRowAsTextInternal(HeaderRow, FirstUserDataColumn);
        }

        public static int PageStructureStartColumn()
        {
            return FunctionAssignmentColumn;
        }

        public static int PageStructureEndColumn()
        {
            return PageNameColumn;
        }

        public int FirstUserDataColumnConst()
        {
            return GetFirstUserDataColumnConst();
        }

        private RepresentationType GetRtAtRow(int row)
        {
            int rtColumn = GetRtColumn();
            // -1 means there is no representation type column, so a default RepresentationType is
            // returned. Otherwise the cell text is parsed by RtParser and reduced to its short
            // name.
            if (rtColumn == -1)
            {
               return new RepresentationType();
            }
            var parser = new RtParser(GetValue(Worksheet.Cells[row, rtColumn]));
            return new RepresentationType(parser.GetAsShortName());
        }

        private Variant GetVariantAtRow(int row)
        {
            var result = new Variant();
            int variantColumn = GetVariantColumn();
            if (variantColumn == -1)
            {
                return result;
            }
            string value = GetValue(Worksheet.Cells[row, variantColumn]);
            // Only a single-character cell becomes a Variant; empty or longer text gives the
            // default.
            if (value.Length == 1)
            {
                result = new Variant(value[0]);
            }
            return result;
        }
    }
}
