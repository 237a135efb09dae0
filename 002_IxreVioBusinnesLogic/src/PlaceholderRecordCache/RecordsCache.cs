/*
 * Wraps a RecordsWorksheet and forwards lookups, additions, updates and clean-up to it, keeping
 * that worksheet's workbook from construction. AddRecord looks the name up first and asks the
 * worksheet to add it only when no formula comes back, so adding the same name twice returns the
 * existing formula.
 */
using System.Collections.Generic;

namespace IxreVio.BusinnesLogic.PlaceholderRecordCache
{
    public class RecordsCache : IRecordsCache
    {
        public readonly TypicalWorkbook _typicalWbk;
        private readonly RecordsWorksheet _wks;

        public RecordsCache(RecordsWorksheet wks)
        {
            _wks = wks;
            _typicalWbk = _wks.GetTypicaWorkbook();
        }

        public string BuildRecordName(RecordId recordId)
        {
            return recordId.GetId();
        }

        public string FindRecord(string recordName)
        {
            return _wks.FindRecord(recordName);
        }

        public string AddRecord(string recordName, List<string> validationData)
        {
            var formula = FindRecord(recordName);
            if (!string.IsNullOrEmpty(formula))
            {
                return formula;
            }

            formula = AddRecordInternal(recordName, validationData);
            return formula;
        }

        private string AddRecordInternal(string recordName, List<string> validationData)
        {
            return _wks.AddRecord(recordName, validationData);
        }

        public void RemoveUnusedRecords()
        {
            // Asks the worksheet for its workbook anew instead of using the stored field, then
            // lets the worksheet drop records not among the used formulas.
            var usedFormulas = _wks.GetTypicaWorkbook().GetUsedFormulas();

            _wks.RemoveUnusedRecords(usedFormulas);
        }

        public void Clear()
        {
            _wks.Clear();
        }

        public void UpdateRecord(string recordName, IList<string> valueSets)
        {
            // The workbook's named range for the formula found now is cleared before the worksheet
            // rewrites the record's values.
            _typicalWbk.ClearNamedRange(FindRecord(recordName));
            _wks.UpdateRecord(recordName, valueSets);
        }
    }
}
