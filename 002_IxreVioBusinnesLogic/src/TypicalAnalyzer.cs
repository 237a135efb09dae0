/*
 * Base state for walking a typical block's worksheet one row at a time. It keeps a row cursor that
 * starts below the header row and can be reset, and it uses the size of the block's used range as
 * its bounds.
 */
using IxreVio.Excel.Interface;

namespace IxreVio.BusinnesLogic
{
    public class TypicalAnalyzer
    {
        private const int FirstHeaderRow = 1;

        protected int CurrentRow = 2;
        protected int MaxRow;
        protected int MaxColumn;
        public TypicalBlock TypicalBlock;

        protected TypicalWorksheet TypicalWorksheet;

        public TypicalAnalyzer(TypicalWorksheet typicalWorksheet, TypicalBlock typicalBlock)
        {
            this.TypicalWorksheet = typicalWorksheet;
            this.TypicalBlock = typicalBlock;
            MaxRow = this.TypicalBlock.Worksheet.UsedRange.Rows.Count;
            MaxColumn = this.TypicalBlock.Worksheet.UsedRange.Columns.Count;
            this.Worksheet = typicalWorksheet.Worksheet;
        }

        protected IWorksheet Worksheet { get; private set; }

        public virtual void Reset()
        {
            // Row 2 is the row right after FirstHeaderRow.
            CurrentRow = 2;
        }
    }
}
