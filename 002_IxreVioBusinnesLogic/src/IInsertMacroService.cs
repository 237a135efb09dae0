/*
 * Contract for writing macro data into worksheet cells. It can write a macro file information
 * string, or a whole macro using typical settings and a user decider.
 */
using IxreVio.BusinnesLogic.Commons;
using IxreVio.Common;
using IxreVio.Excel.Interface;

namespace IxreVio.BusinnesLogic
{
    public interface IInsertMacroService
    {
        void InsertMacroFileInformation(IExcelRange targetCell, string macroFileInformation);
        void InsertMacro(IExcelRange targetCell, IWorksheet activeSheet, DisplayMacroData displayMacroData, ITypicalSettings settings, IUserDecider userDecider);
    }
}
