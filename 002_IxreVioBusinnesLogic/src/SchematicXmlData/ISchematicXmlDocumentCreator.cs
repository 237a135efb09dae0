using IxreVio.Excel.Interface;
using System.Collections.Generic;

namespace IxreVio.BusinnesLogic.SchematicXmlData
{
    public interface ISchematicXmlDocumentCreator
    {
        /// <summary>
        /// Creates a xml file containing all macros in all  worksheets with typical structure.
        /// </summary>
        /// <param name="worksheets">List of worksheets which contain macros.</param>
        /// <param name="projectPath">Path to directory where xml file will be created.</param>
        /// <param name="targetXmlPath">Path to xml file which needs to be created.</param>
        /// <param name="createNewSchematics">Do at least one new schematic.</param>
        void CreateTypicalXmlFile(List<IWorksheet> worksheets, string projectPath, string targetXmlPath, CreateNewSchematics createNewSchematics);
    }
}
