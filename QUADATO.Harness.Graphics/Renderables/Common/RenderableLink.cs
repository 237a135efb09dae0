using System;
using QUADATO.Harness.Graphics.LoadContext;

namespace QUADATO.Harness.Graphics.Renderables.Common
{
    /// <summary>
    /// A link to a renderable by its id, resolved when needed: through the nodes a loading context read (the
    /// renderable of the node with that id), else through the registered renderables.
    /// </summary>
    public class RenderableLink
    {
        public RenderableLink(string linkId)
        {
            LinkId = linkId;
        }

        public RenderableLink(IRenderable target) : this(target?.ID) { }

        /// <summary>The id of the linked renderable.</summary>
        public string LinkId { get; }

        /// <summary>The linked renderable, or null when it cannot be found.</summary>
        public IRenderable GetLink(LoadingContext context)
        {
            if (string.IsNullOrEmpty(LinkId))
                return null;
            if (context != null && Guid.TryParse(LinkId, out var id) && context.NodeCache.Find(id)?.Renderable is IRenderable r)
                return r;
            return RenderableConfig.Find(LinkId);
        }

        /// <summary>Whether the linked renderable can be found.</summary>
        public bool IsValid(LoadingContext context) => GetLink(context) != null;

        public override string ToString() => LinkId;
    }
}
