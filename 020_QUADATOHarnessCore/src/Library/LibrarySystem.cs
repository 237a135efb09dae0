/*
 * Static entry point holding the active library provider plugin, a lazily loaded part browser
 * plugin and a separate temporary provider. The provider is created on first access from the
 * connection file named in settings, and replaced when settings change to a different connection.
 * The static constructor wires up that settings hook and disposal at application exit.
 * ChangeLibraryProvider disposes the current provider, then loads and connects a new one; on
 * failure it clears the stored library setting and leaves no provider. Errors appear in a message
 * box, except when the application is "Api", where they are kept in LoadException.
 */
using System;
using QUADATO.Harness.Core.Library.Exceptions;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Settings;
using System.IO;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Plugins;
using System.Reflection;
using QUADATO.Harness.IO;
using QUADATO.Harness.Core.Events;
using System.Windows.Forms;
using QUADATO.Harness.Core.LibEntities;
using System.Data.Common;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Library
{
    public static class LibrarySystem
    {
        public static bool ReadOnly { get; set; }

        public const int GLOBAL_BINARY_DATA_FID = -150000;

        private static ILibraryProviderRead _provider;
        private static Core.Interfaces.IPartBrowser _browser = null;

        public const string TAG_SYSTEM_PREFIX = "@SYS@";
        /// <summary>
        /// Turned off around every provider Dispose in this class and turned back on afterwards.
        /// </summary>
        public static bool ShouldRaiseExceptions = true;

        static LibrarySystem()
        {
            Application.ApplicationExit += Application_ApplicationExit;
            Singleton<EventProvider>.Instance.RegisterBefore(Core.Events.NamedEvents.Settings_Changed, SettingsChanged);
        }

        /// <summary>
        /// Registered to run before other Settings_Changed handlers. The cache is cleared even when
        /// the connection stays the same, and the provider is kept when the path matches.
        /// </summary>
        private static void SettingsChanged(object sender, EPCancelEventArg e)
        {
            string conpath = Settings.Settings.GetActualLibrary();
            if (_provider != null)
            {
                var cachable = _provider as ILibraryProviderWithCache;
                if (cachable != null)
                    cachable.ClearCache();

                if (_provider.ActiveConnection != null && _provider.ActiveConnection.Path == conpath)
                {
                    return;
                }

            }

            // If the setting names no readable file, LoadFromFile returns null and the current
            // provider is simply dropped.
            ChangeLibraryProvider(Connection.LoadFromFile(Settings.Settings.GetActualLibrary()));
        }

        public static ILibraryProviderRead Provider
        {
            get
            {
                // A failed load leaves _provider null, so the next access tries again.
                if (_provider == null && !TestAutomation.NoLibraryConnection)
                {
                    ChangeLibraryProvider(Connection.LoadFromFile(Settings.Settings.GetActualLibrary()));
                }

                return _provider;
            }
        }

        public static Interfaces.ILibraryProvider ProviderWrite
        {
            get
            {
                // For a provider without write support, the assertion fires and null is returned.
                var wpro = _provider as ILibraryProvider;
                RedPillMod.Assert(wpro != null, "dev.user", "Write mode called for non write provider.", true, false, false);
                return wpro;
            }
        }

        public static bool LibraryProviderExists
        {
            get { return _provider != null; }
        }

        public static Core.Interfaces.IPartBrowser PartBrowser
        {
            get
            {
                if (_browser == null)
                {
                    // Loaded once from the plugin named in settings, searching the folder of the
                    // executing assembly; a failure is logged and retried on the next access.
                    _browser = DynamicLoader.GetPlugin<Core.Interfaces.IPartBrowser>(new PluginInfo(Settings.Settings.Common.PartBrowserInfo.Assembly, Settings.Settings.Common.PartBrowserInfo.Name), Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
                    if (_browser == null)
                        Log.Error("STDSystemProvider.PartBrowser : PartBrowser is not available");
                }
                return _browser;
            }
        }

        public static void DisposePartBrowser()
        {
            _browser?.Dispose();
            _browser = null;
        }

        public static bool TestLibraryProvider()
        {
            if (!LibraryProviderExists)
                return false;
            try
            {
                // Any lightweight call works as a probe. A connection exception shows its own
                // message; any other error is treated as a lost database, so the library setting
                // is cleared and a settings change is signalled.
                _provider.GetLastestAction();
                return true;
            }
            catch (LibraryProviderConnectionException ex)
            {
                Controls.FlexMessageBox.ShowText(Controls.FlexMessageBox.Type.ERROR, Controls.FlexMessageBox.Buttons.OK, ex.Message);
                return false;
            }
            catch (Exception)
            {
                Controls.FlexMessageBox.Error("Core", "db_disconnected");
                Settings.Settings.ClearActualLibrary();
                Settings.Settings.Common.OnSettingsChanged(true);
                return false;
            }
        }

        public static void ChangeLibraryProvider(Connection cn)
        {
            ChangeLibraryProvider(ref _provider, cn);
        }

        /// <summary>
        /// Unlike ChangeLibraryProvider, this does not clear the stored library setting.
        /// </summary>
        public static void ClearLibraryProvider_NoEvents()
        {
            if (_provider != null)
            {
                ShouldRaiseExceptions = false;
                _provider.Dispose();
                ShouldRaiseExceptions = true;
            }
            _provider = null;
        }

        /// <summary>
        /// Reset at the start of every load attempt that has a connection.
        /// </summary>
        public static Exception LoadException;

        private static void ChangeLibraryProvider(ref ILibraryProviderRead current, Connection cn)
        {
            // The same connection path keeps the current provider without reconnecting; the ref
            // parameter lets this logic serve both _provider and _temp.
            if (current != null && cn != null && current.ActiveConnection != null && current.ActiveConnection.Path == cn.Path)
                return;

            if (current != null)
            {
                ShouldRaiseExceptions = false;
                current.Dispose();
                ShouldRaiseExceptions = true;
                current = null;
            }

            // A null connection only disconnects.
            if (cn == null)
                return;

            LoadException = null;
            bool connected = false;

            try
            {
                current = DynamicLoader.GetPlugin<ILibraryProviderRead>(new PluginInfo(cn.ProviderName.Assembly, cn.ProviderName.Name), Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
                // ReadOnly is read only at connect time. If GetPlugin returns null, this line
                // throws and the generic handler below catches it.
                current.Connect(cn, ReadOnly);
                connected = true;

            }
            catch (FlexSecurityException ex)
            {
              // Outside "Api", security errors are dropped without a message.
              if (ApplicationInfo.ApplicationName == "Api")
                  LoadException = ex;
            }
            catch (LibraryProviderBaseException ex)
            {
              if (ApplicationInfo.ApplicationName != "Api")
                  Controls.FlexMessageBox.ShowText(Controls.FlexMessageBox.Type.ERROR, ex.Message);
              else
                  LoadException = ex;
            }
            catch (LibraryProviderGreaterVersionException ex)
            {
              if (ApplicationInfo.ApplicationName != "Api")
                  Controls.FlexMessageBox.ShowText(Controls.FlexMessageBox.Type.ERROR, ex.Message);
              else
                  LoadException = ex;
            }
            catch (Exception ex)
            {
                // Any other exception is only logged.
                Log.Error(ex.Message);
            }

            // This also runs for a failed temporary load, which clears the main library setting
            // too.
            if (!connected)
            {
                current = null;
                Settings.Settings.ClearActualLibrary();
            }
        }

        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            Log.WriteVerbose("Trying to dispose StdSystem & ProjectStdSystem");

            // Errors during shutdown disposal are ignored; the browser is disposed only when a
            // provider existed.
            if (_provider != null)
            {
                try
                {
                    ClearLibraryProvider_NoEvents();
                }
                catch { }
                _browser?.Dispose();
            }
        }

        private static ILibraryProviderRead _temp;

        /// <summary>
        /// Independent of the main provider; a different path replaces the old temporary provider,
        /// and the same path reuses it.
        /// </summary>
        public static ILibraryProviderRead CreateTemporaryLibrary(string conn)
        {
            ChangeLibraryProvider(ref _temp, Connection.LoadFromFile(conn));

            return _temp;
        }

        public static void DropTemporaryLibrary()
        {
            // Disposes directly, without switching off ShouldRaiseExceptions.
            if (_temp != null)
            {
                _temp.Dispose();
                _temp = null;
            }
        }
    }
}
