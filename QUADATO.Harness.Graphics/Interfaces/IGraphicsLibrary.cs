using System.Drawing;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Graphics.Interfaces
{
    /// <summary>
    /// Services of the graphics plug-in registered in the IoC container (printing a view).
    /// </summary>
    public interface IGraphicsLibrary
    {
        /// <summary>Prints a renderable as seen by a camera onto a page of the given size and margins.</summary>
        void Print(IRenderable rnd, System.Drawing.Graphics graphics, IGraphicsControl graphicsControl, CameraBase cam, MarginsF margins, SizeF paperSize, bool print3d);
    }
}

namespace QUADATO.Harness.Graphics.Geometrics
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
