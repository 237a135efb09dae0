using IxreVio.Excel.Interface;

namespace IxreVio.BusinnesLogic.TypicalConverters
{
    internal class CellsValidationDataFactory
    {
        public static bool[,] Build(IExcelRange range)
        {
            return GetCellsValidationData(range);
        }

        /// <summary>
        /// The array has one extra row and column so the 1-based cell position within the range can
        /// index it directly, and index 0 stays unused.
        /// </summary>
        private static bool[,] GetCellsValidationData(IExcelRange range)
        {
            var cellsWithValidationData = new bool[range.Rows.Count + 1, range.Columns.Count + 1];

            // The cell's Row and Column are taken relative to the first row and column of the range,
            // so a range that does not begin at A1 still fits the array.
            foreach (var cell in range)
                if (TypicalCellType.CellContainsValueSetList(cell))
                    cellsWithValidationData[cell.Row - range.Row + 1, cell.Column - range.Column + 1] = true;

            return cellsWithValidationData;
        }
    }
}
