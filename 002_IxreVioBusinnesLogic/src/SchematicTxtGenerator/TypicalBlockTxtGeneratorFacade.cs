/*
 * Adapts a TypicalBlock to ITypicalBlockTxtGeneratorFacade, so the text generator reads columns,
 * rows and the worksheet identifier through one interface. Each property reads the block on every
 * access instead of caching the value.
 */
namespace IxreVio.BusinnesLogic.SchematicTxtGenerator
{
    internal class TypicalBlockTxtGeneratorFacade : ITypicalBlockTxtGeneratorFacade
    {
        private TypicalBlock _typicalBlock;
        public TypicalBlockTxtGeneratorFacade(TypicalBlock typicalBlock)
        {
            _typicalBlock = typicalBlock;
        }
        public int RepresentationTypeColumn
        {
            get { return _typicalBlock.GetRtColumn(); }
        }
        public bool CheckIfIsCommentedRow(int row)
        {
            return _typicalBlock.RowIsCommented(row);
        }
        /// <summary>
        /// Hidden columns may range from column 2 up to the column before the constant first user
        /// data column; for example, a constant of 8 gives columns 2 through 7.
        /// </summary>
        public int FirstPossibleHiddenColumn
        {
            get { return 2; }
        }
        public int LastPossibleHiddenColumn
        {
            get { return _typicalBlock.FirstUserDataColumnConst() - 1; }
        }
        public int CommentColumn
        {
            get { return _typicalBlock.CommentColumn; }
        }
        public int FirstUserDataRow
        {
            get { return _typicalBlock.FirstUserDataRow; }
        }

        public int FirstUserDataColumn
        {
            get { return _typicalBlock.FirstUserDataColumn; }
        }

        public int FirstUserDataColumnConst
        {
            get { return _typicalBlock.FirstUserDataColumnConst(); }
        }
        public string TypicalWorksheetIdentifier
        {
            get { return _typicalBlock.TypicalWorksheet.TypicalSettings.TypicalWorksheetIdentifier; }
        }
    }
}
