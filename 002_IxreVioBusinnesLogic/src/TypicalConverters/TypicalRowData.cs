/*
 * Holds one worksheet row's cell texts together with its worksheet row number, and gives 1-based
 * column access.
 */
using System;
using System.Collections.Generic;

namespace IxreVio.BusinnesLogic.TypicalConverters
{
    public class TypicalRowData
    {
        private readonly List<string> _rowData;

        public TypicalRowData(List<string> rowData, int row)
        {
            Row = row;
            _rowData = rowData;
        }

        public int Row { get; private set; }

        public int Columns
        {
            get { return _rowData.Count; }
        }

        /// <summary>
        /// Column 1 maps to list index 0. Column 0 or any column past Columns throws
        /// ArgumentOutOfRangeException, which names the valid range.
        /// </summary>
        public string ItemAt(int column)
        {
            try
            {
                return _rowData[column - 1];
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new ArgumentOutOfRangeException(string.Format("Item for given column: {0} does not exist in the range {1}-{2}", column, 1, _rowData.Count));
            }
        }
    }

}
