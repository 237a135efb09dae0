/*
 * Collects compare result rows together with the settings that produced them, and can prune
 * repeated Replaced rows. Rows are appended through Add and read through ResultRows;
 * FilterResultRowsDuplicities swaps in a new list, so a list taken from ResultRows before
 * filtering keeps the unfiltered rows.
 */
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools.DocComparer {
    public class CompareResult {
        private ComparerSettings _cmpSettings;

        public ComparerSettings CompareSettings => _cmpSettings;

        public CompareResult(ComparerSettings comparerSettings) {
            _resultRows = new List<CompareResultRow>();
            _cmpSettings = comparerSettings;
        }

        public void Add(CompareResultRow row) {
            this._resultRows.Add(row);
        }

        private List<CompareResultRow> _resultRows { get; set; }

        public List<CompareResultRow> ResultRows {
            get { return _resultRows; }
        }

        /// <summary>
        /// Keeps only the last Replaced row per FullOccName plus all other rows, walking backwards,
        /// so the resulting list is in reverse order. Example: [A Replaced, B Added, A Replaced]
        /// becomes [A Replaced (the third row), B Added].
        /// </summary>
        public void FilterResultRowsDuplicities() {
            var replacedIDs = new List<string>();
            foreach (var resultRow in _resultRows) {
                if (resultRow.Change == ChangeTypeEnum.Replaced) replacedIDs.Add(resultRow.FullOccName);
            }
            var filteredResultRows = new List<CompareResultRow>();
            for (var i = this._resultRows.Count - 1; i >= 0; i--) {
                var resultRow = this._resultRows[i];
                if (filteredResultRows.Any(row => row.FullOccName == resultRow.FullOccName && row.Change == ChangeTypeEnum.Replaced)
                    && replacedIDs.Contains(resultRow.FullOccName) && resultRow.Change == ChangeTypeEnum.Replaced) continue;
                filteredResultRows.Add(resultRow);
            }
            _resultRows = filteredResultRows;
        }

        /// <summary>
        /// Returns true only for rows whose FullOccName also has a Replaced row and whose change is
        /// Added, Removed, Misc or PropertyChange.
        /// </summary>
        private static bool RemoveRow(List<string> replacedIDs, CompareResultRow testedRow) {
           if(replacedIDs.Contains(testedRow.FullOccName)
              && testedRow.Change != ChangeTypeEnum.Replaced
              && testedRow.Change != ChangeTypeEnum.Length
              && testedRow.Change != ChangeTypeEnum.AddOnLength
              && testedRow.Change != ChangeTypeEnum.ConnectionChange
              && testedRow.Change != ChangeTypeEnum.HarnessChange
              && testedRow.Change != ChangeTypeEnum.P8Change
              && testedRow.Change != ChangeTypeEnum.Text) return true;
            return false;
        }

      
    }
}
