using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>A control point of a nailboard path, drawn as a cross <see cref="R2DNailboardPoint.Size"/> wide round its centre.</summary>
    public class R2DControlPoint : R2DNailboardPoint
    {
        public R2DControlPoint(Point3 center, float size, bool register) : base(center, size)
        {
            if (register)
                Register();
            Update();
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
