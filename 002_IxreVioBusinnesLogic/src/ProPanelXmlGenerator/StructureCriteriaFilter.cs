/*
 * Serializable list of filtering properties, which XmlSerializer writes as one property element
 * per entry directly under the filter element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    [XmlType("structureCriteriaFilter")]
    public class StructureCriteriaFilter
    {
        public const string NodeName = "structureCriteriaFilter";

        public StructureCriteriaFilter()
        {
            FilteringProps = new List<FilteringProperty>();
        }

        public StructureCriteriaFilter(List<FilteringProperty> filteringProps)
        {
            // Keeps the given list itself, not a copy.
            FilteringProps = filteringProps;
        }

        public StructureCriteriaFilter Clone()
        {
            // The clone gets its own list filled with a new FilteringProperty made from each
            // entry, so adding or removing entries on one filter leaves the other unchanged.
            StructureCriteriaFilter result = new StructureCriteriaFilter();

            foreach (FilteringProperty fp in FilteringProps)
            {
                result.FilteringProps.Add(new FilteringProperty(fp));
            }

            return result;
        }

        [XmlElement(ElementName = "property")]
        public List<FilteringProperty> FilteringProps { get; set; }
    }
}
