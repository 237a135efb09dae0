using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.Graphics.Utils;

namespace QUADATO.Harness.Graphics.LoadContext
{
    /// <summary>
    /// What the scenes of one document share while loaded: styles, nodes, geometries, images and
    /// textures by id, and the loaders registered for a lifetime (disposed when it ends).
    /// </summary>
    public class LoadingContext : IDisposable
    {
        private readonly List<KeyValuePair<ISceneLoader, SerializerLifetime>> _serializers = new List<KeyValuePair<ISceneLoader, SerializerLifetime>>();

        /// <summary>
        /// Lets older loading code reach the context of the document being loaded; set for the
        /// duration of a load and cleared afterwards.
        /// </summary>
        public static Func<LoadingContext> GetLoadingContextFunc { get; set; }

        public LoadingContext() { }

        public LoadingContext(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>Resolves the materials of placed parts to styles (set by the document).</summary>
        public IMaterialStyleResolver InstanceMaterialResolver { get; set; }

        public Dictionary<Guid, Style> StyleCache { get; } = new Dictionary<Guid, Style>();

        public SceneNodeManager NodeCache { get; } = new SceneNodeManager();

        public Dictionary<Guid, Geometry1> GeometryCache { get; } = new Dictionary<Guid, Geometry1>();

        public Dictionary<string, System.Drawing.Image> ImageCache { get; } = new Dictionary<string, System.Drawing.Image>();

        public Dictionary<string, Texture> TextureCache { get; } = new Dictionary<string, Texture>();

        /// <summary>Whether <see cref="Dispose"/> also disposes the cached items.</summary>
        public bool DisposeItems { get; set; } = true;

        public IEnumerable<ISceneLoader> RegisteredSerializers => _serializers.Select(kv => kv.Key);

        public void RegisterSerializer(ISceneLoader loader, SerializerLifetime lifetime)
        {
            if (loader == null || _serializers.Any(kv => ReferenceEquals(kv.Key, loader)))
                return;
            _serializers.Add(new KeyValuePair<ISceneLoader, SerializerLifetime>(loader, lifetime));
            loader.IsRegistered = true;
        }

        /// <summary>
        /// Disposes and unregisters the loaders whose lifetime ends now: the temporary ones, and
        /// with <paramref name="all"/> every one but those meant to live forever.
        /// </summary>
        public void TestRegisteredSerializers(bool all)
        {
            foreach (var kv in _serializers.ToList())
            {
                if (kv.Value == SerializerLifetime.UnusedForever || !all && kv.Value != SerializerLifetime.TEMPORARY && kv.Value != SerializerLifetime.ViewTemporary)
                    continue;
                _serializers.Remove(kv);
                kv.Key.IsRegistered = false;
                (kv.Key as IDisposable)?.Dispose();
            }
        }

        /// <summary>Hands the cached items and loaders of this context over to another.</summary>
        public void MoveTo(LoadingContext target)
        {
            foreach (var kv in StyleCache) target.StyleCache[kv.Key] = kv.Value;
            foreach (var kv in NodeCache) target.NodeCache[kv.Key] = kv.Value;
            foreach (var kv in GeometryCache) target.GeometryCache[kv.Key] = kv.Value;
            foreach (var kv in ImageCache) target.ImageCache[kv.Key] = kv.Value;
            foreach (var kv in TextureCache) target.TextureCache[kv.Key] = kv.Value;
            foreach (var kv in _serializers) target.RegisterSerializer(kv.Key, kv.Value);
            StyleCache.Clear(); NodeCache.Clear(); GeometryCache.Clear(); ImageCache.Clear(); TextureCache.Clear();
            _serializers.Clear();
        }

        public void Dispose()
        {
            TestRegisteredSerializers(true);
            if (DisposeItems)
            {
                foreach (var s in StyleCache.Values) s.Dispose();
                foreach (var i in ImageCache.Values) i.Dispose();
                foreach (var t in TextureCache.Values) t.Dispose();
            }
            StyleCache.Clear(); NodeCache.Clear(); GeometryCache.Clear(); ImageCache.Clear(); TextureCache.Clear();
        }
    }

    /// <summary>The scene nodes a loading context has read, by id.</summary>
    public class SceneNodeManager : Dictionary<Guid, SceneNode>
    {
        /// <summary>The node with the id, or null when none was read.</summary>
        public SceneNode Find(Guid id) => TryGetValue(id, out var n) ? n : null;

        /// <summary>The node the graphics plug-in draws under <paramref name="key"/>, or null.</summary>
        public SceneNode FindByKey(long key) => key == 0 ? null : Values.FirstOrDefault(n => n.InternalId == key);
    }

    /// <summary>The geometries and styles a loading context shares, as the loaders use them.</summary>
    public static class LoadingContextCacheExtensions
    {
        /// <summary>Files <paramref name="style"/> under its id and returns it.</summary>
        public static Style Register(this Dictionary<Guid, Style> cache, Style style)
        {
            cache[style.ID] = style;
            return style;
        }

        /// <summary>Files <paramref name="style"/> under its id so nodes that name it find it (a style filed before is replaced).</summary>
        public static void Add(this Dictionary<Guid, Style> cache, Style style) => cache[style.ID] = style;

        /// <summary>Files <paramref name="geometry"/> under its id.</summary>
        public static void Register(this Dictionary<Guid, Geometry1> cache, Geometry1 geometry) => cache[geometry.ID] = geometry;

        /// <summary>The geometry filed under <paramref name="id"/>, else null (<paramref name="loader"/> is the loader that would read it).</summary>
        public static Geometry1 Find(this Dictionary<Guid, Geometry1> cache, Guid id, ISceneLoader loader) => cache.TryGetValue(id, out var g) ? g : null;

        /// <summary>
        /// Takes <paramref name="styles"/> into the cache, a style that draws like a cached one
        /// being replaced by it; returns each given style's id with the style now used for it.
        /// </summary>
        public static Dictionary<Guid, Style> MergeStyles(this Dictionary<Guid, Style> cache, IEnumerable<Style> styles)
        {
            var result = new Dictionary<Guid, Style>();
            foreach (var s in styles)
                if (!result.ContainsKey(s.ID))
                    result[s.ID] = cache.FindOrCreateStyle(s);
            return result;
        }
    }
}
