/*
 * Writes structured BOM data as an XML tree. A Bom root holds one ExternalMainName element; under
 * it each group gets an ExternalGroupName element that contains its Part elements followed by one
 * Group element. Each Part carries the mandatory values as attributes, the user-required values as
 * property children of OtherProperties, and optionally a DTs list of original part names. The
 * Group element carries a fixed amount, the criterion text and the group-level properties. The
 * whole document is built in memory and saved in one write at the end.
 */
namespace QUADATO.Harness.ProjectCore.Report.StructuredBOM
{
    using System;
    using System.Linq;
    using System.Text;
    using Epis;
    using QUADATO.Harness.Common.Interfaces;
    using QUADATO.Harness.ProjectCore.Reports.StructuredBOM.Comparer;
    using QUADATO.Harness.ProjectCore.Reports.StructuredBOM.Epis;
    using Interfaces;
    using System.Xml;

    public class StructuredBOMXmlExporter : StructuredBomBaseExporter
    {
        public StructuredBOMXmlExporter(StructuredBomData data, StructuredBomSettings settings) : base(data, settings)
        {
        }

        public override void SaveExport(string path)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Local helper shared by part and group properties; it captures xmlDoc so new nodes
            // belong to the same document, and writes descriptor, display name, type and value as
            // four attributes of a new property element.
            void AddProperty(string propValue, IEpisBOMProperty property, XmlElement propertiesElement)
            {
                var xmlProperty = xmlDoc.CreateElement(string.Empty, "property", string.Empty);
                propertiesElement.AppendChild(xmlProperty);

                var xmlAttribute = xmlProperty.SetAttributeNode("QuadatoPropertyDescriptor", string.Empty);
                xmlAttribute.Value = property.QuadatoPropertyDescriptor;

                var xmlAttribute2 = xmlProperty.SetAttributeNode("UserPropertyName", string.Empty);
                xmlAttribute2.Value = property.UserPropertyName;

                var xmlAttribute3 = xmlProperty.SetAttributeNode("PropertyType", string.Empty);
                xmlAttribute3.Value = property.PropertyType;

                var xmlAttribute4 = xmlProperty.SetAttributeNode("QuadatoPropertyValue", string.Empty);
                xmlAttribute4.Value = propValue;
            }

            XmlElement rootNode = xmlDoc.CreateElement(string.Empty, "Bom", string.Empty);
            xmlDoc.AppendChild(rootNode);

            XmlElement mainNameElement = xmlDoc.CreateElement(string.Empty, "ExternalMainName", string.Empty);
            XmlAttribute mainNameAttrib = xmlDoc.CreateAttribute(string.Empty, "value", string.Empty);
            mainNameAttrib.Value = _data.ExternalMainName;
            mainNameElement.SetAttributeNode(mainNameAttrib);
            rootNode.AppendChild(mainNameElement);

            var properties = _settings.Properties;
            foreach (var sbomGroup in _data.Sources)
            {
                XmlElement groupNameElement = xmlDoc.CreateElement(string.Empty, "ExternalGroupName", string.Empty);
                XmlAttribute groupNameAttrib = groupNameElement.SetAttributeNode("value", string.Empty);
                groupNameAttrib.Value = sbomGroup.ExternalGroupName;
                // Group elements nest inside ExternalMainName, not directly under the Bom root.
                mainNameElement.AppendChild(groupNameElement);

                foreach (var part in sbomGroup.Parts)
                {
                    XmlElement partElement = xmlDoc.CreateElement(string.Empty, "Part", string.Empty);
                    groupNameElement.AppendChild(partElement);

                    var comparer = new EpisBomPropertyDescriptorComparer();
                    // Mandatory values become attributes of Part, in the order the descriptor
                    // comparer gives.
                    foreach (var mprop in properties.MandatoryProperties.OrderBy(p => p, comparer))
                    {
                        string propValue = EpisReportHelper.GetEpisPropertyValue(part, mprop, _settings.AutomaticCableLengthMapping);
                        // Attribute names cannot contain spaces, so e.g. "Part Number" becomes the
                        // attribute PartNumber.
                        string quadatoNodeName = mprop.QuadatoPropertyDescriptor.Replace(" ", "");
                        XmlAttribute attribute = partElement.SetAttributeNode(quadatoNodeName, string.Empty);
                        attribute.Value = propValue;
                    }

                    var commonProps = xmlDoc.CreateElement(string.Empty, "OtherProperties", string.Empty);
                    partElement.AppendChild(commonProps);
                    foreach (var urProp in properties.UserRequiredProperties)
                    {
                        string propValue = EpisReportHelper.GetEpisPropertyValue(part, urProp, _settings.AutomaticCableLengthMapping);
                        // Unlike the mandatory attributes, user-required properties with a null
                        // value are left out entirely.
                        if (propValue != null)
                            AddProperty(propValue, urProp, commonProps);
                    }

                    if (_settings.WriteSingleDTs && part.IsCountable)
                    {
                        // One DT entry per original name is written only when there are at least
                        // two names.
                        if (part.OrigPartNames?.Count > 1)
                        {
                            var dtrParent = xmlDoc.CreateElement(string.Empty, "DTs", string.Empty);
                            partElement.AppendChild(dtrParent);

                            foreach (var cieOrigPartName in part.OrigPartNames)
                            {
                                var dtr = xmlDoc.CreateElement(string.Empty, "DT", string.Empty);
                                dtrParent.AppendChild(dtr);
                                var xmlAttribute = dtr.SetAttributeNode("DeviceName", string.Empty);
                                xmlAttribute.Value = cieOrigPartName;
                            }
                        }
                    }
                }

                // Added after the part loop, so Group is the last child of its ExternalGroupName;
                // its amount is always "1".
                XmlElement groupElement = xmlDoc.CreateElement(string.Empty, "Group", string.Empty);
                groupNameElement.AppendChild(groupElement);
                groupElement.SetAttributeNode("amount", string.Empty).Value = "1";
                XmlNode node = xmlDoc.CreateNode(XmlNodeType.Element, "criterion", "");
                node.InnerText = sbomGroup.CriterionValue;
                groupElement.AppendChild(node);
                XmlElement groupPropertiesElement = xmlDoc.CreateElement(string.Empty, "Properties", string.Empty);
                groupElement.AppendChild(groupPropertiesElement);
                foreach (var urProp in properties.GroupUserRequiredProperties)
                {
                    // Group values come from the group object itself rather than from
                    // EpisReportHelper; null values are skipped as they are for parts.
                    string propValue = sbomGroup.GetEpisPropertyValue(urProp);
                    if (propValue != null)
                        AddProperty(propValue, urProp, groupPropertiesElement);
                }
            }

            var xmlWriterSettings = new XmlWriterSettings();
            // Encoding.Unicode is UTF-16 little-endian; Indent puts each element on its own line.
            xmlWriterSettings.Encoding = Encoding.Unicode;
            xmlWriterSettings.Indent = true;
            // Disposing the writer flushes and closes the file.
            using (XmlWriter xmlWriter = XmlWriter.Create(path, xmlWriterSettings))
            {
                xmlDoc.Save(xmlWriter);
            }
        }
    }
}
