/*
 * Creates a records cache bound to the records worksheet that the given typical workbook supplies.
 */
using System.Windows.Forms;
using IxreVio.BusinnesLogic.Exceptions;
using Strings = IxreVio.Resources.Strings;

namespace IxreVio.BusinnesLogic.PlaceholderRecordCache
{
    public class RecordsCacheFactory
    {
        public static RecordsCache Build(TypicalWorkbook wbk)
        {
            return new RecordsCache(wbk.GetRecordsWorksheet());
        }
    }
}
