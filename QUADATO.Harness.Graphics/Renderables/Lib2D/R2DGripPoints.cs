using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>
    /// A grip of a selected 2D renderable, shown in the view's grip layer: dragging it modifies
    /// <see cref="Renderable"/> at the point it stands for (<see cref="Options"/>).
    /// </summary>
    public class R2DGripPoint : R2DKeyPoint
    {
        public R2DGripPoint(Point3 center, IRenderable renderable) : this(center, renderable, Grip2DOption.None) { }

        public R2DGripPoint(Point3 center, IRenderable renderable, Grip2DOption options) : base(center, renderable)
        {
            Options = options;
        }

        /// <summary>The renderable the grip modifies (a 2D layer renderable; null for others).</summary>
        public BaseTransform2DLayerRenderable Renderable => Link as BaseTransform2DLayerRenderable;

        /// <summary>The grip still belongs to a renderable.</summary>
        public bool Attached => Link != null;

        /// <summary>Which point of the renderable the grip moves.</summary>
        public Grip2DOption Options { get; set; }
    }

    /// <summary>A point a 2D drawing operator clips (snaps) to: a point of <see cref="RndrLink"/>, the <see cref="Index"/>-th.</summary>
    public class R2DClipPoint : R2DKeyPoint
    {
        public R2DClipPoint(Point3 center, IRenderable rndrLink, int index) : base(center, rndrLink)
        {
            LinkIndex = index;
        }

        /// <summary>The 2D renderable clipped to (null when the link is not one).</summary>
        public BaseTransform2DLayerRenderable RndrLink => Link as BaseTransform2DLayerRenderable;

        public int Index => LinkIndex;
    }
}
