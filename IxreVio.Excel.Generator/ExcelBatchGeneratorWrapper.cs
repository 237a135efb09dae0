namespace IxreVio.Excel.Generator
{
    using System;
    using System.Collections.Generic;
    using IxreVio.BusinnesLogic;
    using IxreVio.BusinnesLogic.SchematicXmlData;
    using IxreVio.Common.Settings;
    using IxreVio.Excel.Enumerations;
    using IxreVio.Excel.Interface;

    /// <summary>
    /// Batch generation from a typical workbook file: opens the workbook, takes its visible typical
    /// worksheets (header "&lt;tag&gt; ..." in A1), only the named ones when names are given, and
    /// writes the generator instruction XML for the project. Hands back null on success, else the
    /// problem text.
    /// </summary>
    public class ExcelBatchGeneratorWrapper
    {
        private readonly string _typicalWorkbookPath;
        private readonly IReadOnlySettingsDao _settings;
        private readonly string _projectPath;

        public ExcelBatchGeneratorWrapper(string typicalWorkbookPath, IReadOnlySettingsDao settings, string projectPath)
        {
            _typicalWorkbookPath = typicalWorkbookPath;
            _settings = settings;
            _projectPath = projectPath;
        }

        public string GenerateTypicalFile(List<string> typicalNames, string targetXmlPath, string tagName)
        {
            ExcelWorkbook workbook = null;
            try
            {
                workbook = new ExcelApplication().Open(_typicalWorkbookPath);
                var worksheets = new List<IWorksheet>();
                foreach (IWorksheet worksheet in workbook.Worksheets)
                {
                    if (worksheet.Visible == SheetVisibility.SheetVisible
                        && TypicalWorksheet.IsTypicalWorksheet(worksheet, tagName)
                        && (typicalNames.Count == 0 || typicalNames.Contains(worksheet.Name)))
                    {
                        worksheets.Add(worksheet);
                    }
                }

                new SchematicXmlDocumentCreator(_settings).CreateTypicalXmlFile(worksheets, _projectPath, targetXmlPath, CreateNewSchematics.NoNewProject);
                return null;
            }
            catch (Exception e)
            {
                return e.Message;
            }
            finally
            {
                workbook?.Close();
            }
        }
    }
}
