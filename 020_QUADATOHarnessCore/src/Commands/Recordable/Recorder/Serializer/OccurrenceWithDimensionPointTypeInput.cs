/*
 * Extends an occurrence record with a dimension point type, which is stored as the dimpoint
 * attribute.
 */
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot(XMLId)] // occdpt
    public class OccurrenceWithDimensionPointTypeInput : OccurrenceInput
    {
        public const string XMLId = "occdpt";

        public OccurrenceWithDimensionPointTypeInput() { }

        /// <summary>
        /// Copies ID, Name, Parent, RecordInput and Type from the given occurrence and sets
        /// RequestName. DimensionPointType stays 0 until the caller assigns it.
        /// </summary>
        public static OccurrenceWithDimensionPointTypeInput CreateFromOccurrenceInput(OccurrenceInput occInput, string requestName)
        {
            return new OccurrenceWithDimensionPointTypeInput
            {
                ID = occInput.ID,
                Name = occInput.Name,
                Parent = occInput.Parent,
                RecordInput = occInput.RecordInput,
                Type = occInput.Type,
                RequestName = requestName
            };
        }

        [XmlAttribute("dimpoint")]
        public int DimensionPointType { get; set; }
    }
}
