/*
 * Answers whether filtering scheme names occur in a set of typical worksheets. Both public checks
 * rebuild each sheet's scheme list on every call and stop at the first sheet that matches. A sheet
 * is scanned only when its block identifier at 1 has Pro_Panel structure. For such a sheet, the
 * mounting rail marker columns are found, the used range is read into rows, and
 * ProPanelFilteringSchemesFinder collects the names from those columns.
 */
using System.Collections.Generic;
using System.Linq;
using IxreVio.BusinnesLogic.TypicalConverters;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class ProPanelFilteringSchemeUsageValidator : IProPanelFilteringSchemeUsageValidator
    {
        private readonly IList<TypicalWorksheet> _typicalWorksheets;

        public ProPanelFilteringSchemeUsageValidator(IList<TypicalWorksheet> typicalWorksheets)
        {
            _typicalWorksheets = typicalWorksheets;
        }

        /// <summary>
        /// Wraps a single sheet in a one-item list, so both checks work the same as for many
        /// sheets.
        /// </summary>
        public ProPanelFilteringSchemeUsageValidator(TypicalWorksheet typicalWorksheet) : this(new List<TypicalWorksheet> { typicalWorksheet })
        { }

        /// <summary>
        /// Matches by exact, case-sensitive string equality through List.Contains. It returns false
        /// for an empty sheet list.
        /// </summary>
        public bool IsSchemeAlreadyUsedInTypicals(string schemeName)
        {
            var result = false;

            foreach (var typicalWorksheet in _typicalWorksheets)
            {
                var schemesInTypical = FindSchemesInTypicalWorksheet(typicalWorksheet);

                if (schemesInTypical.Contains(schemeName))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// True as soon as one scanned Pro_Panel sheet yields at least one scheme name. Sheets that
        /// are not scanned never count.
        /// </summary>
        public bool IsAnySchemeUsedInTypicals()
        {
            var result = false;

            foreach (var typicalWorksheet in _typicalWorksheets)
            {
                if (FindSchemesInTypicalWorksheet(typicalWorksheet).Any())
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        private List<string> FindSchemesInTypicalWorksheet(TypicalWorksheet typicalWorksheet)
        {
            var schemeList = new List<string>();
            // Sheets of any other structure return the empty list without their cells being read.
            if (typicalWorksheet.GetTypicalBlockIdentifier(1).Structure == TypicalBlock.Structure.Pro_Panel)
            {
                ProPanelCellsCollector proPanelCellsCollector = new ProPanelCellsCollector(typicalWorksheet.Worksheet);
                List<int> columnsWithMountingRailMarkers = proPanelCellsCollector.FindColumnsWithMountingRailMarkers();

                // The whole used range is read once as raw values and turned into row data, which
                // is then searched only in the marker columns.
                var cellValues = typicalWorksheet.Worksheet.UsedRange.Value2;
                TypicalWorksheetDataReader csvWorkSheetDataReader = new TypicalWorksheetDataReader(1, cellValues);
                csvWorkSheetDataReader.Read();

                List<TypicalRowData> typicalDatas = csvWorkSheetDataReader.DataRows;

                ProPanelFilteringSchemesFinder proPanelFilteringSchemesFinder
                    = new ProPanelFilteringSchemesFinder();

                schemeList = proPanelFilteringSchemesFinder.FindSchemes(columnsWithMountingRailMarkers, typicalDatas);
            }

            return schemeList;
        }
    }
}
