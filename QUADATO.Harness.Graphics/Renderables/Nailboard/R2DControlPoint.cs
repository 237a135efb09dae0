using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>A control point of a nailboard path, drawn as a cross <see cref="R2DNailboardPoint.Size"/> wide round its centre.</summary>
    public class R2DControlPoint : R2DNailboardPoint
    {
        public R2DControlPoint(Point3 center, float size, bool register) : base(Point3.Zero, size)
        {
            if (register)
                Register();
            Center = center;
            Update();
        }

        /// <summary>
        /// The centre in the scene's space, through the transforms of the point and its parents, as a
        /// 3D control point's: setting it moves the point (its translation), so the callers that read
        /// the occurrence's translation (shrink, transform, snapshots) find the point where it is drawn.
        /// </summary>
        public override Point3 Center
        {
            get => Node.NetMatrix * _center;
            set
            {
                var toParent = Node.Parent?.NetMatrix.Inverse() ?? Matrix4.Identity;
                Translation += toParent * value - toParent * Center;
            }
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            float r = DrawnSize / 2f;
            Node.ClearGeometries();
            Node.Add(new Line3DGeometry(_center - new Vector3(r, 0f, 0f), _center + new Vector3(r, 0f, 0f)));
            Node.Add(new Line3DGeometry(_center - new Vector3(0f, r, 0f), _center + new Vector3(0f, r, 0f)));
        }
    }
}
