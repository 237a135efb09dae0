/*
 * Stores a 3D point as the x, y and z attributes of a "point" element. ToPoint hands the record to
 * InputConvertor to get a Point3 back.
 */
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot(XMLId)]
    public class PointInput : Input
    {
        public const string XMLId = "point";

        [XmlAttribute("x")]
        public double X { get; set; }

        [XmlAttribute("y")]
        public double Y { get; set; }

        [XmlAttribute("z")]
        public double Z { get; set; }

        public PointInput() { }

        /// <summary>
        /// Chains to the three-number constructor with the point's x, y and z fields.
        /// </summary>
        public PointInput(QUADATO.Harness.MathLib.Point3 pt)
            : this(pt.x, pt.y, pt.z)
        {
        }

        public PointInput(double x, double y, double z)
        {
            X = x; Y = y; Z = z;
        }

        public QUADATO.Harness.MathLib.Point3 ToPoint()
        {
            return (QUADATO.Harness.MathLib.Point3)InputConvertor.ToObject(this, true);
        }
    }
}
