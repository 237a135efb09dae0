namespace IxreVio.Common.Settings
{
    /// <summary>
    /// The add-in's editable settings that the platform's directory and translation settings are
    /// imported into.
    /// </summary>
    public interface ISettingsWithMemento
    {
        string ProjectsDirectory { get; set; }

        string TemplatesDirectory { get; set; }

        string MacroDirectory { get; set; }

        string TranslationDirectory { get; set; }

        TranslationsDatabaseEnumType TranslationsDatabaseType { get; set; }

        string TranslationsDatabasePath { get; set; }

        TranslationsSqlDbConnectionParameters TranslationsSqlDatabaseData { get; set; }
    }
}
