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

namespace QUADATO.Harness.Graphics.Geometrics.Geometries.Flat
{
    /// <summary>An elliptical arc about Origin with Major and Minor half axes, from StartAngle to EndAngle (fractions of a full turn).</summary>
    public abstract class ArcFlatGeometry : Geometry1
    {
        public Point3 Origin { get; set; }

        public Vector3 Major { get; set; }

        public Vector3 Minor { get; set; }

        public float StartAngle { get; set; }

        public float EndAngle { get; set; }

        public override void Write(BinaryWriter w)
        {
            w.Write(Origin);
            w.Write(Major.ToPoint3());
            w.Write(Minor.ToPoint3());
            w.Write(StartAngle);
            w.Write(EndAngle);
        }

        public override void Read(BinaryReader r)
        {
            Origin = r.ReadPoint3();
            Major = r.ReadPoint3().ToVector3();
            Minor = r.ReadPoint3().ToVector3();
            StartAngle = r.ReadSingle();
            EndAngle = r.ReadSingle();
        }
    }

    /// <summary>An arc keeping its size on screen.</summary>
    public class ArcFlatGeometryFixed : ArcFlatGeometry
    {
    }

    /// <summary>An arc scaling with the drawing.</summary>
    public class ArcFlatGeometryZoomable : ArcFlatGeometry
    {
    }

    /// <summary>A circle about Origin of Radius in the plane of Normal.</summary>
    public abstract class CircleFlatGeometry : Geometry1
    {
        public Point3 Origin { get; set; }

        public Vector3 Normal { get; set; } = Vector3.UnitZ;

        public float Radius { get; set; }

        public override void Write(BinaryWriter w)
        {
            w.Write(Origin);
            w.Write(Normal.ToPoint3());
            w.Write(Radius);
        }

        public override void Read(BinaryReader r)
        {
            Origin = r.ReadPoint3();
            Normal = r.ReadPoint3().ToVector3();
            Radius = r.ReadSingle();
        }
    }

    /// <summary>A circle keeping its size on screen.</summary>
    public class CircleFlatGeometryFixed : CircleFlatGeometry
    {
    }

    /// <summary>A circle scaling with the drawing.</summary>
    public class CircleFlatGeometryZoomable : CircleFlatGeometry
    {
    }

    /// <summary>A straight line from Start to End in the drawing.</summary>
    public abstract class LineFlatGeometry : Geometry1
    {
        public virtual Point3 Start { get; set; }

        public virtual Point3 End { get; set; }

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

    /// <summary>A line keeping its size on screen.</summary>
    public class LineFlatGeomeryFixed : LineFlatGeometry
    {
    }

    /// <summary>A line scaling with the drawing.</summary>
    public class LineFlatGeometryZoomable : LineFlatGeometry
    {
    }

    /// <summary>An ellipse about Origin with the given major and minor half-axis offsets.</summary>
    public abstract class EllipseFlatGeometry : Geometry1
    {
        public Point3 Origin { get; set; }

        public Vector3 MajorOffset { get; set; }

        public Vector3 MinorOffset { get; set; }

        public override void Write(BinaryWriter w)
        {
            w.Write(Origin);
            w.Write(MajorOffset.ToPoint3());
            w.Write(MinorOffset.ToPoint3());
        }

        public override void Read(BinaryReader r)
        {
            Origin = r.ReadPoint3();
            MajorOffset = r.ReadPoint3().ToVector3();
            MinorOffset = r.ReadPoint3().ToVector3();
        }
    }

    /// <summary>An ellipse keeping its size on screen.</summary>
    public class EllipseFlatGeometryFixed : EllipseFlatGeometry
    {
    }

    /// <summary>An ellipse scaling with the drawing.</summary>
    public class EllipseFlatGeometryZoomable : EllipseFlatGeometry
    {
    }

    /// <summary>A polyline of several runs of points with a width (AvList) per run (a drawing's light-weight polyline).</summary>
    public abstract class LWPolyLineFlatGeometry : Geometry1
    {
        public Point3ListList PointsListList { get; set; } = new Point3ListList();

        public List<float> AvList { get; set; } = new List<float>();

        public override void Write(BinaryWriter w)
        {
            w.Write(PointsListList.Count); foreach (var l in PointsListList) GeometryListIO.WritePoints(w, l);
            GeometryListIO.WriteFloats(w, AvList);
        }

        public override void Read(BinaryReader r)
        {
            PointsListList = new Point3ListList(); for (int i = 0, n = r.ReadInt32(); i < n; i++) PointsListList.Add(new Point3List(GeometryListIO.ReadPoints(r)));
            AvList = GeometryListIO.ReadFloats(r);
        }
    }

    /// <summary>A light-weight polyline keeping its size on screen.</summary>
    public class LWPolyLineFlatGeometryFixed : LWPolyLineFlatGeometry
    {
    }

