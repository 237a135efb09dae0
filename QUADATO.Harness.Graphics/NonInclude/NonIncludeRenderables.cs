using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Operators;

namespace QUADATO.Harness.Graphics.NonInclude
{
    /// <summary>
    /// A renderable of the older drawing system, bound to a key of the graphics kernel (0 while
    /// it has none). It holds children and geometry like any renderable.
    /// </summary>
    public class BaseRenderable_NI : BaseRenderable_New
    {
        public BaseRenderable_NI() : base((LoadingContext)null) { }

        public BaseRenderable_NI(long keyId) : this()
        {
            KeyId = keyId;
            Node.InternalId = keyId;
        }

        protected BaseRenderable_NI(LoadingContext context) : base(context) { }

        protected BaseRenderable_NI(Renderables.IRenderableParams prms) : base(prms) { }

        public long KeyId { get; }
    }

    /// <summary>A kernel-bound renderable placed by a transform of its own.</summary>
    public class BaseTransformRenderable_NI : BaseRenderable_NI
    {
        public BaseTransformRenderable_NI() { }

        public BaseTransformRenderable_NI(long keyId) : base(keyId) { }

        protected BaseTransformRenderable_NI(Renderables.IRenderableParams prms) : base(prms) { }

        /// <summary>The renderable's own transform (relative to its parent) as one matrix.</summary>
        public MathLib.Matrix4 TransformLocal
        {
            get => Node.Matrix;
            set => Node.SetMatrix(value);
        }
    }

    /// <summary>Base of the older (kernel-bound) 2D views: drawing order and helper layers.</summary>
    public class GraphicsControl_NI : GraphicsControl_New, IGraphicsControl2D
    {
        public GraphicsControl_NI() : this(GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_WIRE_COLOR) { }

        public GraphicsControl_NI(GRAPHIC_CONTROL_TYPE type) : base(type)
        {
            ZOrderMng = new ZOrderManager(Scene);
            ClipPoints = new RenderableRoot(LoadingContext);
        }

        /// <summary>Called when the view zooms (2D views may rescale what keeps its size on screen).</summary>
        public virtual void OnZoom() { }

        public ZOrderManager ZOrderMng { get; }
        public RenderableRoot ClipPoints { get; }
        public Renderables.Lib2D.R2DBackground Background { get; } = new Renderables.Lib2D.R2DBackground();
        public Renderables.Lib2D.R2DGlobalGrid GlobalGrid { get; } = new Renderables.Lib2D.R2DGlobalGrid();
        public Renderables.Nailboard.R2DLocalShrinkGrid LocalShrinkGrid { get; } = new Renderables.Nailboard.R2DLocalShrinkGrid();

        public virtual void RefreshGrips(System.Collections.Generic.List<Renderables.Lib2D.IGrippable> rndrs) => ShowGrips(GripPoints, rndrs);
    }
}
