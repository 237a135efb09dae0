namespace IxreVio.BusinnesLogic
{
    public static class TypicalBlockFactory
    {
        /// <summary>
        /// Always builds a Lordemex block first, even when the identifier turns out Extended or
        /// Pro_Panel. Any structure that is not Extended or Pro_Panel, including Invalid, falls
        /// back to Lordemex.
        /// </summary>
        public static TypicalBlock BuildTypicalBlock(TypicalWorksheet typicalWorksheet, int row = TypicalWorksheet.FirstHeaderRow)
        {
            TypicalBlock typicalBlock = new LordemexTypicalBlock(typicalWorksheet, row);
            var typicalBlockIdentifier = typicalWorksheet.GetTypicalBlockIdentifier(row);
            // GetTypicalBlockIdentifier is called with the same row, so the row has to hold a
            // header whose identifier parses.
            if (typicalBlockIdentifier.Structure == TypicalBlock.Structure.Extended)
            {
                typicalBlock = new ExtendedTypicalBlock(typicalWorksheet, row);
            }
            else if (typicalBlockIdentifier.Structure == TypicalBlock.Structure.Pro_Panel) 
            {
                typicalBlock = new ProPanelTypicalBlock(typicalWorksheet, row);
            }

            return typicalBlock;
        }
    }
}
