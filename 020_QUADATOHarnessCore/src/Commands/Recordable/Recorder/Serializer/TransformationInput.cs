/*
 * Stores a transformation under "trans" as two points, a translation and a rotation. A Matrix4 is
 * split into these two points, and TransformationMatrix rebuilds one through InputConvertor.
 */
using QUADATO.Harness.MathLib;
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot(XMLId)]
    public class TransformationInput : Input
    {
        public const string XMLId = "trans"; // transformation

        public TransformationInput() { }

        public TransformationInput(Matrix4 trans)
            : this((Point3)trans.Translation, (Point3)trans.Rotation)
        { }

        public TransformationInput(Point3 translation, Point3 rotation)
            : this()
        {
            Rotation = new PointInput(rotation.x, rotation.y, rotation.z);
            Translation = new PointInput(translation.x, translation.y, translation.z);
        }

        public PointInput Translation { get; set; }
        public PointInput Rotation { get; set; }

        [XmlIgnore]
        public Matrix4 TransformationMatrix
        {
            // The result is not cached: each read converts afresh. The property is excluded from
            // XML, so only the two points are written.
            get { return (Matrix4)InputConvertor.ToObject(this, true); }
        }
    }
}
