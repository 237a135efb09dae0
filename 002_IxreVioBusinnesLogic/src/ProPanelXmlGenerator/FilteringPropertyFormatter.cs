/*
 * Converts filtering properties to and from XML text with XmlSerializer, catching every exception
 * so callers receive a fallback instead: whatever text was written so far, null, or the properties
 * parsed before the failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    public class FilteringPropertyFormatter
    {
        public static string ToXml(IFilteringProperty filteringProperty)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
                {
                    var namespaces = new XmlSerializerNamespaces();
                    // Mapping the empty prefix to the empty namespace stops the serializer from
                    // adding xmlns:xsi and xmlns:xsd attributes; with the declaration omitted, the
                    // output is a bare element.
                    namespaces.Add(string.Empty, string.Empty);

                    // Uses the runtime type, so a derived implementation keeps its own members; a
                    // null argument throws here, is caught, and gives an empty string.
                    var serializer = new XmlSerializer(filteringProperty.GetType());
                    serializer.Serialize(xmlWriter, filteringProperty, namespaces);
                }
            }
            catch (Exception)
            {
            }

            return sb.ToString();
        }

        public static FilteringProperty FromXml(string xmlFilteringProperty)
        {
            FilteringProperty result = null;

            try
            {
                using (TextReader tr = new StringReader(xmlFilteringProperty))
                {
                    var serializer = new XmlSerializer(typeof(FilteringProperty));
                    // A failed read or an object of another type leaves result null.
                    result = serializer.Deserialize(tr) as FilteringProperty;
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        public static List<FilteringProperty> FromXml2(string xmlFilteringProperty)
        {
            List<FilteringProperty> result = new List<FilteringProperty>();
            try
            {
                // Wrapping the text in a root element lets several sibling property elements parse
                // as one document; each child node is then deserialized separately.
                var doc = XDocument.Parse(string.Format("<root>{0}</root>", xmlFilteringProperty));
                foreach (var xmlProp in doc.Root.Nodes())
                {
                    var serializer = new XmlSerializer(typeof(FilteringProperty));
                    var prop = serializer.Deserialize(xmlProp.CreateReader()) as FilteringProperty;
                    if (prop != null)
                    {
                        // Entries that deserialize to null are skipped; an exception ends the loop
                        // and keeps the ones already added.
                        result.Add(prop);
                    }
                }
            }
            catch (Exception)
            {
            }


            return result;
        }
    }
}
