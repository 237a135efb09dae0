/*
 * Pairs a row number with a name string; both values are fixed once the constructor has set them.
 */
namespace IxreVio.BusinnesLogic.PlaceholderRecordCache
{
    internal class RecordRow
    {
        public int Number { get; private set; }
        public string UniqeName { get; private set; }

        public RecordRow(int number, string uniqeName)
        {
            Number = number;
            UniqeName = uniqeName;
        }
    }
}
