/*
 * Draws a point on a 2D drawing as a cross of two line segments, each as long as the size,
 * crossing at the centre. Setting the centre, its unit-carrying form or the size rebuilds the
 * geometry through Update. Bounds are taken from the centre alone.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>A point drawn on a 2D drawing: a cross <see cref="Size_VH"/> wide at its centre, in its colour and line pattern.</summary>
    public class R2DPoint : BaseTransform2DVHSyncRenderable
    {
        private Point3 _center;
        private float _size;
        private readonly Unit2List _centerUnits = new Unit2List();

        public R2DPoint(Point3 center, float size, bool register) : base(null)
        {
            _center = center;
            _size = size;
            if (register)
                Register();
            Update();
        }

        public Point3 Center
        {
            get => _center;
            set { _center = value; Update(); }
        }

        public ValueHolderList Center_VH
        {
            get => PointToVH(_center, _centerUnits);
            set => Center = PointFromVH(value, _centerUnits, _center);
        }

        public float Size_VH
        {
            get => _size;
            set { _size = value; Update(); }
        }

        public LPattern LinePattern
        {
            get => Style.LinePattern ?? LPattern.Solid;
            set => Style.LinePattern = value;
        }

        public override void Update()
        {
            // While editing, the existing cross is left unchanged.
            if (IsEditing)
                return;
            // Half the size gives each arm's reach; for example, size 2 at (5,5) draws (4,5)–(6,5)
            // and (5,4)–(5,6).
            float r = _size / 2f;
            // Clearing first keeps repeated updates from stacking extra crosses.
            Node.ClearGeometries();
            Node.Add(new Line3DGeometry(_center - new Vector3(r, 0f, 0f), _center + new Vector3(r, 0f, 0f)));
            Node.Add(new Line3DGeometry(_center - new Vector3(0f, r, 0f), _center + new Vector3(0f, r, 0f)));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            // Only the centre counts, so the cross's arms do not widen the bounds.
            yield return _center;
        }
    }
}
