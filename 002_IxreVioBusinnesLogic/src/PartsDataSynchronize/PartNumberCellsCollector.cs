/*
 * Finds part-number cells in typical worksheets, both for synchronization and for the part
 * selection dialog. Each worksheet method builds a TypicalBlock through TypicalBlockFactory with
 * argument 1 and pairs it with the matching cells, so callers get the block they need to write
 * results back. The selection-based methods start from the block's selected cells. The GetData
 * overloads scan a whole worksheet or every typical in a workbook, and throw ArgumentException
 * when nothing is found.
 */
using IxreVio.BusinnesLogic.Exceptions;
using IxreVio.Common;
using IxreVio.Excel.Interface;
using IxreVio.Resources;
using System;
using System.Collections.Generic;

namespace IxreVio.BusinnesLogic.PartsDataSynchronize
{
    public class PartNumberCellsCollector
    {
        public static bool IsAnyPartNumberCellSelected(IWorksheet activeWorksheet, ITypicalSettings typicalSettings)
        {
            TypicalWorksheet typicalWorksheet = new TypicalWorksheet(activeWorksheet, typicalSettings);
            PartNumberCellsCollector collector = new PartNumberCellsCollector();

            // When nothing is selected, GetSelectedData returns a default pair whose list is null,
            // so this null check is what covers an empty selection.
            List<IExcelRange> selectedData = collector.GetSelectedData(typicalWorksheet).Value;
            return (selectedData != null && selectedData.Count > 0);
        }
        public KeyValuePair<TypicalBlock, List<IExcelRange>> GetSelectedData(TypicalWorksheet typicalWorksheet)
        {
            // In the default pair both Key and Value are null, and callers test Value for null to
            // detect that nothing was selected.
            KeyValuePair<TypicalBlock, List<IExcelRange>> data = new KeyValuePair<TypicalBlock, List<IExcelRange>>();

            TypicalBlock typicalBlock = TypicalBlockFactory.BuildTypicalBlock(typicalWorksheet, 1);
            List<IExcelRange> selectedCells = typicalBlock.GetSelectedCells();
            if (selectedCells.Count > 0)
            {
                List<IExcelRange> cellsWithPartNumbers = typicalBlock.FindCellsWithPartNumbers(selectedCells);
                data = new KeyValuePair<TypicalBlock, List<IExcelRange>>(typicalBlock, cellsWithPartNumbers);
            }
            return data;
        }

        public KeyValuePair<TypicalBlock, IExcelRange> GetSelectedCellForPartSelectionDialog(TypicalWorksheet typicalWorksheet)
        {
            TypicalBlock typicalBlock = TypicalBlockFactory.BuildTypicalBlock(typicalWorksheet, 1);
            List<IExcelRange> selectedCells = typicalBlock.GetSelectedCells();

            // Exactly one selected cell is expected: more than one throws here, and the active
            // cell must also be a part-number variable.
            if (selectedCells.Count > 1)
            {
                throw new InvalidPartNumberCellException(Strings.SelectOnlyOneCellWithPartNumber);
            }
            if (!typicalWorksheet.IsActiveCellPartNumberVariable(typicalWorksheet.Worksheet))
            {
                throw new InvalidPartNumberCellException(Strings.SelectePartNumberVariable);
            }
            return new KeyValuePair<TypicalBlock, IExcelRange>(typicalBlock, selectedCells[0]);
        }

        public KeyValuePair<TypicalBlock, List<IExcelRange>> GetData(TypicalWorksheet typicalWorksheet)
        {
            TypicalBlock typicalBlock = TypicalBlockFactory.BuildTypicalBlock(typicalWorksheet, 1);
            List<IExcelRange> cellsWithPartNumbers = typicalBlock.GetAllCellsWithPartNumbers();
            // A worksheet without part-number cells throws rather than returning an empty list,
            // and the workbook overload relies on this to skip such sheets.
            if (cellsWithPartNumbers.Count == 0) throw new ArgumentException(Strings.WorksheetHasNoPartNumberVariables);

            return new KeyValuePair<TypicalBlock, List<IExcelRange>>(typicalBlock, cellsWithPartNumbers);
        }
        public List<KeyValuePair<TypicalBlock, List<IExcelRange>>> GetData(TypicalWorkbook typicalWorkbook)
        {
            List<KeyValuePair<TypicalBlock, List<IExcelRange>>> data = new List<KeyValuePair<TypicalBlock, List<IExcelRange>>>();
            foreach (TypicalWorksheet typicalWorksheet in typicalWorkbook.GetTypicals())
            {
                try
                {
                    KeyValuePair<TypicalBlock, List<IExcelRange>> dataFromWorksheet = GetData(typicalWorksheet);
                    data.Add(dataFromWorksheet);
                }
                catch (Exception) { }
            }
            // Every exception from a single worksheet is swallowed, so the workbook as a whole
            // fails only when no typical yields any cells.
            if (data.Count == 0)
            {
                throw new ArgumentException(Strings.WorkbookHasNoPartNumberVariables);
            }
            return data;
        }
    }
}
