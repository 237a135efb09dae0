/*
 * Checks that the settings importer copies directory and translation settings from the platform's
 * setting files in the link folder into an ISettingsWithMemento, and leaves a value alone when the
 * platform has no file for it.
 */
using IxreVio.Common.Settings;
using Xunit;

namespace IxreVio.BusinnesLogic.Tests
{
    public class SettingsImportTests
    {
        private class EditableSettings : ISettingsWithMemento
        {
            public string ProjectsDirectory { get; set; }
            public string TemplatesDirectory { get; set; }
            /// <summary>
            /// The non-null default lets the second test see whether the import wrote anything.
            /// </summary>
            public string MacroDirectory { get; set; } = "unchanged";
            public string TranslationDirectory { get; set; }
            public TranslationsDatabaseEnumType TranslationsDatabaseType { get; set; }
            public string TranslationsDatabasePath { get; set; }
            public TranslationsSqlDbConnectionParameters TranslationsSqlDatabaseData { get; set; }
        }

        [Fact]
        public void ImportsThePlatformsDirectoryAndTranslationSettings()
        {
            using (var link = new PlatformLink())
            {
                // These lines in the link folder are what the import reads; the asserts trace
                // Macros=/m to MacroDirectory and Translations=/tr to TranslationDirectory.
                link.File("directories.txt", "Projects=/p", "Templates=/t", "Macros=/m", "Translations=/tr");
                // DataBaseMode=1 is expected to come back as the sqlserver database type,
                // SqlDbAutenticationType=1 as the Windows authentication logon, and SqlDbName as
                // the database name.
                link.File("translations.txt", "DataBaseMode=1", "SqlDbServer=localhost", "SqlDbName=words", "SqlDbAutenticationType=1", "SqlDbUser=sa");
                var settings = new EditableSettings();
                var importer = new QuadatoSettingsImporter(link.Service);

                importer.ImportPlatformDirectorySettings(settings);
                importer.ImportTranslationsSettings(settings);

                Assert.Equal("/m", settings.MacroDirectory);
                Assert.Equal("/tr", settings.TranslationDirectory);
                Assert.Equal(TranslationsDatabaseEnumType.sqlserver, settings.TranslationsDatabaseType);
                Assert.Equal(SqlLogonEnumType.windowsAthenticationSqlLogon, settings.TranslationsSqlDatabaseData.LogonType);
                Assert.Equal("words", settings.TranslationsSqlDatabaseData.Database);
            }
        }

        [Fact]
        public void SettingsStayWhenThePlatformHasNone()
        {
            using (var link = new PlatformLink())
            {
                var settings = new EditableSettings();

                new QuadatoSettingsImporter(link.Service).ImportPlatformDirectorySettings(settings);

                Assert.Equal("unchanged", settings.MacroDirectory);
            }
        }
    }
}
