/*
 * Records a picked renderable together with the point picked on it and the mouse position. It can
 * optionally add a direction, an axis reversal vector and an offset. The base class builds a
 * RenderableInput from name, type and ID, plus two PointInput children, and the derived class
 * layers the direction data on top. RenderableInput and RenderablesInput carry a single renderable
 * or a list, with each item written as "rnd".
 */
using QUADATO.Harness.MathLib;
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot(XMLId)]
    public class RenderableAndItsReferencePointAndDirectionInput : RenderableAndItsReferencePointInput
    {
        public const string XMLId = "RenderableAndItsReferencePointAndDirection";

        /// <summary>
        /// Without this default, a record read from XML that lacks an AxisReversal element would
        /// leave it null. Direction has no such default and stays null when it is absent.
        /// </summary>
        public RenderableAndItsReferencePointAndDirectionInput()
        {
            AxisReversal = new VectorInput(Vector3.Ones);
            Offset = 0;
        }

        public RenderableAndItsReferencePointAndDirectionInput(string renderableName, string renderableType, string renderableID,
                                              Point3 pointPosition, Point3 mousePosition, Vector3 direction, double offset = 0)
             : base(renderableName, renderableType, renderableID, pointPosition, mousePosition)
        {
            // Same as the next constructor, with axisReversal fixed to Vector3.Ones.
            Direction = new VectorInput(direction);
            AxisReversal = new VectorInput(Vector3.Ones);
            Offset = offset;
        }

        public RenderableAndItsReferencePointAndDirectionInput(string renderableName, string renderableType, string renderableID,
                                             Point3 pointPosition, Point3 mousePosition, Vector3 direction, Vector3 axisReversal, double offset = 0)
            : base(renderableName, renderableType, renderableID, pointPosition, mousePosition)
        {
            Direction = new VectorInput(direction);
            AxisReversal = new VectorInput(axisReversal);
            Offset = offset;
        }

        public VectorInput Direction { get; set; }

        /// <summary>
        /// An attribute, so when it is missing from the XML it keeps the 0 set by the constructor.
        /// </summary>
        [XmlAttribute("offset")]
        public double Offset { get; set; }

        public VectorInput AxisReversal { get; set; }
    }

    [XmlRoot(XMLId)]
    public class RenderableAndItsReferencePointInput : Input
    {
        public const string XMLId = "RenderableAndItsReferencePoint";

        public RenderableAndItsReferencePointInput()
        {

        }

        public RenderableAndItsReferencePointInput(string renderableName, string renderableType, string renderableID,
                                              Point3 pointPosition, Point3 mousePosition)
        {
            // ID is set through an initializer because the RenderableInput constructor takes only
            // a name and a type.
            Renderable = new RenderableInput(renderableName, renderableType) { ID = renderableID };
            PointPosition = new PointInput(pointPosition);
            MousePosition = new PointInput(mousePosition);
        }

        /// <summary>
        /// Written as a nil element when null.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public RenderableInput Renderable { get; set; }
        public PointInput PointPosition { get; set; }
        public PointInput MousePosition { get; set; }
    }

    [XmlRoot(XMLId)]
    public class RenderableInput : SelectedEntityInput
    {
        public const string XMLId = "rnd";
        public RenderableInput() { }
        public RenderableInput(string name, string type) : base(name, type) { }
    }

    [XmlRoot(XMLId)]
    public class RenderablesInput : Input
    {
        public const string XMLId = "rnds";

        public RenderablesInput() { }

        public RenderablesInput(System.Collections.Generic.IEnumerable<RenderableInput> rends)
            : this()
        {
            // Copies the sequence into an array right away, unlike OccurrencesLazyInput.
            Renderables = System.Linq.Enumerable.ToArray(rends);
        }

        [XmlArrayItem(RenderableInput.XMLId, typeof(RenderableInput))]
        public RenderableInput[] Renderables { get; set; }
    }
}
