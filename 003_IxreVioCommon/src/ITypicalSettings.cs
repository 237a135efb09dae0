namespace IxreVio.Common
{
    /// <summary>
    /// Where typical worksheets are recognised and where their user data begins: the block
    /// identifier in column A of a header row ("TYPICAL LORDEMEX"), the first data row and the
    /// first data column (a column letter, or a number counted over visible columns).
    /// </summary>
    public interface ITypicalSettings
    {
        string TypicalWorksheetIdentifier { get; }

        string ProPanelWorksheetIdentifier { get; }

        int FirstUserDataRow { get; }

        string FirstUserDataColumn { get; }

        int FirstUserProPanelDataRow { get; }

        string FirstUserProPanelDataColumn { get; }

        string MacroDirectory { get; }
    }
}
