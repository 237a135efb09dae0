/*
 * Locates the worksheet columns tagged as mounting-rail or mounting-point columns by searching the
 * comments of the used range's first row for a marker text. It also tallies the values found in
 * tagged point columns. Both column finders go through one Find/FindNext search, and every call
 * searches the sheet again, so results reflect the worksheet as it is at call time.
 */
using System;
using System.Collections.Generic;
using IxreVio.Excel.Enumerations;
using IxreVio.Excel.Interface;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class ProPanelCellsCollector
    {
        private readonly IWorksheet worksheet;

        public ProPanelCellsCollector(IWorksheet activeWorksheet) { worksheet = activeWorksheet; }

        public List<int> FindColumnsWithMountingRailMarkers()
        {
            List<int> matchingColums = new List<int>();

            List<IExcelRange> foundCells = FindCellsWithMarker(ProPanelTypicalMarking.MountingRailMarker);

            foreach (IExcelRange oneCell in foundCells)
            {
                matchingColums.Add(oneCell.Column);
            }

            return matchingColums;
        }

        public List<int> FindColumnsWithMountingPointMarkers()
        {
            List<int> matchingColums = new List<int>();

            List<IExcelRange> foundCells = FindCellsWithMarker(ProPanelTypicalMarking.MountingPointMarker);

            foreach (IExcelRange oneCell in foundCells)
            {
                matchingColums.Add(oneCell.Column);
            }

            return matchingColums;
        }

        /// <summary>
        /// Counts how often each non-empty value appears in point-marked columns across data rows,
        /// meaning rows other than 1 whose first cell is non-empty. Example: two marked columns
        /// holding "A","A" in row 2 and "A","B" in row 3 give {A: 3, B: 1}.
        /// </summary>
        public Dictionary<string, int> FindAllCellsWithMountingPointMarkers()
        {
            Dictionary<string, int> resultDictionary = new Dictionary<string, int>();

            List<int> allColumnsWithMarker = FindColumnsWithMountingPointMarkers();
            if (allColumnsWithMarker.Count < 0)
            {
                return resultDictionary;
            }

            foreach (IExcelRange oneRow in worksheet.UsedRange.Rows)
            {
                if ((oneRow.Row != 1) && (!String.IsNullOrEmpty(TypicalBlock.GetValue(oneRow, 1, 1))))
                {
                    foreach (int oneColumn in allColumnsWithMarker)
                    {
                        string currentValue = TypicalBlock.GetValue(oneRow, 1, oneColumn);

                        if (!String.IsNullOrEmpty(currentValue))
                        {
                            if (resultDictionary.ContainsKey(currentValue))
                                resultDictionary[currentValue] += 1;
                            else
                                resultDictionary.Add(currentValue, 1);
                        }
                    }
                }
            }

            return resultDictionary;
        }

        private List<IExcelRange> FindCellsWithMarker(string cellMarker)
        {
            List<IExcelRange> matchingCells = new List<IExcelRange>();

            IExcelRange firstRow = worksheet.UsedRange.Rows[1];

            // LookAt.xlWhole matches only comments whose whole text equals the marker, so a
            // comment holding the marker plus other text is not found.
            IExcelRange foundCell = firstRow.Find(cellMarker, LookAt.xlWhole, FindLookIn.Comments);
            if (foundCell != null)
            {
                string firstFoundAddress = foundCell.Address;
                do
                {
                    string commentText = foundCell.Comment.Text;
                    matchingCells.Add(foundCell);

                    // FindNext wraps around to the first match, so the loop stops once the first
                    // address comes back; without that check it would never end.
                    foundCell = firstRow.FindNext(foundCell);
                } while (foundCell != null && foundCell.Address != firstFoundAddress);
            }

            return matchingCells;
        }
    }
}
