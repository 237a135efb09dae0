using System;
using System.IO;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Common.Plugins
{
    /// <summary>
    /// Name, description and version a plug-in class reports about itself.
    /// </summary>
    public interface IPluginDescriptor
    {
        string PluginName { get; }

        string PluginDescription { get; }

        int PluginVersion { get; }
    }

    /// <summary>
    /// Where a plug-in class is: its assembly file and its type name.
    /// </summary>
    [SerializedClass("PluginInfo")]
    [Serializable]
    public class PluginInfo : ICloneable
    {
        [Serialized("asm")]
        private string _assembly;

        [Serialized("name")]
        private string _name;

        public PluginInfo()
        {
        }

        public PluginInfo(string assembly, string name)
        {
            _assembly = assembly;
            _name = name;
        }

        /// <summary>
        /// File name of the assembly (e.g. "QUADATO.Harness.PartBrowser.dll").
        /// </summary>
        public string Assembly
        {
            get { return _assembly; }
            set { _assembly = value; }
        }

        /// <summary>
        /// Full or short name of the plug-in type.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public object Clone()
        {
            return new PluginInfo(_assembly, _name);
        }

        public override string ToString()
        {
            return _assembly + ": " + _name;
        }
    }
}

namespace QUADATO.Harness.Common
{
    using QUADATO.Harness.Common.Plugins;

    /// <summary>
    /// Creates plug-in objects from assemblies named by a PluginInfo.
    /// </summary>
    public static class DynamicLoader
    {
        /// <summary>
        /// Loads the assembly (a relative path is taken from the given folder), finds the type by its full
        /// or short name and creates it. Returns default(T) when the assembly or type is missing or the type
        /// is not a T.
        /// </summary>
        public static T GetPlugin<T>(PluginInfo info, string directory) where T : class
        {
            if (info == null || string.IsNullOrEmpty(info.Assembly) || string.IsNullOrEmpty(info.Name))
            {
                return null;
            }
            string path = Path.IsPathRooted(info.Assembly) || directory == null ? info.Assembly : Path.Combine(directory, info.Assembly);
            Assembly assembly;
            try
            {
                assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && string.Equals(a.Location, Path.GetFullPath(path), StringComparison.OrdinalIgnoreCase))
                           ?? Assembly.LoadFrom(path);
            }
            catch (Exception ex) when (ex is IOException || ex is BadImageFormatException || ex is ArgumentException)
            {
                Log.Error("Plugin assembly {0} cannot be loaded: {1}", path, ex.Message);
                return null;
            }
            Type type = assembly.GetType(info.Name, false)
                        ?? assembly.GetTypes().FirstOrDefault(t => t.Name == info.Name || t.FullName == info.Name);
            if (type != null && typeof(T).IsAssignableFrom(type) && !type.IsAbstract)
            {
                return (T)Activator.CreateInstance(type, true);
            }
            // Plug-ins are also named by the name they report (IPluginDescriptor.PluginName).
            foreach (Type candidate in assembly.GetTypes().Where(t => typeof(T).IsAssignableFrom(t) && typeof(IPluginDescriptor).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface))
            {
                object instance = Activator.CreateInstance(candidate, true);
                if (((IPluginDescriptor)instance).PluginName == info.Name)
                {
                    return (T)instance;
                }
            }
            Log.Error("Plugin {0} is not a {1}", info, typeof(T).Name);
            return null;
        }
    }
}
