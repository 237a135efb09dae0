/*
 * Copies platform settings read through IQuadatoService into an ISettingsWithMemento object. Each
 * import method asks the service for one group of settings. The matching properties are
 * overwritten only when that read returns true, so a failed read leaves the existing settings
 * untouched. The translations import also converts the service's string codes into the enums this
 * settings object uses.
 */
using Connector;
using IxreVio.Common;
using IxreVio.Common.Settings;
using IxreVio.Excel;
using System;

namespace IxreVio.BusinnesLogic
{
    public class QuadatoSettingsImporter
    {
        private readonly IQuadatoService _service;

        public QuadatoSettingsImporter(IQuadatoService service)
        {
            _service = service;
        }

        public void ImportPlatformDirectorySettings(ISettingsWithMemento settingsWithMemento)
        {
            IPlatformDirectorySettings platformDirectorySettings = null;
            // When the read returns false, the out value is not used.
            if (_service.ReadPlatformDirectorySettings(out platformDirectorySettings))
            {
                settingsWithMemento.ProjectsDirectory = platformDirectorySettings.Projects;
                settingsWithMemento.TemplatesDirectory = platformDirectorySettings.Templates;
                settingsWithMemento.MacroDirectory = platformDirectorySettings.Macros;
                settingsWithMemento.TranslationDirectory = platformDirectorySettings.Translations;
            }
        }

        public void ImportTranslationsSettings(ISettingsWithMemento settingsWithMemento)
        {
            IPlatformTranslationsSettings platformTranslationsSettings = null;
            if (_service.ReadPlatformTranslationsSettings(out platformTranslationsSettings))
            {
                settingsWithMemento.TranslationsDatabaseType = EnumerateTranslationsDatabaseType(platformTranslationsSettings.DataBaseMode);
                settingsWithMemento.TranslationsDatabasePath = platformTranslationsSettings.AccesDbPath;
                // The fourth constructor argument is always an empty string, not a value taken
                // from the platform settings.
                var sqlData = new TranslationsSqlDbConnectionParameters(platformTranslationsSettings.SqlDbServer, 
                                                                        platformTranslationsSettings.SqlDbName, 
                                                                        platformTranslationsSettings.SqlDbUser,
                                                                        "",
                                                                        EnumerateSqlAuthenticationMode(platformTranslationsSettings.SqlDbAutenticationType));
                settingsWithMemento.TranslationsSqlDatabaseData = sqlData;
            }
        }

        private SqlLogonEnumType EnumerateSqlAuthenticationMode(string dbAutenticationType)
        {
            // Only the exact string "1" selects Windows authentication. Any other value, including
            // "" or "0", gives SQL Server logon, and a null value throws because Equals is called
            // on it.
            if (dbAutenticationType.Equals("1"))
            {
                return SqlLogonEnumType.windowsAthenticationSqlLogon;
            }

            return SqlLogonEnumType.sqlServerLogon;
        }

        private TranslationsDatabaseEnumType EnumerateTranslationsDatabaseType(string dataBaseMode)
        {
            // Only "0" selects the Access database. Any other code, for example "2", maps to SQL
            // Server, and null throws here as well.
            if (dataBaseMode.Equals("0"))
            {
                return TranslationsDatabaseEnumType.accessdb;
            }
            return TranslationsDatabaseEnumType.sqlserver;
        }
    }
}
