using QUADATO.Harness.Graphics.LoadContext;

namespace QUADATO.Harness.Graphics.Renderables
{
    /// <summary>
    /// What a renderable needs from the view or document it is made for (graphics controls and
    /// organizers hand themselves over as this).
    /// </summary>
    public interface IRenderableParams
    {
        LoadingContext LoadingContext { get; }
    }
}

namespace QUADATO.Harness.Graphics.Renderables
{
    /// <summary>Renderable parameters given directly (a loading context outside any view).</summary>
    public class RenderableParams : IRenderableParams
    {
        public LoadingContext LoadingContext { get; set; }
    }
}
