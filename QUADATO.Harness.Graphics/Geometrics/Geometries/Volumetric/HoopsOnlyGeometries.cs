// Written by helper GH (with the Graphics owner's leave) from their only users, the geometry
// handlers of part 022 (GeometryHandlerFactory maps each class to its handler): each holds the
// values its handler draws from and writes/reads them.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric
{
    /// <summary>Writes and reads the point and number lists of geometries.</summary>
    internal static class GeometryListIO
    {
        public static void WritePoints(BinaryWriter w, IEnumerable<Point3> points)
        {
            var list = points?.ToList() ?? new List<Point3>();
            w.Write(list.Count);
            foreach (var p in list)
                w.Write(p);
        }

        public static List<Point3> ReadPoints(BinaryReader r)
        {
            var res = new List<Point3>();
            for (int i = 0, n = r.ReadInt32(); i < n; i++)
                res.Add(r.ReadPoint3());
            return res;
        }

        public static void WriteFloats(BinaryWriter w, List<float> values)
        {
            w.Write(values?.Count ?? 0);
            foreach (var v in values ?? new List<float>())
                w.Write(v);
        }

        public static List<float> ReadFloats(BinaryReader r)
        {
            var res = new List<float>();
            for (int i = 0, n = r.ReadInt32(); i < n; i++)
                res.Add(r.ReadSingle());
            return res;
        }
    }

    /// <summary>A geometry that holds no values of its own: its shape is fixed and its node places and sizes it.</summary>
    public abstract class UnitShapeGeometry : Geometry1
    {
        public override void Write(BinaryWriter w) { }

        public override void Read(BinaryReader r) { }
    }

    /// <summary>A half sphere (pin head) of unit size: the kernel draws it as an include of its ready-made shape, placed and sized by the node.</summary>
    public class HemisphereGeometry : UnitShapeGeometry
    {
    }

    /// <summary>A square plane of unit size: the kernel draws it as an include of its ready-made shape, placed and sized by the node.</summary>
    public class PlaneGeometry : UnitShapeGeometry
    {
    }

    /// <summary>The edge of a square plane of unit size: the kernel draws it as an include of its ready-made shape, placed and sized by the node.</summary>
    public class PlaneEdgeGeometry : UnitShapeGeometry
    {
    }

    /// <summary>A box centred on the origin of unit size: the kernel draws it as an include of its ready-made shape, placed and sized by the node.</summary>
    public class BoxCenteredGeometry : UnitShapeGeometry
    {
    }

    /// <summary>A cone of unit size: the kernel draws it as an include of its ready-made shape, placed and sized by the node.</summary>
    public class ConeGeometry : UnitShapeGeometry
    {
    }

    /// <summary>A cylinder of unit size: the kernel draws it as an include of its ready-made shape, placed and sized by the node.</summary>
    public class CylinderGeometry : UnitShapeGeometry
    {
    }

    /// <summary>A barrel of unit size: the kernel draws it as an include of its ready-made shape, placed and sized by the node.</summary>
    public class BarrelGeometry : UnitShapeGeometry
    {
    }

    /// <summary>A flat pin of unit size: the kernel draws it as an include of its ready-made shape, placed and sized by the node.</summary>
    public class FlatPinGeometry : UnitShapeGeometry
    {
    }

    /// <summary>A geometry that draws nothing of its own (drawn as an empty annotation).</summary>
    public class DummyGeometry : AnnotationGeometry
    {
    }

    /// <summary>A reference to an imported solid's boundary model; the view draws its shells, not this.</summary>
    public class BREPGeometryReference : UnitShapeGeometry
    {
    }

    /// <summary>A geometry the kernel has turned into a shell: the key of that shell.</summary>
    public class TesselatedGeometry : Geometry1
    {
        public TesselatedGeometry() { }

        public TesselatedGeometry(long internalId)
        {
            InternalId = internalId;
        }

        public override void Write(BinaryWriter w) { }

        public override void Read(BinaryReader r) { }
    }

    /// <summary>A torus about Z: ring (major) and tube (minor) radius.</summary>
    public class TorusGeometry : Geometry1
    {
        public float MajorRadius { get; set; }

        public float MinorRadius { get; set; }

        public override void Write(BinaryWriter w)
        {
            w.Write(MajorRadius);
            w.Write(MinorRadius);
        }

        public override void Read(BinaryReader r)
        {
            MajorRadius = r.ReadSingle();
            MinorRadius = r.ReadSingle();
        }
    }

    /// <summary>A torus always drawn at the best quality (a bend that must look round).</summary>
    public class TorusGeometryMaxQuality : TorusGeometry
    {
    }

    /// <summary>A tube about Z from 0 to Height.</summary>
    public class TubeGeometry : Geometry1
    {
        public float InnerRadius { get; set; }

        public float OuterRadius { get; set; }

        public float Height { get; set; }

        public override void Write(BinaryWriter w)
        {
            w.Write(InnerRadius);
            w.Write(OuterRadius);
            w.Write(Height);
        }

        public override void Read(BinaryReader r)
        {
            InnerRadius = r.ReadSingle();
            OuterRadius = r.ReadSingle();
            Height = r.ReadSingle();
        }
    }

    /// <summary>A flat face of outline points in a plane.</summary>
    public class PrismGeometry : Geometry1
    {
        public List<Point3> Points { get; set; } = new List<Point3>();

        public Plane Plane { get; set; } = Plane.PlaneXY;

        public override void Write(BinaryWriter w)
        {
            GeometryListIO.WritePoints(w, Points);
            w.Write(Plane.Normal.ToPoint3()); w.Write(Plane.Constant);
        }

        public override void Read(BinaryReader r)
        {
            Points = GeometryListIO.ReadPoints(r);
            Plane = new Plane(r.ReadPoint3().ToVector3(), r.ReadSingle());
        }
    }

    /// <summary>A cross section (in XY) pushed along Z by Height.</summary>
    public class ProtrusionGeometry : Geometry1
    {
        public List<Point3> CrossSection { get; set; } = new List<Point3>();

        public float Height { get; set; }

        public override void Write(BinaryWriter w)
        {
            GeometryListIO.WritePoints(w, CrossSection);
            w.Write(Height);
        }

        public override void Read(BinaryReader r)
        {
            CrossSection = GeometryListIO.ReadPoints(r);
            Height = r.ReadSingle();
        }
    }

    /// <summary>A cross section (in XZ) turned about Z from StartAngle to EndAngle (radians).</summary>
    public class RevProtrusionGeometry : Geometry1
    {
        public List<Point3> CrossSection { get; set; } = new List<Point3>();

        public float StartAngle { get; set; }

        public float EndAngle { get; set; }

        public override void Write(BinaryWriter w)
        {
            GeometryListIO.WritePoints(w, CrossSection);
            w.Write(StartAngle);
            w.Write(EndAngle);
        }

        public override void Read(BinaryReader r)
        {
            CrossSection = GeometryListIO.ReadPoints(r);
            StartAngle = r.ReadSingle();
            EndAngle = r.ReadSingle();
        }
    }

    /// <summary>A shape of Radius about the origin in XY swept from angle 0 to EndAngle (radians).</summary>
    public abstract class RadiusSweepGeometry : Geometry1
    {
        public float Radius { get; set; }

        public float EndAngle { get; set; }

        public override void Write(BinaryWriter w)
        {
            w.Write(Radius);
            w.Write(EndAngle);
        }

        public override void Read(BinaryReader r)
        {
            Radius = r.ReadSingle();
            EndAngle = r.ReadSingle();
        }
    }

    /// <summary>A wedge (pie slice) of Radius from angle 0 to EndAngle (radians) in XY.</summary>
    public class CircularWedgeGeometry : RadiusSweepGeometry
    {
    }

    /// <summary>A circular arc of Radius about the origin in XY from angle 0 to EndAngle (radians).</summary>
    public class Arc3DGeometry : RadiusSweepGeometry
    {
    }

    /// <summary>A measured distance between two points, labelled with its text.</summary>
    public class MeasureLinearGeometry : Geometry1
    {
        public Point3 StartPoint { get; set; }

        public Point3 EndPoint { get; set; }

        public string Text { get; set; }

        public override void Write(BinaryWriter w)
        {
            w.Write(StartPoint);
            w.Write(EndPoint);
            w.Write(Text ?? string.Empty);
        }

        public override void Read(BinaryReader r)
        {
            StartPoint = r.ReadPoint3();
            EndPoint = r.ReadPoint3();
            Text = r.ReadString();
        }
    }

    /// <summary>A strip of triangles through its vertices (each new vertex makes a triangle with the two before).</summary>
    public class TriangleStripGeometry : Geometry1
    {
        public Point3[] Vertices { get; set; } = new Point3[0];

        public override void Write(BinaryWriter w)
        {
            GeometryListIO.WritePoints(w, Vertices);
        }

        public override void Read(BinaryReader r)
        {
            Vertices = GeometryListIO.ReadPoints(r).ToArray();
        }
    }

    /// <summary>A four-cornered face through A, B, C and D.</summary>
    public class PlanePointGeometry : Geometry1
    {
        public Point3 A { get; set; }

        public Point3 B { get; set; }

        public Point3 C { get; set; }

        public Point3 D { get; set; }

        public override void Write(BinaryWriter w)
        {
            w.Write(A);
            w.Write(B);
            w.Write(C);
            w.Write(D);
        }

        public override void Read(BinaryReader r)
        {
            A = r.ReadPoint3();
            B = r.ReadPoint3();
            C = r.ReadPoint3();
            D = r.ReadPoint3();
        }
    }

    /// <summary>A text at the node pointing with a leader to Target.</summary>
    public class AnnotationGeometry : Geometry1
    {
        public string Text { get; set; }

        public Point3 Target { get; set; }

        public override void Write(BinaryWriter w)
        {
            w.Write(Text ?? string.Empty);
            w.Write(Target);
        }

        public override void Read(BinaryReader r)
        {
            Text = r.ReadString();
            Target = r.ReadPoint3();
        }
    }

    /// <summary>A text in window space pointing at Target; BoundingBox gets the box it takes on screen.</summary>
    public class WindowAnnotationGeometry : Geometry1
    {
        public string Text { get; set; }

        public Point3 Target { get; set; }

        public Box BoundingBox { get; set; } = Box.Invalid;

        public override void Write(BinaryWriter w)
        {
            w.Write(Text ?? string.Empty);
            w.Write(Target);
            w.Write(BoundingBox.Min); w.Write(BoundingBox.Max);
        }

        public override void Read(BinaryReader r)
        {
            Text = r.ReadString();
            Target = r.ReadPoint3();
            BoundingBox = new Box(r.ReadPoint3(), r.ReadPoint3());
        }
    }

    /// <summary>A radial grid: CircleCount circles CircleDistance apart, cut in WedgeCount wedges.</summary>
    public class RadialGridGeometry : Geometry1
    {
        public int CircleCount { get; set; }

        public int WedgeCount { get; set; }

        public float CircleDistance { get; set; }

        public override void Write(BinaryWriter w)
        {
            w.Write(CircleCount);
            w.Write(WedgeCount);
            w.Write(CircleDistance);
        }

        public override void Read(BinaryReader r)
        {
            CircleCount = r.ReadInt32();
            WedgeCount = r.ReadInt32();
            CircleDistance = r.ReadSingle();
        }
    }

    /// <summary>A rectangular grid of WindowWidth x WindowHeight with HorizontalCount x VerticalCount cells.</summary>
    public class RectangularGridGeometry : Geometry1
    {
        public float WindowWidth { get; set; }

        public float WindowHeight { get; set; }

        public int HorizontalCount { get; set; }

        public int VerticalCount { get; set; }

        public override void Write(BinaryWriter w)
        {
            w.Write(WindowWidth);
            w.Write(WindowHeight);
            w.Write(HorizontalCount);
            w.Write(VerticalCount);
        }

        public override void Read(BinaryReader r)
        {
            WindowWidth = r.ReadSingle();
            WindowHeight = r.ReadSingle();
            HorizontalCount = r.ReadInt32();
            VerticalCount = r.ReadInt32();
        }
    }
}
