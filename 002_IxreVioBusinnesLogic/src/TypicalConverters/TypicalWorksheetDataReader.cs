/*
 * Converts a 1-based object[,] grid of cell values into a header row and data rows of strings.
 * Read must be called before HeaderRow or DataRows hold anything.
 */
using System.Collections.Generic;

namespace IxreVio.BusinnesLogic.TypicalConverters
{
    public class TypicalWorksheetDataReader
    {
        private readonly object[,] _values;
        private readonly int _firstHeaderRow;

        public TypicalWorksheetDataReader(int firstHeaderRow, object[,] values)
        {
            _firstHeaderRow = firstHeaderRow;
            _values = values;
        }

        public TypicalRowData HeaderRow { get; private set; }

        public List<TypicalRowData> DataRows { get; private set; }

        public virtual void Read()
        {
            HeaderRow = GetHeaderRow();
            DataRows = GetDataRows();
        }

        private TypicalRowData GetHeaderRow()
        {
            var headerRow = new List<string>();
            // The header ends at its first blank cell, so cells after a gap are ignored.
            for (int c = 1, len = _values.GetLength(1); c <= len; c++)
            {
                var cell = GetHeaderTextValue(_firstHeaderRow, c);
                if (string.IsNullOrEmpty(cell))
                    break;

                headerRow.Add(cell);
            }

            return new TypicalRowData(headerRow, _firstHeaderRow);
        }

        private List<TypicalRowData> GetDataRows()
        {
            var typicalRows = new List<TypicalRowData>();
            // Data rows always start at worksheet row 2, whatever firstHeaderRow is, and run to
            // the grid's last row.
            for (int rowNumber = 2, totalRows = _values.GetLength(0); rowNumber <= totalRows; rowNumber++)
            {
                var typicalRowValues = new List<string>();
                for (int c = 1, len = _values.GetLength(1); c <= len; c++)
                {
                    var cell = GetDataRowTextValue(rowNumber, c);
                    // A blank first cell drops the whole row. Other blank cells are kept as empty
                    // strings, so kept rows span the full grid width.
                    if (c == 1 && string.IsNullOrEmpty(cell))
                        break;

                    typicalRowValues.Add(cell);
                }

                if (typicalRowValues.Count >= 1)
                    typicalRows.Add(new TypicalRowData(typicalRowValues, rowNumber));
            }

            return typicalRows;
        }

        private string GetTextValue(int row, int column)
        {
            var value = _values[row, column];
            var stringValue = string.Empty;
            if (value != null)
                stringValue = value.ToString();

            return stringValue;
        }

        private string GetHeaderTextValue(int row, int column)
        {
            return GetTextValue(row, column);
        }

        /// <summary>
        /// SchematicDataReader overrides this hook to post-process data cells. Header cells never
        /// pass through it.
        /// </summary>
        protected virtual string GetDataRowTextValue(int row, int column)
        {
            return GetTextValue(row, column);
        }
    }
}
