/*
 * Stores a 3D vector as the x, y and z attributes of a "vector" element, the same layout as
 * PointInput. ToVector hands the record to InputConvertor to get a Vector3 back.
 */
using QUADATO.Harness.MathLib;
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot(XMLId)]
    public class VectorInput : Input
    {
        public const string XMLId = "vector";

        [XmlAttribute("x")]
        public double X { get; set; }

        [XmlAttribute("y")]
        public double Y { get; set; }

        [XmlAttribute("z")]
        public double Z { get; set; }

        public VectorInput() { }

        /// <summary>
        /// Chains to the three-number constructor with the vector's x, y and z fields.
        /// </summary>
        public VectorInput(Vector3 v)
            : this(v.x, v.y, v.z)
        {
        }

        public VectorInput(double x, double y, double z)
        {
            X = x; Y = y; Z = z;
        }

        public Vector3 ToVector()
        {
            return (Vector3)InputConvertor.ToObject(this, true);
        }
    }
}
