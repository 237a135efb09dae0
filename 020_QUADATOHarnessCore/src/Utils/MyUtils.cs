/*
 * Gathers start-up and shutdown helpers for the desktop applications, a compact string form for
 * pin mappings, and a chain of command-line argument parsers. CableConnectorMappingHelper writes a
 * pin ID, optionally followed by a space and a second ID, and parses that string back to compare
 * it with an occurrence. AppInitialization keeps static flags that InitializeLRS,
 * InitializeLogging and InitializePlugins set, so the matching Terminate methods do nothing unless
 * their Initialize counterpart ran first. The single-instance lock stays held as an open file
 * stream kept in a static dictionary until TerminateSingleInstance closes the stream and deletes
 * the file. ApplicationArguments feeds the argument array through parsers one after another.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces.Plugins;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence.Reflection;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Reflection;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Core.Utils
{
    public static class CableConnectorMappingHelper
    {
        /// <summary>
        /// IDs must not contain a space, because TryParseMappingString splits on this character and
        /// keeps at most the first two pieces.
        /// </summary>
        private const char MappingSeparator = ' ';
        /// <summary>
        /// Puts the direction character in front of the mapping string, e.g. "&lt;", "P1", "R7",
        /// true gives "&lt;P1 R7", and with isAssembly false gives "&lt;P1".
        /// </summary>
        public static string GetMappingWithDirection(string directionCharacter, string pinID, string rendID, bool isAssembly) => directionCharacter + GetMappingString(isAssembly, pinID, rendID);

        /// <summary>
        /// A non-empty nameWithIndex is what marks the assembly case. Example: nameWithIndex "X1_2"
        /// and full pin name "5" give key "P1 R7" and value "X1_2.5"; an empty nameWithIndex gives
        /// key "P1" and value "5".
        /// </summary>
        public static void GetMappingKeyValue(PinInfo pi, string nameWithIndex, string rendID, PinType pinType, out string key, out string value)
        {
            var isAssembly = !string.IsNullOrEmpty(nameWithIndex);

            key = GetMappingString(isAssembly, pi.ID, rendID);

            // In the non-assembly format only argument 1 is used, so nameWithIndex is ignored
            // there.
            value = string.Format(isAssembly ? "{0}.{1}" : "{1}", nameWithIndex, pi.GetFullPinName(pinType, true));
        }

        /// <summary>
        /// The render ID is compared only when the cell string carried one, so "P1" matches every
        /// occurrence with pin P1, while "P1 R7" also needs occurrenceRendID "R7". A null or empty
        /// cell string returns false.
        /// </summary>
        public static bool CheckMappingByID(string cellString, string pinInfoID, string occurrenceRendID)
        {
            var retVal = TryParseMappingString(cellString, out var pinID, out var rendID);
            if (retVal)
            {
                if (rendID != null)
                    return pinInfoID == pinID && occurrenceRendID == rendID;

                return pinInfoID == pinID;
            }

            return false;
        }

        public static bool TryParseMappingString(string toParse, out string pinID, out string rendID)
        {
            // Both outputs are reset first, so a false return always leaves them null.
            pinID = rendID = null;

            if (toParse.IsNullOrEmpty())
                return false;

            // Example: "P1 R7 X" gives pinID "P1" and rendID "R7"; the third piece is dropped, and
            // a string without a space leaves rendID null.
            var splitted = toParse.Split(MappingSeparator);
            pinID = splitted[0];
            if (splitted.Length > 1)
                rendID = splitted[1];

            return true;
        }

        /// <summary>
        /// The non-assembly format "{0}" drops the separator and rendID. In the assembly format a
        /// null rendID is formatted as empty, giving "P1 ", which parses back as rendID "" rather
        /// than null.
        /// </summary>
        private static string GetMappingString(bool isAssembly, string pinID, string rendID) => string.Format(isAssembly ? "{0}{1}{2}" : "{0}", pinID, MappingSeparator, rendID);
    }

    public static class AppInitialization
    {
        #region InitializeApp

        /// <summary>
        /// These flags are only ever set to true, by their Initialize methods, and the Terminate
        /// methods check them.
        /// </summary>
        private static bool _initializedLRS;
        private static bool _initializedLogging;
        private static bool _initializedPlugins;

        /// <summary>
        /// These Win32 calls are used only to bring an already running instance to the front.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Holds the Path value as it was before InitializeDllReferences extended it, and stays
        /// null until that method runs.
        /// </summary>
        public static string EnvironmentPathOriginal { get; private set; }

        public static void InitializeAsmLoader(bool resolveApi = true,
                                               bool resolveEpis = true,
                                               bool resolveImportExport = true)
        {
            AsmLoader.Init(resolveApi, resolveEpis, resolveImportExport);
        }

        public static void InitializeCommon(string appID = null)
        {
            Application.EnableVisualStyles();

            // Windows Forms requires SetCompatibleTextRenderingDefault to be called before any
            // window is created, otherwise it throws, and the "Api" application ID skips the call.
            if (appID != "Api")
                Application.SetCompatibleTextRenderingDefault(false);

            if (!appID.IsNullOrEmpty())
            {
                ApplicationInfo.SetUpApplication(appID);
            }
        }

        public static void InitializeTransferMode()
        {
            GenericPart.TransferMode = true;
        }

        public static void InitializeDllReferences()
        {
            EnvironmentPathOriginal = Environment.GetEnvironmentVariable("Path");

            // Only the environment of this process changes. Each call appends the ImportExport
            // folder again and overwrites EnvironmentPathOriginal with the Path as it stands at
            // that moment.
            Environment.SetEnvironmentVariable("Path", string.Join(";", EnvironmentPathOriginal, FlexIOBase.BuildPath(AppDomain.CurrentDomain.BaseDirectory, "ImportExport")));
        }

        public static void InitializeReflection(bool excludeImportExport = false)
        {
            // The simple types are registered before the assembly scan, so they are already in the
            // shared collection while each assembly is loaded into it.
            RegisterSimpleTypesSerialization();

            foreach (var asm in Utils.GetAssemblies(null, false, excludeImportExport))
            {
                ReflectionUtils.LoadAssembly(asm, ClassSerializationInfoCollection.Instance);
            }
        }

        private static void RegisterSimpleTypesSerialization()
        {
            // The first three calls register only when the type is missing, while the calls below
            // register each type together with its own parser object.
            ClassSerializationInfoCollection.Instance.RegisterTypeIfNeeded(typeof(System.Drawing.Point));
            ClassSerializationInfoCollection.Instance.RegisterTypeIfNeeded(typeof(System.Drawing.Size));
            ClassSerializationInfoCollection.Instance.RegisterTypeIfNeeded(typeof(FormWindowState));
            ClassSerializationInfoCollection.Instance.RegisterType(typeof(BitmapData), new BitmapData.BitmapDataObjectParser());
            ClassSerializationInfoCollection.Instance.RegisterType(typeof(System.Drawing.Bitmap), new QUADATO.Harness.Core.BitmapObjectParser());
            ClassSerializationInfoCollection.Instance.RegisterType(typeof(Guid), new QUADATO.Harness.Common.Persistence.Serialization.Parsers.GuidParser());
            ClassSerializationInfoCollection.Instance.RegisterType(typeof(QUADATO.Harness.MathLib.Styling.Color3), new Color3Helper());
            ClassSerializationInfoCollection.Instance.RegisterType(typeof(QUADATO.Harness.Core.Props.ValueHolderLight), new QUADATO.Harness.Core.Props.Parsers.ValueHolderLightParser());
            ClassSerializationInfoCollection.Instance.RegisterType(typeof(QUADATO.Harness.Core.Props.ValueHolderLightVector), new QUADATO.Harness.Core.Props.Parsers.ValueHolderLightVectorParser());
        }

        public static void InitializeLRS(bool saveMode = false, Language forcedLanguage = Language.UNDEFINED)
        {
            Lrs.Lrs.RegisterHpDRecipe();
            QUADATO.Harness.Common.LrsSystem.LRS.SolutionDirLevel = 2;
            // Language.UNDEFINED means nothing was forced, so the language stored for the
            // application is used.
            Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance.Language = forcedLanguage == Language.UNDEFINED
                                                                    ? Lrs.Lrs.GetApplicationLanguage()
                                                                    : forcedLanguage;

            // Setting this flag lets TerminateLRS save the language on exit.
            _initializedLRS = true;
        }

        public static void TerminateLRS()
        {
            if (!_initializedLRS)
                return;

            // The language is saved back only for these two application names.
            if (ApplicationInfo.ApplicationName == "HLibrary" || ApplicationInfo.ApplicationName == "HStudio")
                Lrs.Lrs.SaveApplicationLanguage();
        }

        public static void TerminateHoopsExchange()
        {
            QUADATO.Harness.Exchange.ExchangeInit.UnloadExchange();
        }

        public static void InitializeGlobExHandler(Action<Exception> handleAction)
        {
            GlobalExceptionHandler.Attach();
            // handleAction runs before the log is disposed, so anything it logs is still written
            // before the log closes.
            GlobalExceptionHandler.BeforeExit += ex =>
            {
                handleAction(ex);

                Log.Dispose();
            };
        }

        public static void InitializeLogging(string appName, Log.VerbosityLevel verbosityLevel = Log.VerbosityLevel.Normal)
        {
            // The log goes to the temp directory under the application name, e.g. appName
            // "HStudio" gives "HStudio.log".
            Log.Init(FlexIOBase.BuildPath(FlexIOBase.GetTempDir(), "{0}.log".FormatMe(appName)), false, true, false);

            Log.FancyTimeFormat = true;
            Log.Verbosity = verbosityLevel;

            _initializedLogging = true;
        }

        public static void TerminateLogging()
        {
            if (!_initializedLogging)
                return;

            Log.Dispose();
        }

        public static bool InitializeLamparna()
        {
            // Returns true only when the returned state is Ok.
            return Lampy.Lamparna.Instance.ZapalApp() == Lampy.LAMPA_STATES.Ok;
        }

        public static bool InitializeLamparnaAPI()
        {
            // Returns true only when the returned state is Ok.
            return Lampy.Lamparna.Instance.ZapalApi() == Lampy.LAMPA_STATES.Ok;
        }

        /// <summary>
        /// Maps each application name to its open token stream, and the lock lasts as long as that
        /// stream stays open.
        /// </summary>
        private static Dictionary<string, Stream> _appTokens = new Dictionary<string, Stream>();

        /// <summary>
        /// Create a token for an appname.
        /// </summary>
        public static bool InitializeSingleInstance(string appName)
        {
            // While RedPillMod.IsActive is set, no token is created and the method reports
            // success.
            if (RedPillMod.IsActive)
                return true;

            try
            {
                // FileShare.None makes this open fail with IOException while another process holds
                // the same token file open, which is how a second instance is detected.
                var f = File.Open(GetSingleInstanceToken(appName), FileMode.Create, FileAccess.Write, FileShare.None);
                _appTokens.Add(appName, f);
            }
            catch (IOException)
            {
                try
                {
                    // The running instance is looked up by using appName as the process name. If
                    // no process matches, the indexer throws and the empty catch absorbs the
                    // exception, so the result is false either way.
                    var runningAppHandle = Process.GetProcessesByName(appName)[0].MainWindowHandle;
                    if (runningAppHandle != IntPtr.Zero)
                    {
                        // The window is first restored to normal size and then brought to the
                        // front.
                        ShowWindow(runningAppHandle, 1); // 1 = SW_SHOWNORMAL
                        SetForegroundWindow(runningAppHandle);
                    }
                }
                catch
                {
                }
                return false;
            }

            return true;
        }

        public static void TerminateSingleInstance(string appName)
        {
            if (RedPillMod.IsActive)
                return;

            try
            {
                // The stream is closed before the file is deleted, because the open handle blocks
                // access to the file. Names without a stored token are ignored.
                if (_appTokens.TryGetValue(appName, out var f) == true)
                {
                    f.Close();
                    FlexIOBase.DeleteFile(GetSingleInstanceToken(appName), true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Example: appName "HStudio" gives "HStudio.~io" in the temp directory.
        /// </summary>
        private static string GetSingleInstanceToken(string appName) => FlexIOBase.BuildPath(FlexIOBase.GetTempDir(), appName + ".~io");

        public static Form ShowSplash(Form splashForm)
        {
            if (splashForm == null)
                return null;

            splashForm.Show();
            // DoEvents lets the splash paint before start-up work blocks the UI thread.
            Application.DoEvents();

            return splashForm;
        }

        public static void InitializeSettings()
        {
            Settings.Settings.Common.InitializeLanguages();
        }

        public static void InitializePlugins()
        {
            // The flag is set before the loader lookup, so TerminatePlugins still runs its own
            // check even if loading returns early here.
            _initializedPlugins = true;

            var pluginLoader = SimpleIoCContainer.GetInstance<IPluginLoader>();

            RedPillMod.Assert(pluginLoader != null, "john.smith", "InitializePlugins: Unable to get plugin loader. Dev should look at it.");

            if (pluginLoader == null)
                return;

            var failedPlugins = new List<string>();
            var failedDueApiVersionPlugins = new List<string>();

            // Each path is loaded once, and the names of disabled entries for that path are passed
            // on so the loader can skip them. A version failure is recorded in its own list, other
            // loader failures in the general list, and any other exception propagates.
            foreach (var groupedPlugin in Settings.Settings.Common.PluginSettingsContainer.GroupBy(plugin => plugin.Path))
            {
                var disables = groupedPlugin.Where(plugin => !plugin.Enabled)
                                            .Select(plugin => plugin.Name).ToList();

                try
                {
                    pluginLoader.LoadPath(groupedPlugin.Key, InitMethod.Init, disables);
                }
                catch (NotSupportedVersionException versionEx)
                {
                    failedDueApiVersionPlugins.Add(versionEx.Path);
                }
                catch (PluginLoaderBaseException plugEx)
                {
                    failedPlugins.Add(plugEx.Path);
                }
            }

            // Settings are reconciled with the loaded plugins before failed paths are removed from
            // them below.
            UpdateSettingAccordingToLoadedDlls(pluginLoader);

            var sb = new StringBuilder();

            // Two line breaks leave a blank line between sections of the message.
            void newLines()
            {
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);
            }

            // Paths that failed for general reasons are listed and removed from settings, while
            // version failures below are only listed and stay in settings.
            if (failedPlugins.Any())
            {
                sb.Append(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["PluginsStartupLoadFailed", "PluginsStartupLoadFailed"]);
                newLines();
                sb.Append(string.Join(Environment.NewLine, failedPlugins.ToArray()));
                RemovePluginsFromSettings(failedPlugins);
            }

            if (failedDueApiVersionPlugins.Any())
            {
                // The blank line separates the two sections only when the first section was
                // written.
                if (sb.Length > 0)
                {
                    newLines();
                }

                sb.Append(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Exceptions", "NotSupportedVersionException", "NotSupportedVersionException"]);
                newLines();

                sb.Append(string.Join(Environment.NewLine, failedDueApiVersionPlugins.ToArray()));
            }

            // A single error box reports all failures, and nothing is shown when every path
            // loaded.
            if (sb.Length > 0)
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, sb.ToString());
            }
        }

        /// <summary>
        /// For each stored path that has loaded plugins, entries whose name was not loaded are
        /// removed, newly loaded plugins are added as enabled, and existing entries are refreshed
        /// while keeping their Enabled choice. Paths with no loaded plugins are left untouched.
        /// </summary>
        private static void UpdateSettingAccordingToLoadedDlls(IPluginLoader loader)
        {
            // If reading the toolbar icon throws, the icon is left null and the view model is
            // still built.
            PluginsViewModel PluginsViewModel(API.Plugins.Core.IHpDPluginInfo d, string f, bool enabled)
            {
                Image icon = null;
                try
                {
                    icon = d.ToolbarIcon;
                }
                catch
                {
                }

                var modules = ResolveModules(d.Module);

                return new PluginsViewModel(d.Name, f, enabled, icon, modules, d.Version);
            }

            var currentPluginsContainer = Settings.Settings.Common.PluginSettingsContainer;
            if (currentPluginsContainer != null)
            {
                // The grouping is copied into a dictionary first, so removing and adding container
                // entries inside the loop does not disturb the iteration.
                foreach (var grouped in currentPluginsContainer.GroupBy(p => p.Path).ToDictionary())
                {
                    var path = grouped.Key;
                    var loadedPlugins = loader.GetLoadedPlugins(path);

                    if (!loadedPlugins.IsNullOrEmpty())
                    {
                        // if the plugin has no dll loaded
                        currentPluginsContainer.RemoveAll(p => p.Path == path && loadedPlugins.All(loaded => loaded.Name != p.Name));

                        foreach (var loadedPlugin in loadedPlugins)
                        {
                            // if there is not already saved info about given plugin
                            var toModify = grouped.Value.FirstOrDefault(p => p.Name == loadedPlugin.Name);
                            if (toModify == null)
                            {
                                // add a new plugin view model
                                var newPluginViewModel = PluginsViewModel(loadedPlugin, grouped.Key, true);
                                currentPluginsContainer.Add(newPluginViewModel);

                                continue;
                            }

                            var modified = PluginsViewModel(loadedPlugin, grouped.Key, toModify.Enabled);
                            toModify.ModifyProperty(modified);
                        }
                    }
                }
            }
        }

        public static List<API.Plugins.Core.HpDModule> ResolveModules(API.Plugins.Core.HpDModule module)
        {
            var values = (API.Plugins.Core.HpDModule[])Enum.GetValues(typeof(API.Plugins.Core.HpDModule));
            // Keeps each set flag that no other set flag contains. Example: if C equals A|B and
            // module is C, then A and B are dropped because C contains them, and only C is
            // returned. If the enum has a zero-valued member, it comes back only when module is
            // zero.
            return values.Where(val => module.HasFlag(val) && !values.Any(v => v != val && module.HasFlag(v) && v.HasFlag(val))).ToList();
        }

        public static void TerminatePlugins()
        {
            // Runs only after InitializePlugins, and then asks the loader to terminate its
            // plugins.
            if (!_initializedPlugins)
                return;

            var pluginLoader = SimpleIoCContainer.GetInstance<IPluginLoader>();

            RedPillMod.Assert(pluginLoader != null, "john.smith", "TerminatePlugins: Unable to get plugin loader. Dev should look at it.");

            if (pluginLoader == null)
                return;

            pluginLoader.TerminatePlugins();
        }

        private static void RemovePluginsFromSettings(List<string> failedDlls)
        {
            // Removes every settings entry whose path is in the failed list, including entries
            // that were disabled.
            Settings.Settings.Common.PluginSettingsContainer.RemoveAll(p => failedDlls.Contains(p.Path));
        }
        #endregion InitializeApp
    }

    public class ApplicationArguments
    {
        public static string[] ParseArgs(string[] args)
        {
            // Each parser's returned array becomes the next parser's input, so this order decides
            // which arguments later parsers see.
            args = RedPillMod.ParseArgs(args);
            args = Log.ParseArgs(args, "HLogNetMonitor.exe");
            args = HoopsCodeGeneration.ParseArgs(args);
            args = QUADATO.Harness.Common.Autocheck.Autocheck.ParseArgs(args);
            args = QUADATO.Harness.Common.TestAutomation.ParseArgs(args);

            return args;
        }
    }
}
