using System;
using System.Collections.Generic;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Workdesk
{
    /// <summary>A helper grid of a workdesk view, drawn with edge and face colours, a line weight and pattern.</summary>
    public abstract class R3DGridBase : R3DBaseTransformRenderable
    {
        protected R3DGridBase() : this(null) { }

        protected R3DGridBase(IRenderableParams prms) : base(prms)
        {
            Selectable = false;
            Highlightable = false;
        }

        public FlexColor EdgeColor { get; set; } = FlexColor.Gray40;

        public FlexColor FaceColor { get; set; } = FlexColor.White;

        public FlexColor LineColor
        {
            get => EdgeColor;
            set => EdgeColor = value;
        }

        public int LineWeight { get; set; } = 1;

        public EPattern EdgePattern { get; set; }
    }

    /// <summary>A rectangular grid of cells of <see cref="GridSize"/> (x, y).</summary>
    public class R3DGridGlobal : R3DGridBase
    {
        public R3DGridGlobal() { }

        /// <summary>The global grid of the view <paramref name="prms"/> stands for.</summary>
        public R3DGridGlobal(IRenderableParams prms) : base(prms) { }

        public Point3 GridSize { get; set; } = new Point3(0.01f, 0.01f, 0f);
    }

    /// <summary>
    /// A polar grid around <see cref="Center"/>: <see cref="CircsTotal"/> circles
    /// <see cref="CircleDistance"/> apart and <see cref="WedgeCount"/> rays, the first at
    /// <see cref="RefAngle"/> (radians from the X axis).
    /// </summary>
    public class R3DGridRadial : R3DGridBase
    {
        public R3DGridRadial() { }

        /// <summary>The local radial grid of the view <paramref name="prms"/> stands for.</summary>
        public R3DGridRadial(IRenderableParams prms) : base(prms) { }

        public Point3 Center { get; set; }

        public int WedgeCount { get; set; } = 12;

        public float RefAngle { get; set; }

        public float CircleDistance { get; set; } = 0.01f;

        public int CircsTotal { get; set; } = 1;

        /// <summary>The point on the first ray one circle distance from the centre.</summary>
        public Point3 RefPoint => new Point3(Center.X + CircleDistance * (float)Math.Cos(RefAngle), Center.Y + CircleDistance * (float)Math.Sin(RefAngle), Center.Z);

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            float r = CircleDistance * CircsTotal;
            for (int i = 0; i < WedgeCount; i++)
            {
                double a = RefAngle + 2 * Math.PI * i / Math.Max(1, WedgeCount);
                Node.Add(new Line3DGeometry(Center, new Point3(Center.X + r * (float)Math.Cos(a), Center.Y + r * (float)Math.Sin(a), Center.Z)));
            }
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            float r = CircleDistance * CircsTotal;
            yield return Center - new Vector3(r, r, 0f);
            yield return Center + new Vector3(r, r, 0f);
        }
    }
}
