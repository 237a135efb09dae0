/*
 * Checks the command-line arguments, then passes the same arguments to the schematic settings and
 * runs Excel batch generation; the out string carries any problem text back.
 */
using IxreVio.Common.CommandLineParser;
using IxreVio.BusinnesLogic.SchematicXmlData;
using IxreVio.Excel.Generator;
using IxreVio.Common;
using IxreVio.BusinnesLogic;


namespace TransformerUC2
{
    public static class Main
    {
        public static bool Transform(string[] args, out string result)
        {
            CmdLineParser cmdLineParser = new CmdLineParser(args);

            // Returns early with the parser's problem text in result, before any generation work
            // starts.
            if (cmdLineParser.FoundProblems(out result))
            {
                return false;
            }
			string typical = cmdLineParser.Typical;
			string project = cmdLineParser.Project;
			string xmlOutputPath = cmdLineParser.TargetXmlPath;
			SchematicXmlDocumentCreator schematicXml = new SchematicXmlDocumentCreator(args);
			ExcelBatchGeneratorWrapper excelBatch = new ExcelBatchGeneratorWrapper(typical, schematicXml.GetSettings(), project);
			result = excelBatch.GenerateTypicalFile(cmdLineParser.TypicalNames, xmlOutputPath, cmdLineParser.TagName);

			// A null or empty string from the generator counts as success; any other text is
			// returned as the failure message.
			return string.IsNullOrEmpty(result);
		}
	}
}
