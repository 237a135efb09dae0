/*
 * Records a plane together with an offset. The offset is an attribute and the plane's normal is a
 * child point element.
 */
using QUADATO.Harness.MathLib;
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot(XMLId)]
    public class PlaneOffsetInput : Input
    {
        public const string XMLId = "planeOffset";

        public PlaneOffsetInput() { }

        public PlaneOffsetInput(QUADATO.Harness.MathLib.Plane plane, double offset = 0)
        {
            // The normal is cast to Point3 so that the same PointInput type can hold it.
            PlaneNormal = new PointInput((Point3)plane.Normal);
            Offset = offset;
        }

        [XmlAttribute("offset")]
        public double Offset { get; set; }
        public PointInput PlanePoint { get; set; }
        public PointInput PlaneNormal { get; set; }

    }
}
