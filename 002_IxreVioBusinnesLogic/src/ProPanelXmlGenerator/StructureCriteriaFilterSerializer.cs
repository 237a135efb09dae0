/*
 * Turns a filter into an XElement by serializing it into a memory stream and loading the result
 * back.
 */
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    public class StructureCriteriaFilterSerializer
    {
        public static XElement ToXElement(StructureCriteriaFilter filteringCriteria)
        {
            using (var memStm = new MemoryStream())
            {
                var serializer = new XmlSerializer(filteringCriteria.GetType());

                var ns = new XmlSerializerNamespaces();
                // The empty namespace mapping keeps the xsi and xsd declarations off the element.
                ns.Add(string.Empty, string.Empty);

                serializer.Serialize(XmlWriter.Create(memStm), filteringCriteria, ns);

                // Rewinding is needed because writing leaves the position at the end, where the
                // reader would find nothing.
                memStm.Position = 0;

                using (var xmlReader = XmlReader.Create(memStm))
                {
                    return XElement.Load(xmlReader);
                }
            }
        }
    }
}
