/*
 * Input for a position on a path branch: the occurrence, orientation and point are child elements,
 * and the branch id and order are attributes.
 */
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot("cpPosition")]
    public class CPathPositionInput : Input
    {
        public const string XMLId = "cpPosition";

        public OccurrenceInput Occurrence { get; set; }
        public TransformationInput Orientation { get; set; }
        public PointInput Position { get; set; }

        [XmlAttribute("branchId")]
        public string BranchID { get; set; }
        [XmlAttribute("order")]
        public int Order { get; set; }
        
        public CPathPositionInput()
        {
        }

        /// <summary>
        /// Position is not set here and stays null unless assigned afterwards.
        /// </summary>
        public CPathPositionInput(OccurrenceInput occ, TransformationInput orientation, string branchid, int order)
        {
            Occurrence = occ;
            BranchID = branchid;
            Order = order;
            Orientation = orientation;
        }
    }
}
