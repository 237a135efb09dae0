/*
 * Records a snapped position as a transformation. It can optionally be tied to a master occurrence
 * and a reference plane.
 */
using System.Xml.Serialization;

using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot(XMLId)]
    public class SnappedPositionInput : Input
    {
        public const string XMLId = "snappedPosition";

        public SnappedPositionInput() { }
        /// <summary>
        /// A bare point becomes a transformation with that translation and a zero rotation.
        /// </summary>
        public SnappedPositionInput(Point3 pos) { Position = new TransformationInput(pos, Point3.Zero); }
        public SnappedPositionInput(Matrix4 m) { Position = new TransformationInput(m); }

        [XmlElement(IsNullable = true)]
        public OccurrenceInput MasterOccurrence { get; set; }
        public PlaneOffsetInput MasterRefPlane { get; set; }
        public TransformationInput Position { get; set; }
    }
}
