using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Construction
{
    /// <summary>
    /// Operator for constructing a 3D cylinder object of given radius and height.
    /// </summary>
    public class Op3DConstructCylinder : Op3DConstructCone
    {
        #region construction

        /// <summary>
        /// Reuses the cone's staged input handling unchanged; only the object created in stage 0
        /// differs.
        /// </summary>
        public Op3DConstructCylinder(IGraphicsControl graphicsControl, IRenderable parentNode, HelperTypes helperType)
            : base(graphicsControl, parentNode, helperType) { }

        #endregion

        #region basic operator methods

        /// <summary>
        /// Sets the name of the operator. This method must be overridden by specific operators.
        /// </summary>
        /// <returns></returns>
        public override string GetName()
        {
            return "OpConstructCylinder";
        }

        #endregion

        #region class helper methods

        /// <summary>
        /// Called once per construction, when the centre is placed, with a tiny radius and zero
        /// height that later stages overwrite.
        /// </summary>
        protected override R3DCone CreateObj(Point3 center, float radius, float height, Vector3 orientation)
        {
            // The returned cylinder must be an R3DCone subtype so the base stages can set Radius
            // and Height on it.
            return new R3DCylinder(center, radius, height, orientation, true, _View);
        }

        #endregion
    }
}
