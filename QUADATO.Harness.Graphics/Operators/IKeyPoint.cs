using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Operators
{
    /// <summary>
    /// A point operators snap to: its place, and the renderable it belongs to (with the index of
    /// the point on that renderable).
    /// </summary>
    public interface IKeyPoint : IRenderableLink
    {
        Point3 Center { get; set; }

        int LinkIndex { get; set; }
    }
}
