/*
 * Gives the XML converter fixed column layout values for one typical structure; user data starts
 * at row 1, and the page structure columns come from TypicalBlock.
 */
using IxreVio.BusinnesLogic.SchematicXmlData;

namespace IxreVio.BusinnesLogic.SchematicXmlConverter
{
    public class TypicalBlockXmlConverterFacade : ITypicalBlockXmlGeneratorFacade
    {
        public TypicalBlockXmlConverterFacade(TypicalBlock.Structure typicalStructure)
        {
            Structure = typicalStructure;
            FirstUserDataRow = 1;
        }

        public TypicalBlock.Structure Structure { get; }

        public int FirstUserDataRow { get; }
        public int FirstUserDataColumn
        {
            get
            {
                // Lordemex starts user data at column 12 and every other structure at column 10,
                // which is also the representation type column.
                return Structure == TypicalBlock.Structure.Lordemex ? 12 : 10;
            }
        }

        public int PageStructureStartColumn
        {
            get { return TypicalBlock.PageStructureStartColumn(); }
        }

        public int PageStructureEndColumn
        {
            get { return TypicalBlock.PageStructureEndColumn(); }
        }

        public int RepresentationTypeColumn
        {
            get { return 10; }
        }

        public int VariantColumn
        {
            get
            {
                return 11;
            }
        }
    }
}
