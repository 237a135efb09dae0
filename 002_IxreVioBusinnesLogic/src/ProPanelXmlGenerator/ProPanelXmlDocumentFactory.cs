/*
 * Builds the XML document for a project path and its layout space data by running one converter
 * over them.
 */
using System.Collections.Generic;
using Connector;

namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    public class ProPanelXmlDocumentFactory
    {
        public static ProPanelXmlDocument Build(
            string projectFilePath,
            List<IProPanelMacroData> macroDatas,
            string language
        )
        {
            var proPanelDataConverter = new ProPanelDataConverter(projectFilePath, macroDatas);
            return proPanelDataConverter.ConvertToXml();
        }
    }
}
