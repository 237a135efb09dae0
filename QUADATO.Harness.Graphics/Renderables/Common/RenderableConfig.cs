using System;
using System.Collections.Generic;
using System.Linq;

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

        /// <summary>Whether the exact (B-rep) data of imported models is read and kept with their renderables.</summary>
        public static bool BRepProcessing { get; private set; } = true;

        public static void SetBRepProcessing(bool on) => BRepProcessing = on;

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

        /// <summary>The registry of renderables by id.</summary>
        public static RenderableCacheAccess RenderableCache { get; } = new RenderableCacheAccess();

        /// <summary>The registry seen as a cache: find by id, and follow a renumbering of ids.</summary>
        public class RenderableCacheAccess
        {
            internal RenderableCacheAccess() { }

            public IRenderable Find(string id) => RenderableConfig.Find(id);

            /// <summary>The renderables registered now (those still alive).</summary>
            public IEnumerable<IRenderable> Enumerator()
            {
                lock (_registry)
                    return _registry.Values.Select(w => w.Target as IRenderable).Where(r => r != null).ToList();
            }

            /// <summary>Files the renderables registered under old ids under their new ones (old id - new id).</summary>
            public void RenumberHash(Dictionary<string, string> oldNewIds)
            {
                if (oldNewIds == null)
                    return;
                lock (_registry)
                {
                    var moved = new List<KeyValuePair<string, WeakReference>>();
                    foreach (var kv in oldNewIds)
                        if (_registry.TryGetValue(kv.Key, out var w))
                        {
                            _registry.Remove(kv.Key);
                            moved.Add(new KeyValuePair<string, WeakReference>(kv.Value, w));
                        }
                    foreach (var kv in moved)
                        _registry[kv.Key] = kv.Value;
                }
            }
        }

        /// <summary>
        /// Files again by id the renderables a delete took out (an undo): <paramref name="children"/>
        /// and, with <paramref name="recursive"/>, those below them; <paramref name="parent"/> is where they are back.
        /// </summary>
        public static void Restore(IRenderable parent, IEnumerable<IRenderable> children, bool recursive)
        {
            foreach (var c in children ?? Enumerable.Empty<IRenderable>())
            {
                Register(c);
                if (recursive)
                    Restore(c, c.Children, true);
            }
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
