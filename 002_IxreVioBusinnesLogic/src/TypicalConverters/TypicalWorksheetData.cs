/*
 * Pairs a header row with its data rows. BlockIdentifier is the text of the header's first cell,
 * and it throws if the header is empty.
 */
using System.Collections.Generic;

namespace IxreVio.BusinnesLogic.TypicalConverters
{
    public class TypicalWorksheetData
    {
        public TypicalRowData HeaderRow { get; }
        public List<TypicalRowData> DataRows { get; private set; }

        public TypicalWorksheetData(TypicalRowData headerRow, List<TypicalRowData> dataRows)
        {
            HeaderRow = headerRow;
            DataRows = dataRows;
        }

        public string BlockIdentifier
        {
            get { return HeaderRow.ItemAt(1); }
        }
    }

}
