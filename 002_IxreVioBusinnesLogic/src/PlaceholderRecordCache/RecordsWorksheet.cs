/*
 * Keeps records on one worksheet, one per row. Column 1 holds the record name, column 2 a
 * generated identifier, and the columns from 3 on hold the values, and that value range is given
 * the identifier as its workbook name. AddRecord appends rows, UpdateRecord rewrites a row found
 * by record name, and FindRecord returns a row's identifier. RemoveUnusedRecords and Clear delete
 * rows along with their names. Each read takes the used range as a 1-based two-dimensional array
 * and uses its row numbers directly as sheet row numbers.
 */
using IxreVio.BusinnesLogic.Exceptions;
using IxreVio.Excel.Enumerations;
using IxreVio.Excel.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using Record = IxreVio.BusinnesLogic.PlaceholderRecordCache.Record;
using Strings = IxreVio.Resources.Strings;

namespace IxreVio.BusinnesLogic.PlaceholderRecordCache
{
    public class RecordsWorksheet
    {
        private readonly TypicalWorkbook _typicalWbk;
        private readonly IWorksheet _wks;
        private const int InvalidRow = -1;

        public RecordsWorksheet(TypicalWorkbook typicalWbk, IWorksheet wks)
        {
            _typicalWbk = typicalWbk;
            _wks = wks;
        }

        /// <summary>
        /// Deletes the row and workbook name of each record whose column-2 identifier is absent
        /// from formulasInUse.
        /// </summary>
        public void RemoveUnusedRecords(IList<string> formulasInUse)
        {
            var recordNameToRemove = FindAllUselessValidationListNames(formulasInUse, _wks);
            RemoveRecords(recordNameToRemove);
        }

        private IList<Record> FindAllUselessValidationListNames(IList<string> usedFormuals, IWorksheet recordsWorksheet)
        {
            var existingButNotUsedFormulas = new List<Record>();
            foreach (var record in GetAllRecords(recordsWorksheet))
            {
                if (!usedFormuals.Contains(record.Id) && !existingButNotUsedFormulas.Contains(record))
                {
                    existingButNotUsedFormulas.Add(record);
                }
            }
            return existingButNotUsedFormulas;
        }

        private IEnumerable<Record> GetAllRecords(IWorksheet recordsWorksheet)
        {
            var allRecords = new List<Record>();
            var ar = recordsWorksheet.UsedRangeArray;
            if (ar != null)
            {
                // Each used row becomes a record built from its column-2 identifier and the
                // matching worksheet row.
                for (var row = 1; row <= ar.GetLength(0); row++)
                {
                    var record = new Record(ar[row, 2].ToString(), recordsWorksheet.Rows[row]);
                    allRecords.Add(record);
                }
            }
            return allRecords;
        }

        /// <summary>
        /// Deletes each record's workbook name and then its row range, with cells shifted up so
        /// later rows move up, and then empties the passed collection.
        /// </summary>
        private void RemoveRecords(ICollection<Record> recordsToDelete)
        {
            foreach (var record in recordsToDelete)
            {
                // The range's Parent is the worksheet and that sheet's Parent is the workbook, and
                // the name equal to the record identifier is removed there.
                record.Range.Parent.Parent.DeleteName(record.Id);
                record.Range.Delete(DeleteShiftDirection.xlShiftUp);
            }
            recordsToDelete.Clear();
        }

        /// <summary>
        /// Collects the non-empty column-2 identifiers. It returns an empty list when the sheet has
        /// no used range or the array has fewer than two columns.
        /// </summary>
        private IList<string> GetAllIds(IWorksheet recordsWorksheet)
        {
            var outList = new List<string>();
            var ar = recordsWorksheet.UsedRangeArray;
            if (ar == null)
            {
                return outList;
            }
            if (ar.Rank == 2 && ar.GetUpperBound(1) >= 2)
            {
                for (var row = 1; row <= ar.GetLength(0); row++)
                {
                    if (ar[row, 2] != null)
                    {
                        outList.Add(ar[row, 2].ToString());
                    }
                }
            }
            return outList;
        }

