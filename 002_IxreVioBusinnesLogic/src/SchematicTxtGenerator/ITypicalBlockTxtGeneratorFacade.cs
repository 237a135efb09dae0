/*
 * Internal, so only code in this assembly can implement or use it. It gives the txt schematic
 * generator its comment, hidden-range, representation type and user-data positions, a check for
 * commented rows and the typical worksheet identifier.
 */
namespace IxreVio.BusinnesLogic.SchematicTxtGenerator
{
    /// <summary>
    /// Provides access to columns for schematic generator.
    /// </summary>
    internal interface ITypicalBlockTxtGeneratorFacade
    {
        int CommentColumn { get; }
        bool CheckIfIsCommentedRow(int row);

        int FirstPossibleHiddenColumn { get; }
        int LastPossibleHiddenColumn { get; }
        int RepresentationTypeColumn { get; }
        int FirstUserDataRow { get; }

        int FirstUserDataColumn { get; }
        int FirstUserDataColumnConst { get; }

        string TypicalWorksheetIdentifier { get; }
    }
}
