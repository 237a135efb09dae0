using System;
using System.Xml.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.EPIS
{
    /// <summary>
    /// Registered as a static lifetime, so one instance and its loaded values are shared by every
    /// consumer of IInstallConfiguration.
    /// </summary>
    [IoCRegister(typeof(IInstallConfiguration), LifeDefinition.Static)]
    public class InstallConfiguration : IInstallConfiguration
    {

        #region CONSTANT AND FIELDS
        private const string InstallConfigurationFileName = "install_configuration.xml";
        private const string ErpPdmIntegrationSuiteFldr = "ERP-PDM Integration Suite";
        private const string ConfigFilesFldr = "ConfigurationFiles";


        #endregion

        /// <summary>
        ///     Initializes a new instance of the <see cref="InstallConfiguration" /> class.
        /// </summary>
        public InstallConfiguration()
        {
            this.IsLoaded = false;
        }

        #region PROPERTIES

        /// <summary>
        /// Gets the config path.
        /// </summary>
        /// <value>The config path.</value>
        public string ConfigPath { get; private set; }

        /// <summary>
        /// Gets the installation path.
        /// </summary>
        /// <value>The installation path.</value>
        public string InstallationPath { get; private set; }

        /// <summary>
        /// Gets the installed components.
        /// </summary>
        /// <value>The installed components.</value>
        public string InstalledComponents { get; private set; }

        /// <summary>
        /// Gets the language.
        /// </summary>
        /// <value>The language.</value>
        public string Language { get; private set; }

        /// <summary>
        /// Gets the message path.
        /// </summary>
        /// <value>The message path.</value>
        public string MessagePath { get; private set; }

        /// <summary>
        /// Gets the parts demo database path.
        /// </summary>
        /// <value>The parts demo database path.</value>
        public string PartsDemoDbPath { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this instance is loaded.
        /// </summary>
        /// <value><c>true</c> if this instance is loaded; otherwise, <c>false</c>.</value>
        public bool IsLoaded { get; private set; }

        /// <summary>
        /// Gets the  EPIS config folder.
        /// </summary>
        /// <value>The config folder.</value>
        public string EpisConfigFolder => FlexIOBase.CombinePath(GetQuadatoFolder(), GetConfigFilesFldr());

        /// <summary>
        /// Gets the  EPIS bin folder.
        /// </summary>
        /// <value>The bin folder.</value>
        public string EpisBinFolder => FlexIOBase.CombinePath(this.InstallationPath, "HpD");

        
        #endregion

        #region METHODS

        /// <summary>
        /// The load configuration.
        /// Loads the actual configuration to the configuration object.
        /// Exceptions are thrown if something goes wrong.
        /// </summary>
        /// <exception cref="Exception">Condition.</exception>
        public void LoadConfig()
        {
            // Every failure, including the missing-file case below, is rethrown wrapped in a
            // single localized error, so callers see the not-found message only as the inner
            // exception.
            try
            {
                if (FlexIOBase.FileExists(this.CfgFilePath))
                {
                    this.LoadConfiguration();
                    // Set only after parsing succeeds; a throw from XDocument.Load leaves IsLoaded
                    // false.
                    this.IsLoaded = true;
                }
                else
                {
                    throw new Exception(string.Format(Singleton<LRS>.Instance["Epis", "InstallConfigNotFound", "InstallConfigNotFound"], this.CfgFilePath));
                }
            }
            catch (Exception ex)
            {
                throw new Exception(Singleton<LRS>.Instance["Epis", "ErrorLoadingInstallConfig", "ErrorLoadingInstallConfig"], ex);
            }
        }
        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Absent elements leave the matching property unchanged (null on first load), and
        /// InstalledComponents is never assigned here. A missing root element is not an error and
        /// loads nothing.
        /// </summary>
        private void LoadConfiguration()
        {
            XDocument doc = XDocument.Load(this.CfgFilePath);
            XElement el = doc.Element("InstallationParameters");

            if (el != null)
            {
                XElement nextEl = null;

                nextEl = el.Element("ConfigPath");
                if (nextEl != null)
                {
                    this.ConfigPath = nextEl.Value;
                }

                nextEl = el.Element("InstallationPath");
                if (nextEl != null)
                {
                    this.InstallationPath = nextEl.Value;
                }


                nextEl = el.Element("Language");
                if (nextEl != null)
                {
                    this.Language = nextEl.Value;
                }

                nextEl = el.Element("MessagePath");
                if (nextEl != null)
                {
                    this.MessagePath = nextEl.Value;
                }

                nextEl = el.Element("PartsDemoDbPath");
                if (nextEl != null)
                {
                    this.PartsDemoDbPath = nextEl.Value;
                }
            }
        }

        #endregion

        #region STATIC PROPERTIES AND METHODS

        /// <summary>
        /// The file sits under the integration suite's ConfigurationFiles folder, not under
        /// ConfigPath, so it can be found before any setting has been read.
        /// </summary>
        private string CfgFilePath => FlexIOBase.CombinePath(GetConfigFilesFldr(), InstallConfigurationFileName);
        
        private static string GetQuadatoFolder()
        {
            // The Quadato folder is taken as a sibling of the all-users desktop: the parent of
            // that desktop path, combined with "Quadato".
            var parent = Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory);
            return FlexIOBase.CombinePath(FlexIOBase.GetParentPath(parent), "Quadato");
        }

        private static string GetErpPdmIntegrationSuiteFldr()
        {
            return FlexIOBase.CombinePath(GetQuadatoFolder(), ErpPdmIntegrationSuiteFldr);
        }

        private static string GetConfigFilesFldr()
        {
            return FlexIOBase.CombinePath(GetErpPdmIntegrationSuiteFldr(), ConfigFilesFldr);
        }

        #endregion

    }
}
