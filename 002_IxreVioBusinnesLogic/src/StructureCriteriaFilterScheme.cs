/*
 * A named, described filter scheme, written to XML as name and description attributes with one
 * structureCriteriaFilter element. Both public constructors create a new filter, so a copy does
 * not share its filter object with the scheme it came from.
 */
using System.Xml.Serialization;
using IxreVio.BusinnesLogic.ProPanelXmlGenerator;

namespace IxreVio.BusinnesLogic
{
    public class StructureCriteriaFilterScheme : IStructureCriteriaFilterScheme
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("description")]
        public string Description { get; set; }

        [XmlElement("structureCriteriaFilter")]
        public StructureCriteriaFilter Filter { get; set; }

        // this private constructor is there for reasons of XML de-serialization. Never reference it.
        private StructureCriteriaFilterScheme()
        {
        }

        public StructureCriteriaFilterScheme(string name, string description)
        {
            Name = name;
            Description = description;
            Filter = new StructureCriteriaFilter();
        }

        /// <summary>
        /// Copies the other scheme's filtering entries into this scheme's new filter list, so
        /// adding entries to either list later does not change the other.
        /// </summary>
        public StructureCriteriaFilterScheme(IStructureCriteriaFilterScheme otherFilterScheme)
            : this(otherFilterScheme.Name, otherFilterScheme.Description)
        {
            Filter.FilteringProps.AddRange(otherFilterScheme.Filter.FilteringProps);
        }

        /// <summary>
        /// Replaces the filter that the constructor created with a clone of this scheme's filter.
        /// </summary>
        public StructureCriteriaFilterScheme Clone()
        {
            return new StructureCriteriaFilterScheme(Name, Description)
            {
                Filter = Filter.Clone()
            };
        }
    }
}
