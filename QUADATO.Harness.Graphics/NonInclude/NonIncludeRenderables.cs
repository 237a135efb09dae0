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

        public long KeyId { get; }
    }

    /// <summary>A kernel-bound renderable placed by a transform of its own.</summary>
    public class BaseTransformRenderable_NI : BaseRenderable_NI
    {
        public BaseTransformRenderable_NI() { }

        public BaseTransformRenderable_NI(long keyId) : base(keyId) { }
    }

    /// <summary>Base of the older (kernel-bound) 2D views: drawing order and helper layers.</summary>
    public class GraphicsControl_NI : GraphicsControl_New, IGraphicsControl2D
    {
        public GraphicsControl_NI() : this(GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_WIRE_COLOR) { }

        public GraphicsControl_NI(GRAPHIC_CONTROL_TYPE type) : base(type)
        {
            ZOrderMng = new ZOrderManager(Scene);
            GripPoints = new RenderableRoot(LoadingContext);
            ClipPoints = new RenderableRoot(LoadingContext);
            KeyPoints = new RenderableRoot(LoadingContext);
            LinkLines = new RenderableRoot(LoadingContext);
        }

        public ZOrderManager ZOrderMng { get; }
        public RenderableRoot GripPoints { get; }
        public RenderableRoot ClipPoints { get; }
        public RenderableRoot KeyPoints { get; }
        public RenderableRoot LinkLines { get; }
    }
}
