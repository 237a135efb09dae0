using System;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Actuator.Operators.Lib3D
{
    /// <summary>
    /// Class for aligning objects by using edge to edge or face to face
    /// </summary>
    public class Op3DFaceToFace : Op3DAlignBase
    {
        /// <summary>
        ///  Verschiebung entlang der Normalen
        /// </summary>
        public float Offset;

        /// <summary>
        /// erste Quellplatte
        /// </summary>
        private Plane _pl0;

        /// <summary>
        /// zweite Quellplatte
        /// </summary>
        private Plane _pl1;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="graphicsControl">GraphicsControl</param>
        public Op3DFaceToFace(IGraphicsControl graphicsControl) : base(graphicsControl, HelperTypes.Face) {}

        /// <summary>
        /// Compute the reference point
        /// </summary>
        /// <param name="E">Mouse Event Argument</param>
        /// <param name="subRend">Sub Rendering</param>
        /// <returns>Succeeded or not</returns>
        protected override bool ComputeValsBefore(FMouseEventArgs E, RenderableSubEntity subRend) {
            return GetValues(E, subRend, out _pl0, out _p0);
        }

        /// <summary>
        /// Compute the distination point
        /// </summary>
        /// <param name="E">Mouse Event Argument</param>
        /// <param name="subRend">Sub Rendering</param>
        /// <returns>Succeeded or not</returns>
        protected override bool ComputeValsAfter(FMouseEventArgs E, RenderableSubEntity subRend) {
            if (!GetValues(E, subRend, out _pl1, out _p1)) {
                return false;
            }

            ComputeTransformation(
                _transformedNode,
                _pl0.Normal,
                -1 * _pl1.Normal,
                _p0,
                _p1,
                out _rot,
                out _trans);

            // Offset moves the part along the target normal; for example, Offset 2 with normal
            // (0,0,1) adds (0,0,2).
            _trans += _pl1.Normal * Offset;
            return true;
        }

        /// <summary>
        /// Entities im Koordinatenformat ausgeben
        /// </summary>
        /// <param name="E">Mausargumente</param>
        /// <param name="subRend">Sub Rendering</param>
        /// <param name="pl">Quellplatte</param>
        /// <param name="p">Quellpunkt</param>
        /// <returns>Entity erfolgreich extrahiert</returns>
        private bool GetValues(FMouseEventArgs E, RenderableSubEntity subRend, out Plane pl, out Point3 p) {
            p = Point3.Invalid;
            pl = subRend.Plane;

            if (!pl.IsValid()) {
                return false;
            }
            // The normal is turned to face the camera so each face's normal points out of the side
            // the user clicked.
            pl = flipPlaneNormal(pl);

            p = PixelToWorld(E.PixelLoc, pl); // findet Punkt aus Mausposition 
            return p.IsValid();
        }

        /// <summary>
        /// Normale der Plane umdrehen
        /// </summary>
        /// <param name="p">die umzudrehende Platte</param>
        private Plane flipPlaneNormal(Plane p) {
            Vector3 dir0 = base.View.Camera.Target - _View.Camera.Position;
            dir0.Normalize();
            if (dir0.DotProduct(p.Normal) > 0) {
                p.Flip();
            }
            return p;
        }

    }
}
