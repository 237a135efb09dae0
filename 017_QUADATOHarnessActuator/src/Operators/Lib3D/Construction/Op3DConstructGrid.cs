/*
 * Builds a grid through the planar construction steps inherited from Op3DConstructPlanar, which
 * supply four corner points; only the instance created from them differs.
 */
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Construction
{
    public class Op3DConstructGrid : Op3DConstructPlanar
    {
        public Op3DConstructGrid(IGraphicsControl view, IRenderable parentNode, HelperTypes HelperType)
            : base(view, parentNode, HelperType)
        { }

        protected override IPlanar CreatePlanarInstance(Point3 p1, Point3 p2, Point3 p3, Point3 p4)
        {
            // Passes the corners in the order received, along with two fixed 0.01 values.
            return new R3DGrid(p1, p2, p3, p4, 0.01f, 0.01f, _View);
        }
    }
}
