using System.Drawing;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Graphics.Interfaces
{
    /// <summary>
    /// Services of the graphics plug-in registered in the IoC container (printing a view, collision search).
    /// </summary>
    public interface IGraphicsLibrary
    {
        /// <summary>Prints a renderable as seen by a camera onto a page of the given size and margins.</summary>
        void Print(IRenderable rnd, System.Drawing.Graphics graphics, IGraphicsControl graphicsControl, CameraBase cam, MarginsF margins, SizeF paperSize, bool print3d);

        /// <summary>
        /// The scene nodes of the view <paramref name="grControl"/> that the geometry <paramref name="g"/> of
        /// <paramref name="node"/> runs into, with the polylines where each meets <paramref name="node"/>.
        /// </summary>
        System.Collections.Generic.IEnumerable<SceneNode> GetCollidingGeometries(IGraphicsControl grControl, SceneNode node, Geometrics.Geometries.Base.Geometry1 g, out System.Collections.Generic.Dictionary<SceneNode, MathLib.Lists.Point3ListList> collisionPaths);
    }
}

namespace QUADATO.Harness.Graphics.GraphicsControls
{
    /// <summary>Page margins in millimetres.</summary>
    public class MarginsF
    {
        public float Left { get; set; }
        public float Right { get; set; }
        public float Top { get; set; }
        public float Bottom { get; set; }
    }
}
