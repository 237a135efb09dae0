/*
 * Holds placed texts and closed polygons as geometries and writes them to, or reads them from, a
 * binary stream. TextGeometry keeps a text, position, size and rotation. Its zoomable and fixed
 * subclasses add only a marker interface, which tells text that scales with the drawing from text
 * of fixed size on screen. TextGeometryBase exposes the text and its position through
 * ITextGeometry. PolygonGeometryBase stores a point list, written as a count followed by the
 * points. Each Read must take the fields in exactly the order its Write put them.
 */
using System.IO;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Geometrics.Geometries.Flat
{
    /// <summary>
    /// A text placed at a point; zoomable text scales with the drawing, fixed text keeps its size
    /// on screen.
    /// </summary>
    public abstract class TextGeometry : TextGeometryBase
    {
        protected TextGeometry() { }

        protected TextGeometry(string text, Point3 position, float size)
        {
            Text = text;
            Position = position;
            Size = size;
        }

        public override string Text { get; set; }

        public Point3 Position { get; set; }

        /// <summary>
        /// Returns the stored Position, so moving the text means setting Position.
        /// </summary>
        public override Point3 TextPosition => Position;

        public float Size { get; set; }

        public float Rotation { get; set; }

        public override void Write(BinaryWriter w)
        {
            // A null Text is written as an empty string, so after a round trip Text reads back as
            // empty, not null.
            w.Write(Text ?? string.Empty);
            w.Write(Position);
            w.Write(Size);
            w.Write(Rotation);
        }

        public override void Read(BinaryReader r)
        {
            // Same order as Write: text, position, size, rotation. Changing one side alone breaks
            // every stored stream.
            Text = r.ReadString();
            Position = r.ReadPoint3();
            Size = r.ReadSingle();
            Rotation = r.ReadSingle();
        }
    }

    public class TextGeometryZoomable : TextGeometry, IZoomableTextGeometry
    {
        public TextGeometryZoomable() { }

        public TextGeometryZoomable(string text, Point3 position, float size) : base(text, position, size) { }
    }

    public class TextGeometryFixed : TextGeometry, IWindowFixedTextGeometry
    {
        public TextGeometryFixed() { }

        public TextGeometryFixed(string text, Point3 position, float size) : base(text, position, size) { }
    }

    /// <summary>What the graphics plug-in reads of any text geometry: where it stands and what it says.</summary>
    public abstract class TextGeometryBase : Geometry1, ITextGeometry
    {
        public abstract Point3 TextPosition { get; }

        public abstract string Text { get; set; }
    }

    /// <summary>A closed polygon in the drawing plane.</summary>
    public abstract class PolygonGeometryBase : Geometry1
    {
        protected PolygonGeometryBase() { }

        protected PolygonGeometryBase(System.Collections.Generic.IEnumerable<Point3> points)
        {
            Points = new MathLib.Lists.Point3List(points);
        }

        /// <summary>
        /// Starts empty, so Write on a new polygon emits just a count of zero.
        /// </summary>
        public MathLib.Lists.Point3List Points { get; set; } = new MathLib.Lists.Point3List();

        public override void Write(BinaryWriter w)
        {
            w.Write(Points.Count);
            foreach (var p in Points)
                w.Write(p);
        }

        public override void Read(BinaryReader r)
        {
            // Points are gathered into a new list and assigned only at the end, so a stream that
            // ends early leaves the old Points in place.
            var pts = new MathLib.Lists.Point3List();
            int n = r.ReadInt32();
            for (int i = 0; i < n; i++)
                pts.Add(r.ReadPoint3());
            Points = pts;
        }
    }

    /// <summary>A closed polygon in the drawing plane that scales with the drawing.</summary>
    public class PolygonGeometryZoomable : PolygonGeometryBase
    {
        public PolygonGeometryZoomable() { }

        public PolygonGeometryZoomable(System.Collections.Generic.IEnumerable<Point3> points) : base(points) { }
    }

    /// <summary>A closed polygon that keeps its size on screen.</summary>
    public class PolygonGeometryFixed : PolygonGeometryBase
    {
        public PolygonGeometryFixed() { }

        public PolygonGeometryFixed(System.Collections.Generic.IEnumerable<Point3> points) : base(points) { }
    }
}
