/*
 * Writes macro data into a worksheet. InsertMacroFileInformation puts a display string into a
 * target cell. InsertMacro hands the target row to the block that
 * TypicalBlock.GetTypicalBlockForRow finds for the sheet, which adds a macro row with coloring. An
 * ArgumentException from that step is shown to the user through IUserDecider instead of being
 * passed on.
 */
using IxreVio.BusinnesLogic.Commons;
using IxreVio.Common;
using IxreVio.Excel.Interface;
using System;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic
{
    public class InsertMacroService : IInsertMacroService
    {
        /// <summary>
        /// Macrodateiinformation eintragen
        /// </summary>
        /// <param name="targetCell">Zielzelle</param>
        /// <param name="macroFileInformation">Anzeigeinformation</param>
        public void InsertMacroFileInformation(IExcelRange targetCell,string macroFileInformation)
        {
            // A null or empty string leaves the cell's current value as it is instead of clearing
            // it.
            if (!string.IsNullOrEmpty(macroFileInformation))
            {
                targetCell.Value = macroFileInformation;
            }
        }

        /// <summary>
        /// Makro in Worksheet einfügen
        /// </summary>
        /// <param name="targetCell">Zielzelle</param>
        /// <param name="activeSheet">Tabelle</param>
        /// <param name="displayMacroData">Anzeigedaten</param>
        /// <param name="settings">IxreVio Konfiguration</param>
        /// <param name="userDecider">Nutzerausgabe</param>
        public void InsertMacro(IExcelRange targetCell,IWorksheet activeSheet,DisplayMacroData displayMacroData,ITypicalSettings settings,IUserDecider userDecider)
        {
            if (displayMacroData==null)
            {
                return;
            }
            var range = targetCell;
            // Only a target in the first column is handled. Any other column returns without
            // changing the sheet.
            if (range.Column != 1)
            {
                return;
            }
            var rowNumber = range.Row;
            var typicalBlock = TypicalBlock.GetTypicalBlockForRow(activeSheet, rowNumber,settings);
            try
            {
                // If no block is found for the row, the null-conditional call does nothing and no
                // message is shown.
                typicalBlock?.AddMacroRowWithColoring(rowNumber, displayMacroData);
            }
            catch (ArgumentException error)
            {
                // Only ArgumentException is caught here; any other exception type propagates to
                // the caller.
                userDecider.ShowExceptionEx(error.Message);
            }
        }
    }
}
