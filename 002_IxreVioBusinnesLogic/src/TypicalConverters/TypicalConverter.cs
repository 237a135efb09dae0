/*
 * Writes all given typical worksheets into one UTF-16 text file, in two ways. WriteToTextFile
 * joins each worksheet's own GetAsText output. WriteToTextFile2 builds a typical block, finds
 * hidden columns, reads rows with validation-list substitution and uses
 * SchematicTxtDocumentGenerator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using IxreVio.BusinnesLogic.SchematicTxtGenerator;
using log4net;
using log4net.Config;

namespace IxreVio.BusinnesLogic.TypicalConverters
{
    public class TypicalConverter
    {
        private readonly IEnumerable<TypicalWorksheet> _typicals;
        private readonly ILog _logger = log4net.LogManager.GetLogger(typeof (TypicalConverter));


        public TypicalConverter(IEnumerable<TypicalWorksheet> typicals)
        {
            _typicals = typicals;
        }

        /// <summary>
        /// Text is joined in enumeration order with no separator.
        /// </summary>
        public void WriteToTextFile(string filePath)
        {
            var outcome = string.Empty;
            foreach (TypicalWorksheet typical in _typicals)
            {
                string typicalAsText = typical.GetAsText();
                outcome += typicalAsText;
            }

            // This variant always writes beside the given path with "_OLD" appended, for example
            // "typical.txt_OLD".
            filePath += "_OLD";
            File.WriteAllText(filePath, outcome, Encoding.GetEncoding("Unicode"));
        }

        public void WriteToTextFile2(string filePath)
        {
            var outcome = string.Empty;
            foreach (TypicalWorksheet typical in _typicals)
            {
                try
                {
                    var typicalBlock = TypicalBlockFactory.BuildTypicalBlock(typical);

                    // Pro_Panel blocks contribute nothing to the output.
                    if (typicalBlock.BlockIdentifier.Structure == TypicalBlock.Structure.Pro_Panel)
                    {
                        continue;
                    }

                    var typicalBlockFacade = new TypicalBlockTxtGeneratorFacade(typicalBlock);
                    var finder = new WorksheetHiddenColumnsFinder(typical.Worksheet.Columns);
                    var hiddenColumns = finder.GetHiddenColumns(typicalBlockFacade.FirstPossibleHiddenColumn, typicalBlockFacade.LastPossibleHiddenColumn);

                    var sheetContent = typical.Worksheet.UsedRange;
                    var valuesFromRange = sheetContent.Value2;
                    // Marks cells with value-set lists so the reader below can apply its
                    // substitution to them.
                    var sheetValidationData = CellsValidationDataFactory.Build(sheetContent);

                    var typicalRange = sheetContent.Value2;

                    // Header starts at row 1, and the validation array shares the used range's
                    // 1-based indexing.
                    var reader = new SchematicDataReader(1, typicalRange, sheetValidationData);
                    reader.Read();

                    var generator = new SchematicTxtDocumentGenerator(typicalBlockFacade, hiddenColumns);
                    outcome += generator.GenerateTypicalContent(reader.HeaderRow, reader.DataRows);
                }
                catch (Exception e)
                {
                    // A failure in one worksheet is logged and skipped, so the file still holds
                    // the other worksheets' text.
                    _logger.Error(string.Format("Error occurred during typical.txt file generation for worksheet: {0}.", typical.Worksheet.Name));
                    _logger.Error(string.Format("Error occurred during typical.txt file generation: {0}.", e.Message));
                }
            }
            // Written even if every worksheet failed, which leaves an empty file. The "Unicode"
            // encoding is UTF-16 little-endian.
            File.WriteAllText(filePath, outcome, Encoding.GetEncoding("Unicode"));
        }
    }
}
