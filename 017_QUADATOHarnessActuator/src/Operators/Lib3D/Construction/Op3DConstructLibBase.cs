/*
 * Shared base for the library construction operators. Planes are always highlighted as faces.
 * ComputeAndCheckLineLength turns a mouse position into a point on ClipRay and its signed distance
 * from _center along the ray direction.
 */
#region using directives

    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Graphicals;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Graphics.GraphicsControls;
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Lib3D;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Extensions;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Graphics.Renderables;

    #endregion

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Construction
{
    public class Op3DConstructLibBase : Base3DConstructWithHelpers
    {
        protected Ray ClipRay;
        protected Point3 UserPoint;
        /// <summary>
        /// Signed length from _center along ClipRay, set by ComputeAndCheckLineLength.
        /// </summary>
        protected float lanvatec;
        protected Point3 _center;

        public Op3DConstructLibBase(IGraphicsControl view, IRenderable parentNode, HelperTypes helperType)
            : base(view, parentNode, helperType)
        {
        }

        protected override bool HighlightPlaneAsFace
        {
            get { return true; }
        }

        /// <summary>
        /// Returns false when no valid point lies on the ray, or when the length is invalid or
        /// within 1e-5 of zero. Example: _center at the origin, direction (0,0,1) and user point
        /// (1,2,5) give a length of 5, and the sign shows which side of _center the point is on.
        /// </summary>
        protected bool ComputeAndCheckLineLength(object sender, FMouseEventArgs eventArguments)
        {
            this.UserPoint = ComputePoint(eventArguments, ClipRay);
            if (!UserPoint.IsValid())
                return false;
            this.lanvatec = ClipRay.Direction.DotProduct(new Vector3(this._center, this.UserPoint));
            if (!this.lanvatec.IsValid() || this.lanvatec.IsCloseToZero(1E-05f))
                return false;
            return true;
        }
    }
}
