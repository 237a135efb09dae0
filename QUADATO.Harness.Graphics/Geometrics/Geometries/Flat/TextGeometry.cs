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

        public string Text { get; set; }

        public Point3 Position { get; set; }

        public override Point3 TextPosition => Position;

        public override string TextString => Text;

        public float Size { get; set; }

        public float Rotation { get; set; }

        public override void Write(BinaryWriter w)
        {
            w.Write(Text ?? string.Empty);
            w.Write(Position);
            w.Write(Size);
            w.Write(Rotation);
        }

        public override void Read(BinaryReader r)
        {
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

        public abstract string TextString { get; }

        string ITextGeometry.Text => TextString;
    }

    /// <summary>A closed polygon in the drawing plane.</summary>
    public abstract class PolygonGeometryBase : Geometry1
    {
        protected PolygonGeometryBase() { }

        protected PolygonGeometryBase(Point3[] points)
        {
            Points = points;
        }

        public Point3[] Points { get; set; } = new Point3[0];

        public override void Write(BinaryWriter w)
        {
            w.Write(Points.Length);
            foreach (var p in Points)
                w.Write(p);
        }

        public override void Read(BinaryReader r)
        {
            var pts = new Point3[r.ReadInt32()];
            for (int i = 0; i < pts.Length; i++)
                pts[i] = r.ReadPoint3();
            Points = pts;
        }
    }

    /// <summary>A closed polygon in the drawing plane that scales with the drawing.</summary>
    public class PolygonGeometryZoomable : PolygonGeometryBase
    {
        public PolygonGeometryZoomable() { }

        public PolygonGeometryZoomable(Point3[] points) : base(points) { }
    }

    /// <summary>A closed polygon that keeps its size on screen.</summary>
    public class PolygonGeometryFixed : PolygonGeometryBase
    {
        public PolygonGeometryFixed() { }

        public PolygonGeometryFixed(Point3[] points) : base(points) { }
    }
}