    /// <summary>A light-weight polyline scaling with the drawing.</summary>
    public class LWPolyLineFlatGeometryZoomable : LWPolyLineFlatGeometry
    {
    }

    /// <summary>A marker at Origin.</summary>
    public abstract class MarkerFlatGeometry : Geometry1
    {
        public Point3 Origin { get; set; }

        public override void Write(BinaryWriter w)
        {
            w.Write(Origin);
        }

        public override void Read(BinaryReader r)
        {
            Origin = r.ReadPoint3();
        }
    }

    /// <summary>A marker keeping its size on screen.</summary>
    public class MarkerFlatGeometryFixed : MarkerFlatGeometry
    {
    }

    /// <summary>A marker scaling with the drawing.</summary>
    public class MarkerFlatGeometryZoomable : MarkerFlatGeometry
    {
    }

    /// <summary>An open line through its points.</summary>
    public abstract class PolylineFlatGeometry : Geometry1
    {
        public List<Point3> Points { get; set; } = new List<Point3>();

        public override void Write(BinaryWriter w)
        {
            GeometryListIO.WritePoints(w, Points);
        }

        public override void Read(BinaryReader r)
        {
            Points = GeometryListIO.ReadPoints(r);
        }
    }

    /// <summary>A polyline keeping its size on screen (lines <see cref="LineWidth"/> pixels wide).</summary>
    public class PolylineFlatGeometryFixed : PolylineFlatGeometry, IWindowFixedLineGeometry
    {
        public float LineWidth { get; set; } = 1f;
    }

    /// <summary>A polyline scaling with the drawing.</summary>
    public class PolylineFlatGeometryZoomable : PolylineFlatGeometry
    {
    }

    /// <summary>A linear dimension from DimensionStart to DimensionEnd labelled with Text at TextPosition (Alignment places the text along the line).</summary>
    public abstract class DimensionLinearBase : Geometry1
    {
        public Point3 DimensionStart { get; set; }

        public Point3 DimensionEnd { get; set; }

        public string Text { get; set; }

        public Point3 TextPosition { get; set; }

        public TxtHLocation Alignment { get; set; } = TxtHLocation.Center;

        public override void Write(BinaryWriter w)
        {
            w.Write(DimensionStart);
            w.Write(DimensionEnd);
            w.Write(Text ?? string.Empty);
            w.Write(TextPosition);
            w.Write((int)Alignment);
        }

        public override void Read(BinaryReader r)
        {
            DimensionStart = r.ReadPoint3();
            DimensionEnd = r.ReadPoint3();
            Text = r.ReadString();
            TextPosition = r.ReadPoint3();
            Alignment = (TxtHLocation)r.ReadInt32();
        }
    }

    /// <summary>A linear dimension keeping its size on screen.</summary>
    public class DimensionLinearFixed : DimensionLinearBase
    {
    }

    /// <summary>A linear dimension scaling with the drawing.</summary>
    public class DimensionLinearZoomable : DimensionLinearBase
    {
    }

    /// <summary>A NURBS curve of Degree through ControlPoints with Weights and Knots, drawn from StartAngle to EndAngle (curve parameters 0..1).</summary>
    public abstract class NurbsCurveGeometryBase : Geometry1
    {
        public int Degree { get; set; }

        public List<Point3> ControlPoints { get; set; } = new List<Point3>();

        public List<float> Weights { get; set; } = new List<float>();

        public List<float> Knots { get; set; } = new List<float>();

        public float StartAngle { get; set; }

        public float EndAngle { get; set; } = 1f;

        /// <summary>Whether the curve can be drawn: enough points, one weight each, and degree + points + 1 knots.</summary>
        public bool IsValid() => Degree > 0 && ControlPoints.Count > Degree && Weights.Count == ControlPoints.Count && Knots.Count == ControlPoints.Count + Degree + 1;

        public override void Write(BinaryWriter w)
        {
            w.Write(Degree);
            GeometryListIO.WritePoints(w, ControlPoints);
            GeometryListIO.WriteFloats(w, Weights);
            GeometryListIO.WriteFloats(w, Knots);
            w.Write(StartAngle);
            w.Write(EndAngle);
        }

        public override void Read(BinaryReader r)
        {
            Degree = r.ReadInt32();
            ControlPoints = GeometryListIO.ReadPoints(r);
            Weights = GeometryListIO.ReadFloats(r);
            Knots = GeometryListIO.ReadFloats(r);
            StartAngle = r.ReadSingle();
            EndAngle = r.ReadSingle();
        }
    }

    /// <summary>A NURBS curve keeping its line width on screen.</summary>
    public class NurbsCurveGeometryFixed : NurbsCurveGeometryBase
    {
    }

    /// <summary>A NURBS curve whose line width scales with the drawing.</summary>
    public class NurbsCurveGeometryZoomable : NurbsCurveGeometryBase
    {
    }
}
