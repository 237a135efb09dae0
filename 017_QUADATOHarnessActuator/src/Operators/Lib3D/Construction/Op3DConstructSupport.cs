/*
 * Reuses the sphere construction flow of Op3DConstructSphere, and only replaces the created object
 * with an R3DLeadingClip.
 */
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Construction
{
    public class Op3DConstructSupport : Op3DConstructSphere
    {
        public Op3DConstructSupport(IGraphicsControl graphicsControl, IRenderable parentNode, HelperTypes helperType) : base(graphicsControl, parentNode, helperType)
        {
        }

        public R3DLeadingClip Support => (R3DLeadingClip)_sphere;

        protected override IRSphere CreateObj(Point3 Point2Add)
        {
            // The clip starts with radius 1e-05 and is oriented by the selected plane's normal, or
            // by the camera vector when no plane is selected.
            return new R3DLeadingClip(Point2Add, 1e-05f, _bPlaneSelected ? _clipPlane.Normal : new Vector3(_View.Camera.Target, _View.Camera.Position), _View);
        }
    }
}
