/*
 * The XML root holding the filter schemes, each written as a scheme element; a new instance starts
 * with an empty list, not null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using IxreVio.BusinnesLogic.ProPanelXmlGenerator;

namespace IxreVio.BusinnesLogic
{
    [XmlType("schemes")]
    public class StructureCriteriaFilterSchemes : IStructureCriteriaFilterSchemes
    {
        [XmlElement(ElementName = "scheme")]
        public List<StructureCriteriaFilterScheme> FilterSchemes { get; set; }

        public StructureCriteriaFilterSchemes()
        {
            FilterSchemes = new List<StructureCriteriaFilterScheme>();
        }
    }
}
