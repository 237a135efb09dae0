/*
 * Builds a TypicalWorksheet from each given worksheet using the stored settings and converts them
 * together, in the order given, into one text file at the path derived from projectPath. It
 * returns that path. A null worksheets list or projectPath throws ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using IxreVio.BusinnesLogic.TypicalConverters;
using IxreVio.Common;
using IxreVio.Excel.Interface;

namespace IxreVio.BusinnesLogic
{
    public class TypicalTextFileGenerator : ITypicalTextFileGenerator
    {
        private readonly ITypicalSettings _settings;

        public TypicalTextFileGenerator(ITypicalSettings settings)
        {
            _settings = settings;
        }

        public string GenerateTypicalTextFile(List<IWorksheet> worksheets, string projectPath)
        {
            if (worksheets == null) throw new ArgumentNullException("worksheets");
            if (projectPath == null) throw new ArgumentNullException("projectPath");

            // The target path depends only on projectPath and is computed before any worksheet is
            // built.
            var typicalTextFilePath = TypicalFilesUtils.GetTypicalTxtFilePath(projectPath);

            var typicalWorksheets = new List<TypicalWorksheet>();
            foreach (var worksheet in worksheets)
            {
                var typicalWorksheet = TypicalWorksheetFactory.Build(worksheet, _settings);
                typicalWorksheets.Add(typicalWorksheet);
            }

            TypicalConverter typicalConverter = new TypicalConverter(typicalWorksheets);
            typicalConverter.WriteToTextFile2(typicalTextFilePath);

            return typicalTextFilePath;
        }

    }
}
