/*
 * Holds the PDM integration's configuration objects as one shared container-registered instance,
 * loads them in a fixed order and reports whether the integration is active. The constructor only
 * builds the objects and passes this instance to most of them. Load then fills them in order: the
 * install configuration first, then the resource manager that depends on it, then the local and
 * ERP configurations, and finally the main configuration and the pipe server when the local
 * configuration is initialized. A per-process signal file under local application data can be
 * written and later deleted. AppFormBlocking waits until the main application form is ready.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.EPIS.Config;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.EPIS
{
    /// <summary>
    /// Singleton lifetime means every caller that resolves IEPISInfo shares this instance, so
    /// IsActive and the loaded configurations are the same for all of them.
    /// </summary>
    [IoCRegister(typeof(IEPISInfo), LifeDefinition.Singleton)]
    public class EPISInfo : IEPISInfo
    {
        #region Properties
        // state
        public IInstallConfiguration InstalConfig { get; private set; }
        public IHpDLocalConfig       LocalConfig  { get; private set; }
        public IHpDConfig            Config       { get; private set; }
        public IErpPdmConfig         ErpConfig    { get; private set; }
        /// <summary>
        /// Unlike the other configuration properties, EisFile has a public setter, so it can be
        /// replaced after construction.
        /// </summary>
        public IEisFile              EisFile { get; set; }
        public IStructuredBOMProperties StructuredBOMProperties { get; private set; }
        public bool                  IsActive     { get; private set; }
        /// <summary>
        /// Reads the common EnablePdm setting on every access instead of caching it, so a changed
        /// setting is seen right away.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return Settings.Settings.Common.EnablePdm;
            }
        }

        /// <summary>
        /// Blocks the calling thread with no timeout, checking every 250 ms for the first open form
        /// that implements IAppForm and reports IsFullyInitialized. The result is null if that form
        /// is not a Form.
        /// </summary>
        public Form AppFormBlocking
        {
            get
            {
                IAppForm dialog = Application.OpenForms.OfType<IAppForm>().FirstOrDefault();
                while (dialog == null || !dialog.IsFullyInitialized)
                {
                    Thread.Sleep(250);
                    dialog = Application.OpenForms.OfType<IAppForm>().FirstOrDefault();
                }
                return dialog as Form;
            }
        }

        // connecton with quadato
        protected PipeServer          PipeServer;

        #endregion Properties

        /// <summary>
        /// Nothing is loaded here. Every object starts empty until Load runs, and IsActive stays
        /// false until then.
        /// </summary>
        public EPISInfo()
        {
            InstalConfig = new InstallConfiguration();
            LocalConfig  = new HpDLocalConfig(this);
            Config       = new HpDConfig(this);
            ErpConfig    = new ErpPdmConfig(this);
            PipeServer   = new PipeServer(this);
            StructuredBOMProperties = SimpleIoCContainer.GetInstance<IStructuredBOMProperties>();
            EisFile      = new EisFile(this);

            IsActive = false;
        }

        public void Load()
        {
            // When Lamparna.Instance.JeEPIS() is false or PDM is disabled, nothing is loaded and
            // IsActive keeps its current value.
            if (!Lamparna.Instance.JeEPIS() || !IsEnabled)
            {
                return;
            }

            try
            {
                // The install configuration must load before InitResourceManager, which reads its
                // IsLoaded and EpisBinFolder.
                InstalConfig.LoadConfig();
                InitResourceManager();
                LocalConfig.LoadConfig();
                ErpConfig.LoadConfig();

                // The main configuration and the pipe server depend on an initialized local
                // configuration. Without one, IsActive is not reassigned.
                if (LocalConfig.IsInitialized)
                {
                    Config.LoadConfig();

                    // Active only when all four checks hold. For example, if the install
                    // configuration loaded but Config.IsInitialized is false, the result is false.
                    IsActive = InstalConfig.IsLoaded &&
                                LocalConfig.IsInitialized &&
                                Config.IsInitialized &&
                                IsEnabled;

                    // The pipe server is started whenever the local configuration is initialized,
                    // even when IsActive came out false.
                    PipeServer.Start();
                }

                // Runs whether or not the integration became active.
                StructuredBOMProperties.Load(this);

                if (!IsActive)
                {
                    // The message key names the first configuration in load order that failed.
                    var error = string.Empty;
                    if (!InstalConfig.IsLoaded)
                    {
                        error = "InstallConfigLoadErrpr";
                    }
                    else if (!LocalConfig.IsInitialized)
                    {
                        error = "LocalConfigLoadError";
                    }
                    else if (!Config.IsInitialized)
                    {
                        error = "LocalConfigLoadError";
                    }
                    FlexMessageBox.Error("Epis", error);
                }
            }
            catch (Exception exc)
            {
                // Any exception thrown during the load sequence ends up here, including reflection
                // failures in InitResourceManager. It is logged with a localized text, and the
                // message box is skipped when the UITest setting is on.
                Log.WriteMessageWithException(Singleton<LRS>.Instance["Epis", "ErrorPDMPluginInitialization", "ErrorPDMPluginInitialization"], exc, true);
                if (!Settings.Settings.Common.UITest)
                {
                    FlexMessageBox.Error(FlexMessageBox.Buttons.OK, "Epis", "ErrorPDMPluginInitialization");
                }
            }
        }

        /// <summary>
        /// Creates the file, or overwrites it, with the current local time in invariant format. The
        /// directory is ensured by GetSignalFileName.
        /// </summary>
        public void WriteSignalFile()
        {
            using (TextWriter tw = File.CreateText(GetSignalFileName()))
            {
                tw.WriteLine(DateTime.Now.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Removal is best effort: a missing file is skipped, and any exception is swallowed so
        /// callers never see a failure.
        /// </summary>
        public void DeleteSignalFile()
        {
            try
            {
                var fileName = GetSignalFileName();

                if (FlexIOBase.FileExists(fileName))
                {
                    FlexIOBase.DeleteFile(fileName, true);
                }
            }
            catch (Exception)
            {
            }
        }

        public static string GetCurrentProjectCultureCode()
        {
            // Dashes become underscores and "_GB" becomes "_US". For example, "en-GB" gives
            // "en_US", and "de-DE" gives "de_DE".
            return Singleton<LRS>.Instance.Language.CultureCode().Replace("-", "_").Replace("_GB", "_US");
        }

        /// <summary>
        /// Creates the "Quadato" folder under local application data when it is missing, so
        /// WriteSignalFile can create the file.
        /// </summary>
        private string GetSignalFileName()
        {
            var signalFileDir = FlexIOBase.CombinePath(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Quadato");
            if (!FlexIOBase.DirExists(signalFileDir))
            {
                FlexIOBase.CreateDir(signalFileDir);
            }

            // The name embeds the current process id, for example "HStudio_4242", so each running
            // process has its own file.
            var fileName = $"HStudio_{Process.GetCurrentProcess().Id}";

            var signalFileName = FlexIOBase.CombinePath( signalFileDir, fileName);
            return signalFileName;
        }

        public string GetLanguagePrefix()
        {
            return LRS.LangToLanguageCode(Lrs.Lrs.GetApplicationLanguage());
        }

        /// <summary>
        /// Does nothing unless the install configuration loaded. Otherwise it loads the resource
        /// assembly from the configured bin folder by reflection, calls its static Init(string,
        /// string), and then sets LanguageShortName on the static Instance to GetLanguagePrefix().
        /// A missing type or member surfaces as an exception, which Load catches.
        /// </summary>
        protected void InitResourceManager()
        {
            if (InstalConfig.IsLoaded)
            {
                var assembly = Assembly.LoadFile(FlexIOBase.CombinePath(InstalConfig.EpisBinFolder, "Quadato.Utils.Resources.dll"));
                var rmType = assembly.GetType("Quadato.Utils.Resources.ResourceManager");
                rmType.GetMethod("Init", new[] { typeof(string), typeof(string) }).Invoke(null, new[] { "QuadatoMiddleware.resources.dll", "QuadatoMiddleware" });
                var rmInst = rmType.GetProperty("Instance").GetValue(null, null);
                var pLangShortName = rmType.GetProperty("LanguageShortName");
                var lang = GetLanguagePrefix();
                pLangShortName.SetValue(rmInst, lang, null);
            }
        }
    }
}
