using System;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences.HarnessPathGraph;

namespace QUADATO.Harness.Actuator.Operators.Lib3D
{
    /// <summary>
    /// Class for aligning objects by using edge to edge or face to face
    /// </summary>
    public class Op3DEdgeToEdge : Op3DAlignBase
    {
        /// <summary>
        /// erste Quellkante
        /// </summary>
        private Edge _e0;

        /// <summary>
        /// zweite Quellkante
        /// </summary>
        private Edge _e1;

        /// <summary>
        /// Constructor
        /// </summary>
        public Op3DEdgeToEdge(IGraphicsControl graphicsControl)
            : base(graphicsControl, HelperTypes.Edge) { }

        /// <summary>
        /// Compute the reference point
        /// </summary>
        /// <param name="E">Mouse Event Argument</param>
        /// <param name="subRend">Sub Rendering</param>
        /// <returns>Succeeded or not</returns>
        protected override bool ComputeValsBefore(FMouseEventArgs E, RenderableSubEntity subRend) {
            return GetValues(E, subRend, out _e0, out _p0);
        }

        /// <summary>
        /// Compute the distination point
        /// </summary>
        /// <param name="E">Mouse Event Argument</param>
        /// <param name="subRend">Sub Rendering</param>
        /// <returns>Succeeded or not</returns>
        protected override bool ComputeValsAfter(FMouseEventArgs E, RenderableSubEntity subRend) {
            if (!GetValues(E, subRend, out _e1, out _p1))
                return false;

            Vector3 dir0 = _e0.Direction;
            dir0.Normalize();
            Vector3 dir1 = _e1.Direction;
            dir1.Normalize();
            // The edge directions are brought to one sense, so the part turns by less than 90
            // degrees instead of flipping end for end.
            if (dir1.DotProduct(dir0) < 0)
                dir1 *= -1;

            ComputeTransformation(_transformedNode, dir0, dir1, _p0, _p1, out _rot, out _trans);

            return true;
        }

        /// <summary>
        /// Entities im Koordinatenformat ausgeben
        /// </summary>
        /// <param name="E">Mausargumente</param>
        /// <param name="subRend">Sub Rendering</param>
        /// <param name="e">Quellkante</param>
        /// <param name="p">Quellpunkt</param>
        /// <returns>Entity erfolgreich extrahiert</returns>
        private bool GetValues(FMouseEventArgs E, RenderableSubEntity subRend, out Edge e, out Point3 p) {
            p = Point3.Invalid;
            e = subRend.Edge;

            if (!e.IsValid())
                return false;

            // The clicked point is projected onto the edge's line, so the anchor lies on the edge.
            p = PixelToWorld(E.PixelLoc, e.ToRay()); // findet Punkt aus Mausposition 
            return p.IsValid();
        }

    }
}
