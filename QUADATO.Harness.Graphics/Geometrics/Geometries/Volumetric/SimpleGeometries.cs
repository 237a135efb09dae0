using System.IO;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric
{
    internal static class GeometryIO
    {
        public static void Write(this BinaryWriter w, Point3 p)
        {
            w.Write(p.X);
            w.Write(p.Y);
            w.Write(p.Z);
        }

        public static Point3 ReadPoint3(this BinaryReader r) => new Point3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
    }

    /// <summary>A sphere around a centre.</summary>
    public class SphereGeometry : Geometry1
    {
        public SphereGeometry() { }

        public SphereGeometry(Point3 center, float radius)
        {
            Center = center;
            Radius = radius;
        }

        public Point3 Center { get; set; }

        public float Radius { get; set; }

        public override void Write(BinaryWriter w)
        {
            w.Write(Center);
            w.Write(Radius);
        }

        public override void Read(BinaryReader r)
        {
            Center = r.ReadPoint3();
            Radius = r.ReadSingle();
        }
    }

    /// <summary>An axis-aligned box between two corners.</summary>
    public class BoxGeometry : Geometry1
    {
        public BoxGeometry() { }

        public BoxGeometry(Point3 min, Point3 max)
        {
            Min = min;
            Max = max;
        }

        public Point3 Min { get; set; }

        public Point3 Max { get; set; }

        public override void Write(BinaryWriter w)
        {
            w.Write(Min);
            w.Write(Max);
        }

        public override void Read(BinaryReader r)
        {
            Min = r.ReadPoint3();
            Max = r.ReadPoint3();
        }
    }

    /// <summary>A straight line between two points in space (the graphics plug-in draws it as a flat line).</summary>
    public class Line3DGeometry : Flat.LineFlatGeometry
    {
        public Line3DGeometry() { }

        public Line3DGeometry(Point3 start, Point3 end)
        {
            Start = start;
            End = end;
        }

        private Core.Props.ValueHolderLightVector _a;
        private Core.Props.ValueHolderLightVector _b;

        /// <summary>The start point (SI); the units it is shown in stay those of <see cref="A_V3"/>.</summary>
        public override Point3 Start
        {
            get => _a;
            set => _a.SetFrom(value, null);
        }

        public override Point3 End
        {
            get => _b;
            set => _b.SetFrom(value, null);
        }

        public Point3 A
        {
            get => Start;
            set => Start = value;
        }

        public Point3 B
        {
            get => End;
            set => End = value;
        }

        /// <summary>The start point with the unit each axis is shown in (property pages).</summary>
        public Core.Props.ValueHolderLightVector A_V3
        {
            get => _a;
            set => _a = value;
        }

        public Core.Props.ValueHolderLightVector B_V3
        {
            get => _b;
            set => _b = value;
        }

        public float Length => Start.DistanceTo(End);

        public override void Write(BinaryWriter w)
        {
            w.Write(Start);
            w.Write(End);
        }

        public override void Read(BinaryReader r)
        {
            Start = r.ReadPoint3();
            End = r.ReadPoint3();
        }
    }

    /// <summary>
    /// A triangle mesh brought in by an import (vertices as x,y,z triples, faces as vertex index
    /// triples).
    /// </summary>
    public class ImportedShellGeometry : QUADATO.Harness.Graphics.Base.SharedGeometryBase
    {
        public ImportedShellGeometry() { }

        /// <summary>A shell filed under <paramref name="id"/> (its data come later).</summary>
        public ImportedShellGeometry(System.Guid id)
        {
            ID = id;
        }

        public ImportedShellGeometry(float[] vertices, int[] faces)
        {
            VertexArray = vertices;
            FaceArray = faces;
        }

        public override void Write(BinaryWriter w)
        {
            var v = VertexArray ?? new float[0];
            var f = FaceArray ?? new int[0];
            w.Write(v.Length);
            foreach (var x in v)
                w.Write(x);
            w.Write(f.Length);
            foreach (var i in f)
                w.Write(i);
        }

        public override void Read(BinaryReader r)
        {
            var v = new float[r.ReadInt32()];
            for (int i = 0; i < v.Length; i++)
                v[i] = r.ReadSingle();
            var f = new int[r.ReadInt32()];
            for (int i = 0; i < f.Length; i++)
                f[i] = r.ReadInt32();
            VertexArray = v;
            FaceArray = f;
        }
    }

    /// <summary>
    /// A node's reference to an imported shell kept (once) in the shared geometries: what the node
    /// draws is that shell.
    /// </summary>
    public class ImportedGeometryReference : Geometry1, IGeometryReference
    {
        public ImportedGeometryReference() { }

        public ImportedGeometryReference(ImportedShellGeometry shell)
        {
            Shell = shell;
            SharedId = shell?.ID ?? System.Guid.Empty;
        }

        public ImportedShellGeometry Shell { get; private set; }

        /// <summary>Id of the shared shell (kept when the reference is stored).</summary>
        public System.Guid SharedId { get; private set; }

        public QUADATO.Harness.Graphics.Base.SharedGeometryBase GetSharedGeometry(SceneNode node = null) => Shell;

        public override void Write(BinaryWriter w) => w.Write(SharedId.ToByteArray());

        public override void Read(BinaryReader r) => SharedId = new System.Guid(r.ReadBytes(16));
    }
}

namespace QUADATO.Harness.Graphics.Geometrics.Geometries.Base
{
    /// <summary>A marker (point symbol) at its node's origin.</summary>
    public class MarkerGeometry : Geometry1
    {
        public override void Write(BinaryWriter w) { }

        public override void Read(BinaryReader r) { }
    }
}
