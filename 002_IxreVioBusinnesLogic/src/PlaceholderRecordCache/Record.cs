/*
 * Holds a worksheet range together with the id string it was created with; both are set once in
 * the constructor.
 */
using IxreVio.Excel.Interface;

namespace IxreVio.BusinnesLogic.PlaceholderRecordCache
{
    internal class Record
    {
        public string Id { get; private set; }
        public IExcelRange Range { get; private set; }

        public Record(string id, IExcelRange rowRange)
        {
            Id = id;
            Range = rowRange;
        }
    }
}
