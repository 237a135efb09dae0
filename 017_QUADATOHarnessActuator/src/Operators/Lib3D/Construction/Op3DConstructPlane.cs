/*
 * Chooses what the Op3DConstructPlanar base builds, leaving all user interaction to that base.
 */
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Construction
{
    public class Op3DConstructPlane : Op3DConstructPlanar
    {
        public Op3DConstructPlane(IGraphicsControl view, IRenderable parentNode, HelperTypes HelperType) : base(view, parentNode, HelperType)
        {
        }

        #region Overrides to BaseConstruction
        /// <summary>
        /// Each call creates a new R3DSupportPlane from the four points and the operator's view.
        /// </summary>
        protected override IPlanar CreatePlanarInstance(Point3 p1, Point3 p2, Point3 p3, Point3 p4)
        {
            return new R3DSupportPlane(p1, p2, p3, p4, _View);
        }
        #endregion
    }
}
