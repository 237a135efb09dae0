using System;
using System.Collections.Generic;
using System.Drawing;

namespace QUADATO.Harness.API.Plugins.Core
{
    /// <summary>
    /// Program modules a plug-in works in (same values as the API's ApiHpDModule).
    /// </summary>
    [Flags]
    public enum HpDModule
    {
        WorkSpace = 1,
        /// <summary>Callers also spell it: MODULE_WORKDESK.</summary>
        WorkDesk = 2,
        CableDrawing = 4,
        NailBoard = 8,
        Variant = 16,
        StartPage = 32,
        /// <summary>Callers also spell it: Projects.</summary>
        ProjectPage = 64,
        Report = 128,
        Studio = 255,
        Library = 1048576,
        All = -1,
    }

    /// <summary>
    /// A plug-in: what it is, where it is shown, and the init and terminate calls of its life.
    /// </summary>
    public interface IHpDPluginInfo
    {
        string Name { get; }

        Version Version { get; }

        HpDModule Module { get; }

        string ToolbarText { get; }

        string ToolbarTooltip { get; }

        Image ToolbarIcon { get; }

        void Init();

        /// <summary>The plug-in's own job, run when the user starts it (its button; IPluginExecuter.ExecutePlugin).</summary>
        void Execute();

        void Terminate();
    }

    /// <summary>
    /// Runs a plug-in that the user starts (its button in the plug-ins menu).
    /// </summary>
    public interface IPluginExecuter
    {
        void ExecutePlugin(IHpDPluginInfo plugin);
    }
}

namespace QUADATO.Harness.Common.Interfaces.Plugins
{
    using QUADATO.Harness.API.Plugins.Core;

    /// <summary>
    /// When the loader initializes the plug-ins of an assembly it loads.
    /// </summary>
    public enum InitMethod
    {
        /// <summary>Each enabled plug-in's Init() is called right after loading (program start).</summary>
        Init = 0,
        /// <summary>The plug-ins are only created, to read their information (e.g. when one is added in the settings); Init() is not called.</summary>
        OnLoad = 1,
    }

    /// <summary>
    /// Loads plug-in assemblies from paths and keeps their plug-ins.
    /// </summary>
    public interface IPluginLoader
    {
        /// <summary>
        /// Loads the assembly at the path and creates its plug-ins (except those named in disabled);
        /// with InitMethod.Init their Init() is called. False when the assembly holds no plug-in.
        /// Throws NotSupportedVersionException for an assembly built for a newer API, and
        /// PluginLoaderBaseException when the assembly cannot be loaded.
        /// </summary>
        bool LoadPath(string path, InitMethod initMethod, IEnumerable<string> disabled);

        /// <summary>The plug-ins loaded from the path (empty when none).</summary>
        List<IHpDPluginInfo> GetLoadedPlugins(string path);

        /// <summary>The initialized plug-ins working in the module, by path.</summary>
        Dictionary<string, List<IHpDPluginInfo>> GetInitializedPlugins(HpDModule module);

        /// <summary>Calls Terminate() of every initialized plug-in.</summary>
        void TerminatePlugins();
    }

    /// <summary>
    /// A plug-in assembly could not be loaded; Path names it.
    /// </summary>
    public class PluginLoaderBaseException : Exception
    {
        public PluginLoaderBaseException(string path, string message, Exception innerException = null)
            : base(message, innerException)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }

    /// <summary>
    /// The file is no plug-in the loader can take (IPluginLoader.LoadPath refused it); Path names it. Not a
    /// PluginLoaderBaseException: 019's PluginsControl catches the two apart.
    /// </summary>
    public class InvalidPluginFileException : Exception
    {
        public InvalidPluginFileException(string path)
            : base("Not a valid plug-in file: " + path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }

    /// <summary>
    /// The plug-in assembly was built for a newer API than the program supports.
    /// </summary>
    public class NotSupportedVersionException : PluginLoaderBaseException
    {
        public NotSupportedVersionException(string path, Version required, Version supported)
            : base(path, "Plugin " + path + " needs API " + required + ", the program supports " + supported)
        {
            Required = required;
            Supported = supported;
        }

        public Version Required { get; private set; }

        public Version Supported { get; private set; }
    }
}
