/*
 * Carries what SchematicXmlInstructionsCreator needs to know about one typical block. Structure
 * and the first user data row and column are fixed at construction. Page-structure bounds come
 * from TypicalBlock, and the representation and variant columns are constants.
 */
namespace IxreVio.BusinnesLogic.SchematicXmlData
{
    public class TypicalBlockXmlGeneratorFacade : ITypicalBlockXmlGeneratorFacade
    {
        public TypicalBlockXmlGeneratorFacade(TypicalBlock.Structure typicalStructure, int firstUserDataRow, int firstUserDataColumn)
        {
            Structure = typicalStructure;
            FirstUserDataRow = firstUserDataRow;
            FirstUserDataColumn = firstUserDataColumn;
        }

        public TypicalBlock.Structure Structure { get; }
        public int FirstUserDataRow { get; }
        public int FirstUserDataColumn { get; }
        /// <summary>
        /// Both bounds are read from TypicalBlock on each access instead of being stored.
        /// </summary>
        public int PageStructureStartColumn { get { return TypicalBlock.PageStructureStartColumn(); } }
        public int PageStructureEndColumn { get { return TypicalBlock.PageStructureEndColumn(); } }
        /// <summary>
        /// These are fixed column numbers, used only for Lordemex blocks to read the representation type
        /// (10) and the variant (11).
        /// </summary>
        public int RepresentationTypeColumn { get { return 10; } }
        public int VariantColumn { get { return 11; } }
    }
}
