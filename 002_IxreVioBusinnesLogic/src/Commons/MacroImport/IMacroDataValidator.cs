using System.Collections.Generic;
using Connector.Data;

namespace IxreVio.BusinnesLogic.Commons.MacroImport
{
    /// <summary>
    /// Checks a macro's texts before they go into the workbook (implemented by
    /// MacroDataExcelIntegrityChecker). (Written for the build: the first commit uses it but holds
    /// no copy.)
    /// </summary>
    public interface IMacroDataValidator
    {
        void ValidateTextsLength(List<PlaceholderData> placeholdersData, string macroName);
    }
}
