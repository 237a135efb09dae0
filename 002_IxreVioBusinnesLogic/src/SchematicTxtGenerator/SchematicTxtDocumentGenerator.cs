/*
 * Turns a typical block's header row and data rows into tab-separated text, one line per row, each
 * ending in a tab and a newline. The header must be an active typical definition, and its first
 * cell is rewritten as the block and structure identifiers. Data rows skip commented rows and rows
 * above the first user data row, stop at a second header, blank hidden columns and shorten
 * representation types. Empty cells inherit from the previous written row, and line feeds become
 * character 4. Columns from the constant first user data column up to the actual one are dropped
 * from every line.
 */
using IxreVio.BusinnesLogic.Macro;
using IxreVio.BusinnesLogic.TypicalConverters;
using log4net;
using System;
using System.Collections.Generic;

namespace IxreVio.BusinnesLogic.SchematicTxtGenerator
{
    internal class SchematicTxtDocumentGenerator
    {
        private readonly ILog _logger = LogManager.GetLogger(typeof(SchematicTxtDocumentGenerator));
        /// <summary>
        /// Line feeds inside cell text are replaced with this character, so a multi-line cell stays
        /// on one output line.
        /// </summary>
        const char lineFeed = '\n';
        const char endOfTransmission = (char)4;
        private ITypicalBlockTxtGeneratorFacade _typicalBlockFacade;
        private List<int> _hiddenColumns;
        private List<int> _notUserDataColumns;

        public SchematicTxtDocumentGenerator(ITypicalBlockTxtGeneratorFacade typicalBlockFacade, List<int> hiddenColumns)
        {
            _typicalBlockFacade = typicalBlockFacade;
            _hiddenColumns = hiddenColumns;
            CollectUserNoDataColumns();
        }

        public string GenerateTypicalContent(TypicalRowData headerRow, List<TypicalRowData> dataRows)
        {
            var fileContent = GenerateTypicalHeaderContent(headerRow);
            // An empty header means the first cell is not an active typical definition, and in
            // that case no data rows are written.
            if (string.IsNullOrEmpty(fileContent))
            {
                _logger.Error("Worksheet has no typical header definition at [1,1]");
                return fileContent;
            }

            fileContent += GenerateTypicalDataContent(dataRows, headerRow.Columns);
            return fileContent;
        }
        private string GenerateTypicalHeaderContent(TypicalRowData headerRow)
        {
            var typicalIdentifierCellValue = headerRow.ItemAt(1);
            var fileHeaderContent = string.Empty;
            if (!IsHeaderRow(typicalIdentifierCellValue)) return fileHeaderContent;
            // The capacity argument only reserves space: the list starts empty, and the loop adds
            // one entry for each 1-based column.
            List<string> headerData = new List<string>(headerRow.Columns);
            for (var i = 1; i <= headerRow.Columns; ++i)
            {
                var cellValue = headerRow.ItemAt(i);

                if (IsColumnHidden(i))
                {
                    cellValue = string.Empty;
                }
                headerData.Add(cellValue);
            }
            // headerData[0] holds column 1, and it is replaced with the block identifier and the
            // structure identifier joined by a space.
            var typicalBlockIdentifier = new TypicalBlockIdentifier(headerData[0]);
            var newTypicalIdentifier = $"{typicalBlockIdentifier.BlockIdentifier} {typicalBlockIdentifier.StructureIdentifier}";
            headerData[0] = newTypicalIdentifier;
            headerData = RemoveUserNoDataColumns(headerData);
            fileHeaderContent = PrepareTabSeparatedDataRow(headerData);
            return fileHeaderContent;
        }

