using System;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Graphics
{
    /// <summary>Helpers for code that holds a renderable that may be missing.</summary>
    public static class RenderableExtensions
    {
        /// <summary>Runs <paramref name="action"/> on the renderable when there is one.</summary>
        public static void Then<T>(this T renderable, Action<T> action) where T : class, IRenderable
        {
            if (renderable != null)
                action(renderable);
        }
    }
}
