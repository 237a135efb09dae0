/*
 * Finds the comment column, which is the first header cell equal to "!". It then marks a data row
 * as commented if that column holds "!" or if the row's first cell starts with "!".
 */
using System.Collections.Generic;
using IxreVio.BusinnesLogic.TypicalConverters;

namespace IxreVio.BusinnesLogic
{
    public class TypicalCommentColumnFinder
    {
        private readonly int _startSearchFromColumn;
        private readonly List<TypicalRowData> _dataRows;

        public TypicalCommentColumnFinder(int firstUserDataColumn, TypicalRowData headerRow, List<TypicalRowData> dataRows)
        {
            _startSearchFromColumn = firstUserDataColumn;
            _dataRows = dataRows;

            CommentColumn = FindCommentColumn(headerRow);
        }

        /// <summary>
        /// A row missing from the data list counts as commented; if several rows have the same
        /// number, the first match is used.
        /// </summary>
        public bool IsRowCommented(int nRow)
        {
            bool result = false;
            TypicalRowData dataRow = _dataRows.Find(macroRow => macroRow.Row == nRow);

            if (dataRow == null)
            {
                result = true;
                return result;
            }

            // The column is checked only if it was found and lies within this row's width; for
            // example, comment column 5 in a row of 4 columns falls through to the first-column
            // test.
            if (CommentColumn != -1 && CommentColumn <= dataRow.Columns)
            {
                if (dataRow.ItemAt(CommentColumn).Equals("!"))
                {
                    result = true;
                }
            }

            if (!result && dataRow.ItemAt(1).StartsWith("!"))
            {
                result = true;
            }

            return result;
        }

        public int CommentColumn { get; }

        private int FindCommentColumn(TypicalRowData headerRowData)
        {
            int result = -1;

            // The search starts at the first user data column and includes the last header column;
            // -1 means no header cell equals "!".
            for (int i = _startSearchFromColumn; i <= headerRowData.Columns; ++i)
            {
                if (headerRowData.ItemAt(i).Equals("!"))
                {
                    result = i;
                    break;
                }
            }
            return result;
        }
    }
}
