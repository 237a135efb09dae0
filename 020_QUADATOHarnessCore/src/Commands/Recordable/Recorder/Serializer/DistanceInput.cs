/*
 * Input holding one float, written as the distance attribute of a distance element.
 */
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot("distance")]
    public class DistanceInput : Input
    {
        public const string XMLId = "distance";

        [XmlAttribute("distance")]
        public float distance { get; set; }

        public DistanceInput()
        {
        }
        public DistanceInput(float dist)
        {
            distance = dist;
        }

        public float ToDistance()
        {
            // The cast unboxes, so InputConvertor must return a float here, or it throws
            // InvalidCastException.
            return (float)InputConvertor.ToObject(this);
        }
    }
}
