/*
 * Carries one linked-part entry as flat XML attributes on a "linked" element, so it can be
 * recorded and read back. The GUIDVerLinkEntry constructor copies every field in, and
 * ToGuidVerLinked builds a new entry from the same nine values, giving a round trip in both
 * directions.
 */
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities.Enums;
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot(XMLId)]
    public class LinkedPartInput : Input
    {
        public const string XMLId = "linked";

        [XmlAttribute("guid")]
        public string Guid { get; set; }

        [XmlAttribute("name")]
        public string PartName { get; set; }

        [XmlAttribute("variant")]
        public string Variant { get; set; }

        [XmlAttribute("version")]
        public int Version { get; set; }

        [XmlAttribute("category")]
        public LinkCategory Category { get; set; }

        [XmlAttribute("type")]
        public LinkType Type { get; set; }

        [XmlAttribute("cntx")]
        public double Count_Unit { get; set; }

        [XmlAttribute("unt")]
        public int Unit { get; set; }

        [XmlAttribute("placement")]
        public string Placement { get; set; }

        /// <summary>
        /// XmlSerializer calls this constructor before it sets the attributes. A missing cntx or
        /// unt attribute therefore leaves Count_Unit at 0.0 and Unit at -1.
        /// </summary>
        public LinkedPartInput()
        {
            Count_Unit = 0.0;
            Unit = -1;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, then overwrites both defaults and every
        /// other property with the entry's values.
        /// </summary>
        public LinkedPartInput(GUIDVerLinkEntry linkedGV)
            : this()
        {
            Guid = linkedGV.GUID;
            PartName = linkedGV.PartName;
            Variant = linkedGV.Variant;
            Version = linkedGV.Version;

            Category = linkedGV.Category;
            Type = linkedGV.Type;
            Count_Unit = linkedGV.Count_Unit;
            Unit = linkedGV.Unit;
            Placement = linkedGV.Placement;
        }

        public GUIDVerLinkEntry ToGuidVerLinked()
        {
            // The arguments are positional, so their order has to match the parameter order of the
            // GUIDVerLinkEntry constructor.
            return new GUIDVerLinkEntry(
                Guid,
                PartName,
                Variant,
                Version,
                Category,
                Type,
                Count_Unit,
                Unit,
                Placement);
        }
    }
}
