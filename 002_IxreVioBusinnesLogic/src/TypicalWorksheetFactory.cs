/*
 * Builds a TypicalWorksheet for the given sheet and settings.
 */
using IxreVio.Common;
using IxreVio.Excel.Interface;

namespace IxreVio.BusinnesLogic
{
    public static class TypicalWorksheetFactory
    {
        public static TypicalWorksheet Build(IWorksheet worksheet, ITypicalSettings typicalSettings)
        {
            return new TypicalWorksheet(worksheet, typicalSettings);
        }
    }
}
