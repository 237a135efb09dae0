/*
 * Exposes a typical block's structure together with the row and column positions the XML schematic
 * generator reads, including the page structure column range, the representation type column and
 * the variant column.
 */
using IxreVio.BusinnesLogic.Commons;

namespace IxreVio.BusinnesLogic.SchematicXmlData
{
    /// <summary>
    /// Provides access to columns for schematic generator.
    /// </summary>
    public interface ITypicalBlockXmlGeneratorFacade
    {
        TypicalBlock.Structure Structure { get; }
        int FirstUserDataRow { get; }
        int FirstUserDataColumn { get; }
        int PageStructureStartColumn { get; }
        int PageStructureEndColumn { get; }
        int RepresentationTypeColumn { get; }
        int VariantColumn { get; }
    }
}
