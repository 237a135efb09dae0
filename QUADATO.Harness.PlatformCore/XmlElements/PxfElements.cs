// The elements of a PXF exchange file (the devices and connections this program
// hands back to the platform, 017 P8Exporter), written as XML and read back by PXFExportImport.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using QUADATO.Harness.PlatformCore.ProjectProperties;

namespace QUADATO.Harness.PlatformCore.XmlElements
{
    public abstract class PxfElementBase
    {
        public abstract string ElementName { get; }

        public abstract XElement ToXElement();
    }

    /// <summary>
    /// One item of the file: its properties are attributes named after the platform properties.
    /// </summary>
    public abstract class PxfItemBase : PxfElementBase
    {
        public Dictionary<string, string> Attributes { get; } = new Dictionary<string, string>();

        /// <summary>The item's kind as the file names its element ("device", "connection"); 017's comparers match items by it.</summary>
        public string Name => ElementName;

        /// <summary>
        /// Sets the property. A null value is left out unless forced (then it is written empty).
        /// </summary>
        public void AddAttribute(P8PropertyBase property, string value, bool force = false) => AddAttribute(property.Name, value, force);

        /// <summary>Sets the property of that name (as <see cref="AddAttribute(P8PropertyBase, string, bool)"/>).</summary>
        public void AddAttribute(string propertyName, string value, bool force = false)
        {
            if (value == null && !force)
                return;
            Attributes[propertyName] = value ?? string.Empty;
        }

        public string GetAttribute(P8PropertyBase property) => Attributes.TryGetValue(property.Name, out var v) ? v : null;

        /// <summary>
        /// An item the platform can place: it names its object or at least its full name.
        /// </summary>
        public bool IsPxfValid() => !string.IsNullOrEmpty(GetAttribute(P8PropertyIds.P8Id)) || !string.IsNullOrEmpty(GetAttribute(P8PropertyIds.FullName));

        public override XElement ToXElement() => new XElement(ElementName, Attributes.Select(kv => new XAttribute(kv.Key, kv.Value)));

        /// <summary>
        /// An item of the file's element, or null for an element that is no item.
        /// </summary>
        public static PxfItemBase FromXElement(XElement element)
        {
            PxfItemBase item;
            if (element.Name.LocalName == PxfDevice.XmlName)
                item = new PxfDevice();
            else if (element.Name.LocalName == PxfConnection.XmlName)
                item = new PxfConnection();
            else
                return null;
            foreach (var attribute in element.Attributes())
                item.Attributes[attribute.Name.LocalName] = attribute.Value;
            return item;
        }
    }

    public class PxfDevice : PxfItemBase
    {
        public const string XmlName = "device";

        public override string ElementName => XmlName;
    }

    public class PxfConnection : PxfItemBase
    {
        public const string XmlName = "connection";

        public override string ElementName => XmlName;
    }

    /// <summary>
    /// The head of the file: the properties its items use.
    /// </summary>
    public class PxfConfig : PxfElementBase
    {
        public const string XmlName = "config";

        public List<P8PropertyBase> Definitions { get; } = new List<P8PropertyBase>();

        public override string ElementName => XmlName;

        public void AddDefinition(P8PropertyBase property)
        {
            if (Definitions.All(d => d.Name != property.Name))
                Definitions.Add(property);
        }

        public override XElement ToXElement() =>
            new XElement(XmlName, Definitions.Select(d => new XElement("property", new XAttribute("name", d.Name))));
    }
}
