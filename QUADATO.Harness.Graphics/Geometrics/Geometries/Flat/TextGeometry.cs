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
    public abstract class TextGeometry : Geometry1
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

    public class TextGeometryZoomable : TextGeometry
    {
        public TextGeometryZoomable() { }

        public TextGeometryZoomable(string text, Point3 position, float size) : base(text, position, size) { }
    }

    public class TextGeometryFixed : TextGeometry
    {
        public TextGeometryFixed() { }

        public TextGeometryFixed(string text, Point3 position, float size) : base(text, position, size) { }
    }

    /// <summary>A closed polygon in the drawing plane that scales with the drawing.</summary>
    public class PolygonGeometryZoomable : Geometry1
    {
        public PolygonGeometryZoomable() { }

        public PolygonGeometryZoomable(Point3[] points)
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
}
