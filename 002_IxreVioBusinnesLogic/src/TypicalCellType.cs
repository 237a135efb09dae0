/*
 * A cell counts as holding a value set list when its background is yellow.
 */
using IxreVio.Excel;
using IxreVio.Excel.Interface;

namespace IxreVio.BusinnesLogic
{
    internal class TypicalCellType
    {
        public static bool CellContainsValueSetList(IExcelRange cell)
        {
            return cell.Interior.ColorIndex == ExcelColorIndex.Yellow;
        }
    }
}
