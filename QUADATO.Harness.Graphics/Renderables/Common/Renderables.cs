using System;
using System.Collections.Concurrent;
using System.Linq;

namespace QUADATO.Harness.Graphics.Renderables.Common
{
    /// <summary>The renderable classes of the program, found by name (as recorded commands name them).</summary>
    public static class Renderables
    {
        private static readonly ConcurrentDictionary<string, Type> _byName = new ConcurrentDictionary<string, Type>();

        /// <summary>
        /// The renderable class (a class implementing <see cref="IRenderable"/> in any loaded assembly) of the
        /// name <paramref name="typeName"/> (its short name or full name); null when none is.
        /// </summary>
        public static Type GetRenderableAllType(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
                return null;
            if (_byName.TryGetValue(typeName, out var known))
                return known;
            var found = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a =>
                {
                    try { return a.GetTypes(); }
                    catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
                })
                .FirstOrDefault(t => typeof(IRenderable).IsAssignableFrom(t) && !t.IsInterface && (t.Name == typeName || t.FullName == typeName));
            if (found != null)
                _byName[typeName] = found;
            return found;
        }
    }
}
