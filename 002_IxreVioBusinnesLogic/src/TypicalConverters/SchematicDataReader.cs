/*
 * Reads rows like its base class. For data cells flagged in the validation array, it passes the
 * text through TextReplacer.ReplaceSingleLowerQuoteCharWithComma. Header cells are unchanged.
 */
using IxreVio.Excel;

namespace IxreVio.BusinnesLogic.TypicalConverters
{
    internal class SchematicDataReader : TypicalWorksheetDataReader
    {
        private readonly bool[,] _cellsValidationData;

        public SchematicDataReader(int firstHeaderRow, object[,] values, bool[,] cellsValidationData) : base(firstHeaderRow, values)
        {
            _cellsValidationData = cellsValidationData;
        }

        protected override string GetDataRowTextValue(int row, int column)
        {
            var value = base.GetDataRowTextValue(row, column);

            // The array is indexed with the same 1-based row and column as the values, so it must
            // be at least as large.
            if (_cellsValidationData[row, column])
                value = TextReplacer.ReplaceSingleLowerQuoteCharWithComma(value);

            return value;
        }
    }
}
