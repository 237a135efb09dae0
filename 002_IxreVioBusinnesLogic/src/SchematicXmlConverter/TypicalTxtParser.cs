/*
 * Splits a text file, or lines already in memory, into typicals. Each line that starts with the
 * worksheet identifier begins a new typical, and each group is parsed by TypicalTxtDataParser into
 * TypicalsDatas. Lines are numbered from 1 across the whole file, so row numbers survive the
 * split.
 */
using IxreVio.BusinnesLogic.TypicalConverters;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace IxreVio.BusinnesLogic.SchematicXmlConverter
{
    public class TypicalTxtParser
    {
        private readonly string[] _txtLines;
        private readonly string _typicalWorksheetIdentifier;
        public TypicalTxtParser(string[] txtLines, string typicalWorksheetIdentifier)
        {
            TypicalsDatas = new List<TypicalWorksheetData>();
            _txtLines = txtLines;
            _typicalWorksheetIdentifier = typicalWorksheetIdentifier;
        }

        public TypicalTxtParser(string txtFileToConvert, string typicalWorksheetIdentifier)
        {
            TypicalsDatas = new List<TypicalWorksheetData>();
            _txtLines = ParseTxtFile(txtFileToConvert);
            _typicalWorksheetIdentifier = typicalWorksheetIdentifier;
        }

        public List<TypicalWorksheetData> TypicalsDatas { get; }

        public void Parse()
        {
            // shouldAddData becomes true at the first identifier line. Lines before that line are
            // still collected and end up at the start of the first typical, whose header is then
            // the first of those lines rather than the identifier line.
            var shouldAddData = false;
            var counter = 1;
            var singleTypicalContent = new List<TxtLine>();

            var txtLines = _txtLines
                .ToList()
                .Select((line) => new TxtLine(counter++, line))
                .ToList();

            foreach (var txtLine in txtLines)
            {
                if (txtLine.Text.StartsWith(_typicalWorksheetIdentifier))
                {
                    if (shouldAddData)
                    {
                        TypicalsDatas.Add(ParseTypical(singleTypicalContent.ToArray()));
                        singleTypicalContent.Clear();
                    }
                    shouldAddData = true;
                }
                singleTypicalContent.Add(txtLine);
            }

            // Flushes the last group; a file with no identifier line produces no typicals and
            // leaves the list empty.
            if (shouldAddData)
            {
                TypicalsDatas.Add(ParseTypical(singleTypicalContent.ToArray()));
            }
        }
   
        private string[] ParseTxtFile(string txtFileToConvert)
        {
            // Reads every line up front, so the file is closed before parsing starts.
            using (var txtReader = File.OpenText(txtFileToConvert))
            {
                List<string> txtLines = new List<string>();
                string line;
                while ((line = txtReader.ReadLine()) != null)
                {
                    txtLines.Add(line);
                }
                return txtLines.ToArray();
            }
        }

        private TypicalWorksheetData ParseTypical(TxtLine[] typicalContent)
        {
            var parser = new TypicalTxtDataParser(typicalContent);
            parser.Parse();
            return parser.TypicalData;
        }
    }
}
