using System.Collections.Generic;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.CableDrawing
{
    /// <summary>
    /// A point symbol on a control path of a cable drawing (fuse, resistor, clip, tie ...), drawn
    /// with a line width and pattern. Its <see cref="Size"/> is the one set, else the width
    /// (obesity) of the control path it sits on.
    /// </summary>
    public abstract class R2DCBaseLinePoint : BaseTransformRenderable_NI, IR2DBaseLinePoint
    {
        private float _size;

        public float LineWidth { get; set; }

        public LPattern LinePattern { get; set; }

        /// <summary>Drawn width of the control path the point sits on.</summary>
        public float ControlPathObesity { get; set; }

        public float Size
        {
            get => _size > 0f ? _size : ControlPathObesity;
            set => _size = value;
        }

        /// <summary>Whether a size of its own was set (else it follows the control path).</summary>
        public bool IsSizeSet => _size > 0f;

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            float h = Size / 2f;
            yield return new Point3(-h, -h, 0f);
            yield return new Point3(h, h, 0f);
        }
    }

    public class R2DCFuse : R2DCBaseLinePoint { }

    /// <summary>A pin of a connector symbol in a cable drawing (of an assembly member when <see cref="AssemblyMemberID"/> is set).</summary>
    public class R2DCPin : R2DCBaseLinePoint
    {
        public string AssemblyMemberID { get; set; }
    }

    public class R2DCResistor : R2DCBaseLinePoint { }

    public class R2DCLight : R2DCBaseLinePoint { }

    public class R2DCCapacitor : R2DCBaseLinePoint { }

    public class R2DCClip : R2DCBaseLinePoint { }

    public class R2DCTie : R2DCBaseLinePoint { }

    /// <summary>A point symbol on a cable drawing's control path: its colour, size, line width and pattern.</summary>
    public interface IR2DBaseLinePoint : Common.IRenderable
    {
        float Size { get; set; }

        float LineWidth { get; set; }

        LPattern LinePattern { get; set; }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.CableDrawing.ControlPathPoints
{
    /// <summary>A splice on a control path of a cable drawing.</summary>
    public class R2DSplicePoint : R2DCBaseLinePoint { }
}

namespace QUADATO.Harness.Graphics.Renderables.CableDrawing
{
    /// <summary>A label on a control path of a cable drawing: a box <see cref="Width"/> by <see cref="Height"/> round the point.</summary>
    public class R2DCLabel : R2DCBaseLinePoint
    {
        private float _width;
        private float _height;

        public float Width
        {
            get => _width;
            set { _width = value; Update(); }
        }

        public float Height
        {
            get => _height;
            set { _height = value; Update(); }
        }

        private Point3[] Corners
        {
            get
            {
                float w = _width / 2f, h = _height / 2f;
                return new[] { new Point3(-w, -h, 0f), new Point3(w, -h, 0f), new Point3(w, h, 0f), new Point3(-w, h, 0f) };
            }
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            var c = Corners;
            for (int i = 0; i < c.Length; i++)
                Node.Add(new Line3DGeometry(c[i], c[(i + 1) % c.Length]));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            var c = Corners;
            yield return c[0];
            yield return c[2];
        }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.CableDrawing.ControlPathPoints
{
    /// <summary>
    /// A control point of a cable drawing's control path: a cross <see cref="R2DCBaseLinePoint.Size"/>
    /// wide placed at <see cref="Center"/>.
    /// </summary>
    public class R2DCControlPoint : R2DCBaseLinePoint
    {
        public R2DCControlPoint()
        {
            Update();
        }

        /// <summary>Where the point stands in the drawing (its translation).</summary>
        public Point2 Center
        {
            get => new Point2(Translation.X, Translation.Y);
            set => Translation = new Vector3(value.X, value.Y, Translation.Z);
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            float h = Size / 2f;
            Node.Add(new Line3DGeometry(new Point3(-h, 0f, 0f), new Point3(h, 0f, 0f)));
            Node.Add(new Line3DGeometry(new Point3(0f, -h, 0f), new Point3(0f, h, 0f)));
        }
    }
}
