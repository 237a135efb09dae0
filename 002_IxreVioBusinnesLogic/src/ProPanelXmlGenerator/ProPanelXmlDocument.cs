/*
 * Holds a built XDocument and outputs it either as a string or to a file.
 */
using System.Xml.Linq;

namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    public class ProPanelXmlDocument : IProPanelXmlDocument
    {
        private readonly XDocument _document;

        public ProPanelXmlDocument(XDocument document)
        {
            _document = document;
        }

        public string GetAsText()
        {
            string xmlContent = string.Empty;

            // A plain StringWriter reports UTF-16, which Save copies into the declaration; this
            // writer reports UTF-8, so the returned text declares utf-8.
            using (var writer = new Utf6StringWriter())
            {
                _document.Save(writer);
                xmlContent = writer.ToString();
            }

            return xmlContent;
        }

        public void WriteToFile(string filePath)
        {
            _document.Save(filePath);
        }
    }
}
