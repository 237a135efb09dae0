// The root of a PXF exchange file (017 P8Exporter.CreateRoot/SaveXml).
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using QUADATO.Harness.PlatformCore.ProjectProperties;
using QUADATO.Harness.PlatformCore.XmlElements;

namespace QUADATO.Harness.PlatformCore.Pxf
{
    /// <summary>
    /// Keeps the top-level elements in the order they were added and writes them under one pxf
    /// element. Config is written only once it has been passed to AddElement; FromXElement does
    /// this when the file has a config element.
    /// </summary>
    public class PxfRoot
    {
        public const string Name = "pxf";

        private readonly List<PxfElementBase> _elements = new List<PxfElementBase>();

        public PxfConfig Config { get; } = new PxfConfig();

        /// <summary>
        /// Filters the element list each time it is read, so the config and any other non-item
        /// element are left out.
        /// </summary>
        public IEnumerable<PxfItemBase> Items => _elements.OfType<PxfItemBase>();

        public void AddElement(PxfElementBase element)
        {
            _elements.Add(element);
        }

        /// <summary>
        /// Each element writes itself. An empty list gives an empty pxf element.
        /// </summary>
        public XElement ToXElement() => new XElement(Name, _elements.Select(e => e.ToXElement()));

        /// <summary>
        /// Reads the root written by ToXElement: the config first, then the items in file order.
        /// </summary>
        public static PxfRoot FromXElement(XElement element)
        {
            var root = new PxfRoot();
            foreach (var child in element.Elements())
            {
                // Matches on the local name only, so a namespace on the config element does not
                // stop it being read.
                if (child.Name.LocalName == PxfConfig.XmlName)
                {
                    foreach (var definition in child.Elements("property"))
                    {
                        // A property name that GetP8PropertyByName does not know returns null and
                        // is dropped without error.
                        var prop = P8PropertyIds.GetP8PropertyByName((string)definition.Attribute("name"));
                        if (prop != null)
                            root.Config.AddDefinition(prop);
                    }
                    // The config is added where it appears among the children, so ToXElement
                    // writes it back in the same place.
                    root.AddElement(root.Config);
                    continue;
                }
                // Children that the item factory does not recognise come back null and are
                // skipped.
                var item = PxfItemBase.FromXElement(child);
                if (item != null)
                    root.AddElement(item);
            }
            return root;
        }
    }
}
