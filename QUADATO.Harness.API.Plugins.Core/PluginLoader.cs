/*
 * Keeps, per assembly path, the plug-in objects created from that assembly and whether each one is
 * initialized, in one dictionary guarded by a lock. LoadPath builds a fresh list for the path. If
 * the path was seen before, it carries over instances and init flags by plug-in name, stores the
 * list, and then calls Init on uninitialized entries if asked. The getters return copies of that
 * state. TerminatePlugins calls Terminate and clears each flag, so a later load with Init
 * initializes those plug-ins again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces.Plugins;
using QUADATO.Harness.Common.IoC;

namespace QUADATO.Harness.API.Plugins.Core
{
    /// <summary>
    /// The program's plug-in loader: loads an assembly from a path, creates every public
    /// IHpDPluginInfo class in it (those not disabled by name) and, when asked, calls their Init().
    /// An assembly that references the program's API assembly in a version older than
    /// ApplicationInfo.ApiCompatibilityVersion (the oldest API the program still accepts, as 018's
    /// ApiBackend reads it) or newer than the program's loaded API assembly is refused.
    /// </summary>
    [IoCRegister(typeof(IPluginLoader), LifeDefinition.Singleton)]
    public class PluginLoader : IPluginLoader
    {
        /// <summary>Name of the program's API assembly that plug-ins are built against.</summary>
        public const string ApiAssemblyName = "QUADATO.Harness.API";

        private class LoadedPlugin
        {
            public IHpDPluginInfo Plugin;
            public bool Initialized;
        }

        private readonly object _lock = new object();
        /// <summary>
        /// Keyed by full path and compared case-insensitively, so two spellings of one file share
        /// an entry.
        /// </summary>
        private readonly Dictionary<string, List<LoadedPlugin>> _plugins = new Dictionary<string, List<LoadedPlugin>>(StringComparer.OrdinalIgnoreCase);

        public bool LoadPath(string path, InitMethod initMethod, IEnumerable<string> disabled)
        {
            string fullPath = Path.GetFullPath(path);
            Assembly assembly;
            try
            {
                // An assembly already loaded from the same location is reused, and LoadFrom is
                // called only when there is none. Dynamic assemblies are skipped because they have
                // no file location.
                assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && string.Equals(a.Location, fullPath, StringComparison.OrdinalIgnoreCase))
                           ?? Assembly.LoadFrom(fullPath);
            }
            catch (Exception ex) when (ex is IOException || ex is BadImageFormatException || ex is ArgumentException || ex is System.Security.SecurityException)
            {
                throw new PluginLoaderBaseException(path, "Plugin " + path + " cannot be loaded: " + ex.Message, ex);
            }

            // Only a reference named exactly QUADATO.Harness.API is checked. An assembly without
            // that reference passes both version checks.
            AssemblyName api = assembly.GetReferencedAssemblies().FirstOrDefault(a => a.Name == ApiAssemblyName);
            if (api != null && api.Version < ApplicationInfo.ApiCompatibilityVersion)
            {
                throw new NotSupportedVersionException(path, api.Version, ApplicationInfo.ApiCompatibilityVersion);
            }
            // The upper bound is the version of the API assembly loaded in this domain. If none is
            // loaded, only the lower bound applies.
            Version programApi = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName()).FirstOrDefault(a => a.Name == ApiAssemblyName)?.Version;
            if (api != null && programApi != null && api.Version > programApi)
            {
                throw new NotSupportedVersionException(path, api.Version, programApi);
            }

            Type[] types;
            try
            {
                types = assembly.GetExportedTypes();
            }
            catch (Exception ex) when (ex is ReflectionTypeLoadException || ex is FileNotFoundException || ex is TypeLoadException)
            {
                throw new PluginLoaderBaseException(path, "Plugin " + path + " has types that cannot be loaded: " + ex.Message, ex);
            }

            var skip = new HashSet<string>(disabled ?? Enumerable.Empty<string>());
            var loaded = new List<LoadedPlugin>();
            // Each public concrete class assignable to IHpDPluginInfo needs a public parameterless
            // constructor, because Activator.CreateInstance(Type) uses one.
            foreach (Type t in types.Where(t => typeof(IHpDPluginInfo).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface))
            {
                IHpDPluginInfo plugin;
                try
                {
                    plugin = (IHpDPluginInfo)Activator.CreateInstance(t);
                }
                catch (Exception ex) when (ex is TargetInvocationException || ex is MissingMethodException || ex is MemberAccessException)
                {
                    // A constructor failure arrives wrapped in TargetInvocationException, so the
                    // inner message is reported when there is one.
                    throw new PluginLoaderBaseException(path, "Plugin class " + t.FullName + " cannot be created: " + (ex.InnerException ?? ex).Message, ex);
                }
                // Disabled names are matched against Name after construction, and the match is
                // case-sensitive. So a disabled plug-in is still created, and its constructor can
                // still fail the whole load.
                if (skip.Contains(plugin.Name))
                {
                    continue;
                }
                loaded.Add(new LoadedPlugin { Plugin = plugin });
            }

            // Returns false only when the assembly has no plug-in class at all, and the dictionary
            // is then left untouched. If classes exist but all are disabled, the empty list is
            // stored and true is returned.
            if (types.Any(t => typeof(IHpDPluginInfo).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface) == false)
            {
                return false;
            }

            lock (_lock)
            {
                List<LoadedPlugin> previous;
                if (_plugins.TryGetValue(fullPath, out previous))
                {
                    // Loaded again: the plug-ins initialized before stay (Init is not called twice).
                    foreach (LoadedPlugin p in loaded)
                    {
                        // Matched by Name with ordinal ==. A new instance with an earlier
                        // instance's name is replaced by that earlier instance and its flag.
                        LoadedPlugin old = previous.FirstOrDefault(o => o.Plugin.Name == p.Plugin.Name);
                        if (old != null)
                        {
                            p.Plugin = old.Plugin;
                            p.Initialized = old.Initialized;
                        }
                    }
                }
                // The new list replaces the old one. A plug-in that is now disabled or gone drops
                // out without Terminate being called.
                _plugins[fullPath] = loaded;
            }

            if (initMethod == InitMethod.Init)
            {
                // Runs outside the lock. The first Init that throws ends the loop, leaving later
                // plug-ins stored but uninitialized.
                foreach (LoadedPlugin p in loaded.Where(p => !p.Initialized))
                {
                    try
                    {
                        p.Plugin.Init();
                        p.Initialized = true;
                    }
                    catch (Exception ex)
                    {
                        throw new PluginLoaderBaseException(path, "Plugin " + p.Plugin.Name + " failed to initialize: " + ex.Message, ex);
                    }
                }
            }
            return true;
        }

        public List<IHpDPluginInfo> GetLoadedPlugins(string path)
        {
            lock (_lock)
            {
                List<LoadedPlugin> list;
                // Returns a new list, which is empty for an unknown path and never null.
                return _plugins.TryGetValue(Path.GetFullPath(path), out list) ? list.Select(p => p.Plugin).ToList() : new List<IHpDPluginInfo>();
            }
        }

        public Dictionary<string, List<IHpDPluginInfo>> GetInitializedPlugins(HpDModule module)
        {
            lock (_lock)
            {
                var result = new Dictionary<string, List<IHpDPluginInfo>>();
                foreach (var pair in _plugins)
                {
                    // Module is treated as flags: a plug-in is included when it shares any bit
                    // with the requested module. Paths with no match are left out.
                    List<IHpDPluginInfo> list = pair.Value.Where(p => p.Initialized && (p.Plugin.Module & module) != 0).Select(p => p.Plugin).ToList();
                    if (list.Count > 0)
                    {
                        result[pair.Key] = list;
                    }
                }
                return result;
            }
        }

        public void TerminatePlugins()
        {
            List<LoadedPlugin> initialized;
            lock (_lock)
            {
                // The snapshot is taken under the lock, so Terminate runs without holding it.
                initialized = _plugins.Values.SelectMany(l => l).Where(p => p.Initialized).ToList();
            }
            foreach (LoadedPlugin p in initialized)
            {
                try
                {
                    p.Plugin.Terminate();
                }
                catch (Exception ex)
                {
                    Log.WriteMessageWithException("Plugin " + p.Plugin.Name + " failed to terminate", ex);
                }
                // Cleared even when Terminate threw, so a second call skips this plug-in.
                p.Initialized = false;
            }
        }
    }
}
