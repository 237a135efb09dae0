using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>
    /// The manipulation border of a group of drawing objects (a cable unit, a sub-harness): a
    /// rectangle from <see cref="LeftBottom"/> to <see cref="RightTop"/> with a grip at each corner
    /// while shown.
    /// </summary>
    public class R2DUnitGroup : BaseTransform2DVHSyncRenderable, IGrippable
    {
        private readonly List<R2DGripPoint> _grips = new List<R2DGripPoint>();

        public R2DUnitGroup(Point3 leftBottom, Point3 rightTop, bool register) : base(null)
        {
            LeftBottom = leftBottom;
            RightTop = rightTop;
            if (register)
                Register();
            Update();
        }

        public Point3 LeftBottom { get; private set; }

        public Point3 RightTop { get; private set; }

        /// <summary>The corners in the order left-bottom, right-bottom, right-top, left-top.</summary>
        private Point3[] Corners => new[]
        {
            LeftBottom,
            new Point3(RightTop.X, LeftBottom.Y, LeftBottom.Z),
            RightTop,
            new Point3(LeftBottom.X, RightTop.Y, LeftBottom.Z)
        };

        private static readonly Grip2DOption[] CornerOptions = { Grip2DOption.LeftBottom, Grip2DOption.RightBottom, Grip2DOption.RightTop, Grip2DOption.LeftTop };

        /// <summary>Makes the border enclose the box (in the drawing plane).</summary>
        public void SetBoundingBox(Box box)
        {
            LeftBottom = new Point3(box.Min.X, box.Min.Y, 0f);
            RightTop = new Point3(box.Max.X, box.Max.Y, 0f);
            Update();
        }

        /// <summary>Moves the shown grips to the current corners.</summary>
        public override void RepositionPoints()
        {
            var corners = Corners;
            for (int i = 0; i < _grips.Count && i < corners.Length; i++)
                _grips[i].Center = corners[i];
        }

        /// <summary>Puts a grip at each corner into the view's grip points (replacing those shown before).</summary>
        public override void ShowGripPoints(IRenderable gripPoints)
        {
            foreach (var g in _grips)
            {
                gripPoints?.Remove(g);
                g.Dispose();
            }
            _grips.Clear();
            var corners = Corners;
            for (int i = 0; i < corners.Length; i++)
            {
                var grip = new R2DGripPoint(corners[i], this, CornerOptions[i]) { LinkIndex = i };
                _grips.Add(grip);
                gripPoints?.Add(grip);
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
            yield return LeftBottom;
            yield return RightTop;
        }
    }

    /// <summary>The label of a point on a flat cable: drawn as a wire label (<see cref="R2DLabel"/>).</summary>
    public class R2DFlatLabel : R2DLabel
    {
        public R2DFlatLabel(Point3 center, float size, bool labelView, float radius, Point3 textCenter, string text, MathLib.Styling.FlexFont font, MathLib.Styling.FlexColor color,
            float labelWidth, float angle, float pathThickness, bool register)
            : base(center, size, labelView, radius, textCenter, text, font, color, labelWidth, angle, pathThickness, register) { }
    }
}