        private string GenerateTypicalDataContent(List<TypicalRowData> dataRows, int columnsCount)
        {
            var fileDataContent = string.Empty;
            // Before any row has been written, the previous row holds only nulls, so empty cells
            // in the first written row have nothing to inherit.
            var previousModifiedRowData = new TypicalRowData(new List<string>(new string[columnsCount]), -1);
            foreach (var dataRow in dataRows)
            {
                if (_typicalBlockFacade.CheckIfIsCommentedRow(dataRow.Row) || dataRow.Row < _typicalBlockFacade.FirstUserDataRow)
                {
                    continue;
                }

                var typicalIdentifierCellValue = dataRow.ItemAt(1);
                if (IsHeaderRow(typicalIdentifierCellValue))
                {
                    _logger.Error($"Source has additional typical definition in row {dataRow.Row}. Typical txt file generation is stopped.");
                    // A second active header ends generation: rows after it are not written, and
                    // rows already produced are kept.
                    break;
                }
                var dataRowForFile = new List<string>(columnsCount);
                dataRowForFile.Add(typicalIdentifierCellValue);

                for (var i = 2; i <= columnsCount; ++i)
                {

                    string cellValue = dataRow.ItemAt(i);
                    // The checks run in order: hidden wins over representation type, and only
                    // after both does an empty cell inherit from the previous written row.
                    if (IsColumnHidden(i))
                    {
                        cellValue = string.Empty;
                    }
                    else if (IsRepresentationTypeColumn(i))
                    {
                        var rtParser = new RtParser(cellValue);
                        cellValue = rtParser.GetAsShortName();
                    }
                    else if (string.IsNullOrEmpty(cellValue))
                    {
                        // The value comes from the previous row after that row's own processing,
                        // so a value trimmed or converted there carries down unchanged.
                        cellValue = previousModifiedRowData.ItemAt(i);
                    }
                    else
                    {
                        cellValue = cellValue.Trim();
                        cellValue = cellValue.Replace(lineFeed, endOfTransmission);
                    }
                    dataRowForFile.Add(cellValue);
                }
                // Saved before columns are removed, so inheritance keeps using full 1-based column
                // positions.
                previousModifiedRowData = new TypicalRowData(dataRowForFile, dataRow.Row);
                dataRowForFile = RemoveUserNoDataColumns(dataRowForFile);
                fileDataContent += PrepareTabSeparatedDataRow(dataRowForFile);

            }
            return fileDataContent;
        }

        private bool IsRepresentationTypeColumn(int column)
        {
            return column == _typicalBlockFacade.RepresentationTypeColumn;
        }

        private bool IsColumnHidden(int column)
        {
            return _hiddenColumns.Contains(column);
        }

        private void CollectUserNoDataColumns()
        {
            _notUserDataColumns = new List<int>();
            for (var i = _typicalBlockFacade.FirstUserDataColumnConst;
                i < _typicalBlockFacade.FirstUserDataColumn;
                ++i)
            {
                _notUserDataColumns.Add(i);
            }
        }
        /// <summary>
        /// Removes the contiguous block that starts at the first non-user-data column, clamped to
        /// the end of the row. Example: a constant first column of 8 and a first user data column
        /// of 10 give columns 8 and 9, so index 7 and count 2; a row of 8 entries then loses only
        /// entry 7.
        /// </summary>
        private List<string> RemoveUserNoDataColumns(List<string> dataRow)
        {
            var cleanedDataRow = new List<string>(dataRow);
            if (_notUserDataColumns.Count > 0)
            {
                var index = _notUserDataColumns[0] - 1;
                if (index >= cleanedDataRow.Count)
                {
                    _logger.Error($"User data column has invalid index and is out of range.");
                }
                else
                {
                    var count = _notUserDataColumns.Count;
                    var range = cleanedDataRow.Count - index;
                    if (count > range)
                    {
                        count = range;
                    }
                    cleanedDataRow.RemoveRange(index, count);
                }
            }
            return cleanedDataRow;
        }
        private bool IsHeaderRow(string macroColumnCellValue)
        {
            var isHeader = false;
            // Only cells that start with the worksheet identifier and parse as active count as
            // headers; a parse failure in TypicalBlockIdentifier is treated as not a header.
            if (macroColumnCellValue.StartsWith(_typicalBlockFacade.TypicalWorksheetIdentifier))
            {
                try
                {
                    var typicalIntroductionDefinition = new TypicalBlockIdentifier(macroColumnCellValue);

                    if (typicalIntroductionDefinition.IsActive(_typicalBlockFacade.TypicalWorksheetIdentifier))
                    {
                        isHeader = true;
                    }
                }
                catch (Exception)
                {
                }
            }
            return isHeader;
        }

        private string PrepareTabSeparatedDataRow(List<string> dataRow)
        {
            return string.Join("\t", dataRow) + "\t" + Environment.NewLine;
        }
    }
}
