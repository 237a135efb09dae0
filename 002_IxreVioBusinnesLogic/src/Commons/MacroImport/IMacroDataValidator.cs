using System.Collections.Generic;
using Connector.Data;

namespace IxreVio.BusinnesLogic.Commons.MacroImport
{
    /// <summary>
    /// Checks a macro's texts before they go into the workbook (implemented by
    /// MacroDataExcelIntegrityChecker).
    /// </summary>
    public interface IMacroDataValidator
    {
        void ValidateTextsLength(List<PlaceholderData> placeholdersData, string macroName);
    }
}
