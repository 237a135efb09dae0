/*
 * Lists which worksheet columns in an inclusive range are hidden.
 */
using System.Collections.Generic;
using IxreVio.Excel.Interface;

namespace IxreVio.BusinnesLogic.TypicalConverters
{
    internal class WorksheetHiddenColumnsFinder
    {
        private IColumns _worksheetColumns;

        public WorksheetHiddenColumnsFinder(IColumns worksheetColumns)
        {
            _worksheetColumns = worksheetColumns;
        }

        /// <summary>
        /// Returns the matching column numbers in ascending order, and an empty list when from is
        /// greater than to.
        /// </summary>
        public List<int> GetHiddenColumns(int from, int to)
        {
            var hiddenColumns = new List<int>();
            for (var column = from; column <= to; column++)
                if (_worksheetColumns[column].Hidden)
                    hiddenColumns.Add(column);

            return hiddenColumns;
        }
    }
}
