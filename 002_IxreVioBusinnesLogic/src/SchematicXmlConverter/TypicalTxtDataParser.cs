/*
 * Splits one typical's text lines on tabs into a header row and data rows, and stores them in
 * TypicalData once Parse has run.
 */
using IxreVio.BusinnesLogic.TypicalConverters;
using System.Collections.Generic;
using System.Linq;

namespace IxreVio.BusinnesLogic.SchematicXmlConverter
{
    public class TypicalTxtDataParser
    {
        private readonly TxtLine[] _txtLines;
        public TypicalTxtDataParser(TxtLine[] txtLines)
        {
            _txtLines = txtLines;
        }

        public TypicalWorksheetData TypicalData { get; private set; }

        public void Parse()
        {
            // The first line is the header. Every later line becomes a data row numbered by its
            // TxtLine.Row, so rows keep their position in the whole file.
            var nLine = 1;
            var header = ParseHeader(_txtLines[nLine-1].Text, nLine);
            ++nLine;
            var data = new List<TypicalRowData>();
            for (var i = nLine; i <= _txtLines.Length; ++i)
            {
                var nRow = _txtLines[i-1].Row;
                var row = ParseLine(_txtLines[i - 1].Text, nRow);
                data.Add(row);
            }
            TypicalData = new TypicalWorksheetData(header, data);
        }
        private TypicalRowData ParseLine(string txtLine, int nRow)
        {
            return new TypicalRowData(txtLine.Split('\t').ToList(), nRow);
        }

        private TypicalRowData ParseHeader(string txtLine, int nRow)
        {
            var item = txtLine.Split('\t').ToList();
            // The header stops at its first blank entry; for example, "A\tB\t\tC" keeps only A and
            // B, and the trailing tab the generator writes is cut off the same way.
            var nLastItem = item.FindIndex((txt) => txt.Trim().Equals(""));
            if (nLastItem != -1)
            {
                item = item.GetRange(0, nLastItem);
            }
            return new TypicalRowData(item, nRow);
        }
    }
}