        /// <summary>
        /// Only identifiers that currently exist as workbook names are passed to DeleteName, and
        /// the rest are skipped.
        /// </summary>
        private void RemoveNames(IList<string> ids, IWorkbook wbk)
        {
            var names = wbk.GetNames();
            // A sorted set makes each membership test logarithmic instead of a scan of the whole
            // name list.
            var namesDict = new SortedSet<string>(names);
            foreach (var id in ids.Where(id => namesDict.Contains(id)))
            {
                wbk.DeleteName(id);
            }
        }

        /// <summary>
        /// Removes every record and its workbook name, and does nothing when no worksheet was
        /// given.
        /// </summary>
        public void Clear()
        {
            var recordsSheet = _wks;
            if (recordsSheet == null)
            {
                return;
            }

            // Identifiers are read before the range is deleted because column 2 is the only place
            // they are stored.
            var ids = GetAllIds(recordsSheet);
            RemoveNames(ids, recordsSheet.Parent);
            recordsSheet.UsedRange.Delete(DeleteShiftDirection.xlShiftUp);
        }

        /// <summary>
        /// Appends a record below the used rows and returns its new identifier. With three used
        /// rows and values [a, b], row 4 gets the name in A4, the identifier in B4 and the values
        /// in C4:D4, and C4:D4 is named with the identifier. An existing name is not checked, and
        /// lookups find only its first row.
        /// </summary>
        public string AddRecord(string recordName, List<string> validationData)
        {
            var firstEmptyRow = GetFirsEmptyRow(_wks);
            _wks.Cells[firstEmptyRow, 1].Value = recordName;

            var guid = RecordId.GenerateGuidId();
            _wks.Cells[firstEmptyRow, 2].Value = guid;
            SetValues(validationData, firstEmptyRow).Name = guid;
            return guid;
        }

        /// <summary>
        /// Returns the used row count plus one, or 1 for an empty sheet, so three used rows give
        /// row 4.
        /// </summary>
        private int GetFirsEmptyRow(IWorksheet sheetForExList)
        {
            var ar = sheetForExList.UsedRangeArray;
            return ar == null ? 1 : ar.GetLength(0) + 1;
        }

        private IExcelRange SetValues(ICollection<string> validationData, int firstEmpltyRow)
        {
            // Offset of the last value from column 3: four values give columns 3 to 6, and an
            // empty list still gives the single cell in column 3.
            var lastSelectedPart = validationData.Count == 0 ? 0 : validationData.Count - 1;
            var xlValidationItems = _wks.Cells[_wks.Cells[firstEmpltyRow, 3], _wks.Cells[firstEmpltyRow, 3 + lastSelectedPart]];
            xlValidationItems.Value = validationData.ToArray();
            return xlValidationItems;
        }

        /// <summary>
        /// Scans column 1 from the top with an ordinal, case-sensitive comparison. It returns the
        /// first matching row number with its column-2 identifier, or null when the sheet is empty
        /// or nothing matches.
        /// </summary>
        private RecordRow FindRecordRow(string recordName)
        {
            var ar = _wks.UsedRangeArray; 
            if (ar == null)
            {
                return null;
            }

            for (var row = 1; row <= ar.GetLength(0); row++)
            {
                var varListName = ar[row, 1].ToString();
                if (string.Equals(recordName, varListName))
                {
                    var uniqueRecordIndex = ar[row, 2].ToString();
                    return new RecordRow(row, uniqueRecordIndex);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the identifier stored beside the first row with this record name, or null when
        /// there is no used range or no row matches.
        /// </summary>
        public string FindRecord(string recordName)
        {
            var ar = _wks.UsedRangeArray;
            if (ar == null)
            {
                return null;
            }

            var recordRow = FindRecordRow(recordName);
            return recordRow?.UniqeName;
        }

        public TypicalWorkbook GetTypicaWorkbook()
        {
            return _typicalWbk;
        }

        /// <summary>
        /// Writes the new values from column 3 on and gives that range the record's identifier as
        /// its name again. When no row has this record name, nothing changes. Cells past the end of
        /// a shorter new list keep their old values.
        /// </summary>
        public void UpdateRecord(string recordName, IList<string> valueSets)
        {
            var recordRow = FindRecordRow(recordName);
            if (recordRow != null)
            {
                SetValues(valueSets, recordRow.Number).Name = recordRow.UniqeName;
            }
        }
    }
}
