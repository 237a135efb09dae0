/*
 * Wraps a command line into a read-only settings object for a batch transform. The constructor
 * parses the arguments once with CmdLineParser and copies every parsed value into a private
 * ReadOnlySettings. Callers see only the IReadOnlySettingsDao interface, so nothing can change the
 * values after construction. The Pro Panel identifier, row and column are copied from the same
 * parsed values as the typical ones, so both sets always hold equal values.
 */
namespace IxreVio.Common.Settings
{
    using System;
    using Connector;
    using IxreVio.Common.CommandLineParser;

    /// <summary>
    /// The settings of a batch transform, taken from its command line (/K:, /SR:, /SC:, /M:,
    /// /Language:, /LogLevel:, /ShowLog:, /ScalingMode:, /BreakOnErrors:, /MeasureUnit:, /Ladder:,
    /// /ProjectName:). Pro Panel typicals use the same identifier and start cell as the others.
    /// </summary>
    public class ConverterIxreVioSettings
    {
        public ConverterIxreVioSettings(String[] args)
        {
            // Parsing happens here, once. Later changes to args do not reach the settings, because
            // the values are copied out of the parser.
            IxreVioSettings = new ReadOnlySettings(new CmdLineParser(args));
        }

        /// <summary>
        /// The setter is private and only the constructor assigns it, so the reference never
        /// changes after construction.
        /// </summary>
        public IReadOnlySettingsDao IxreVioSettings { get; private set; }

        /// <summary>
        /// Private, so outside code can reach it only through the interface and cannot cast back to
        /// a writable type.
        /// </summary>
        private class ReadOnlySettings : IReadOnlySettingsDao
        {
            public ReadOnlySettings(CmdLineParser parser)
            {
                TypicalWorksheetIdentifier = parser.TagName;
                // TagName also serves as the Pro Panel identifier. For example, a tag of "T1"
                // gives "T1" for both typicals and Pro Panels.
                ProPanelWorksheetIdentifier = parser.TagName;
                FirstUserDataRow = parser.FirstUserDataRow;
                FirstUserDataColumn = parser.FirstUserDataColumn;
                // The Pro Panel start row and column reuse the general FirstUserDataRow and
                // FirstUserDataColumn. The command line has no options of its own for them.
                FirstUserProPanelDataRow = parser.FirstUserDataRow;
                FirstUserProPanelDataColumn = parser.FirstUserDataColumn;
                MacroDirectory = parser.MacroDir;
                Language = parser.Language;
                LogLevel = parser.LogLevel;
                ShowLog = parser.ShowLog;
                ScalingMode = parser.Scaling;
                BreakGenerationOnErrors = parser.BreakGenerationOnErrors;
                MeasureUnit = parser.MeasureUnit;
                Ladder = parser.Ladder;
                ProjectName = parser.ProjectName;
            }

            public string TypicalWorksheetIdentifier { get; private set; }
            public string ProPanelWorksheetIdentifier { get; private set; }
            public int FirstUserDataRow { get; private set; }
            public string FirstUserDataColumn { get; private set; }
            public int FirstUserProPanelDataRow { get; private set; }
            public string FirstUserProPanelDataColumn { get; private set; }
            public string MacroDirectory { get; private set; }
            public string Language { get; private set; }
            public LogLevel LogLevel { get; private set; }
            public bool ShowLog { get; private set; }
            public bool ScalingMode { get; private set; }
            public bool BreakGenerationOnErrors { get; private set; }
            public MeasuringUnit MeasureUnit { get; private set; }
            public string Ladder { get; private set; }
            public string ProjectName { get; private set; }
        }
    }
}
