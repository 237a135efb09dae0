using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Operators;

namespace QUADATO.Harness.Graphics
{
    /// <summary>A 2D view: drawing order and the helper layers (grip, clip, key points, link lines).</summary>
    public interface IGraphicsControl2D : GraphicsControls.IGraphicsControl
    {
        ZOrderManager ZOrderMng { get; }

        RenderableRoot GripPoints { get; }

        RenderableRoot ClipPoints { get; }

        RenderableRoot KeyPoints { get; }

        RenderableRoot LinkLines { get; }
    }
}

namespace QUADATO.Harness.Graphics.Geometrics
{
    /// <summary>A 3D view: the construction planes and the axis and view cube switches.</summary>
    public interface IGraphicsControl3D : GraphicsControls.IGraphicsControl
    {
        RenderableRoot Planes { get; }

        bool PlanesVisible { get; set; }

        bool AxisVisible { get; set; }

        bool CubeVisible { get; set; }
    }
}
