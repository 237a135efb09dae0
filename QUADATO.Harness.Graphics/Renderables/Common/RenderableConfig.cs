using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Graphics.Renderables.Common
{
    /// <summary>
    /// The registry of live renderables by id (occurrences keep only ids of their renderables and
    /// find them here) and the global switch for processing dirty renderables.
    /// </summary>
    public static class RenderableConfig
    {
        private static readonly Dictionary<string, WeakReference> _registry = new Dictionary<string, WeakReference>();

        /// <summary>While false, changed renderables are not pushed to the views.</summary>
        public static bool Process_Dirty { get; set; } = true;

        public static void Register(IRenderable renderable)
        {
            lock (_registry)
                _registry[renderable.ID] = new WeakReference(renderable);
        }

        public static void Unregister(IRenderable renderable)
        {
            lock (_registry)
                _registry.Remove(renderable.ID);
        }

        /// <summary>The registered renderable of that id, or null.</summary>
        public static IRenderable Find(string id)
        {
            if (id == null)
                return null;
            lock (_registry)
                return _registry.TryGetValue(id, out var w) ? w.Target as IRenderable : null;
        }
    }
}
