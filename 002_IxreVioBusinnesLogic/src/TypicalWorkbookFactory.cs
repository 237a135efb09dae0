/*
 * Builds a TypicalWorkbook, so the constructor's ArgumentException applies to non-typical
 * workbooks.
 */
using IxreVio.Common;
using IxreVio.Excel.Interface;
using IxreVio.BusinnesLogic.Exceptions;

namespace IxreVio.BusinnesLogic
{
    public static class TypicalWorkbookFactory
    {
        public static TypicalWorkbook Build(IWorkbook workbook, ITypicalSettings settings)
        {
            return new TypicalWorkbook(workbook, settings);
        }
    }
}
