/*
 * Builds typical text file output from worksheets and a project path, returned as a string.
 */
using IxreVio.Excel.Interface;
using System.Collections.Generic;

namespace IxreVio.BusinnesLogic
{
    public interface ITypicalTextFileGenerator
    {
        string GenerateTypicalTextFile(List<IWorksheet> worksheets, string projectPath);
    }
}
