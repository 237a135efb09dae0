/*
 * Serializable request describing one generation run: typical, tag, macro folder, project, ladder,
 * units, language, logging, scaling and number separators. Most values are fixed by a constructor.
 * Only Typical, through SetTypicalTxtPath, and ThousandsSeparator can change afterwards.
 */
using System.Runtime.Serialization;

namespace Connector
{
    [DataContract]
    public class TypicalRequest
    {
        public TypicalRequest()
        {
            // Only BreakGenerationOnErrors gets a non-default value here; the other properties
            // keep their type defaults, with strings null and flags false.
            BreakGenerationOnErrors = true;
        }

        public TypicalRequest
        (
            string typical, string tagName, string macroDir,
            string project, string ladder, MeasuringUnit measureUnit,
            string language, LogLevel logLevel, bool scaling, bool showLog,
            string decimalSeparator, string thousandsSeparator, bool breakGenerationOnErrors
        )
        {
            Typical = typical;
            TagName = tagName;
            MacroDir = macroDir;
            Project = project;
            Ladder = ladder;
            MeasureUnit = measureUnit;
            Language = language;
            LogLevel = logLevel;
            ScalingMode = scaling;
            ShowLog = showLog;
            DecimalSeparator = decimalSeparator;
            ThousandsSeparator = thousandsSeparator;
            // GenerationQuietly is not set here, so requests made with this constructor have it
            // false.
            BreakGenerationOnErrors = breakGenerationOnErrors;
        }

        /// <summary>
        /// Runs the thirteen-argument constructor first and then sets GenerationQuietly, so all
        /// other assignments stay in one place.
        /// </summary>
        public TypicalRequest
        (
            string typical, string tagName, string macroDir,
            string project, string ladder, MeasuringUnit measureUnit,
            string language, LogLevel logLevel, bool scaling, bool showLog,
            string decimalSeparator, string thousandsSeparator, bool breakGenerationOnErrors, bool generateQuietly
        ) :
            this(typical, tagName, macroDir, project, ladder, measureUnit,
                language, logLevel, scaling, showLog,
                decimalSeparator, thousandsSeparator, breakGenerationOnErrors)
        {
            GenerationQuietly = generateQuietly;
        }
        [DataMember]
        public string Typical { get; private set; }

        [DataMember]
        public string TagName { get; private set; }

        [DataMember]
        public string MacroDir { get; private set; }

        [DataMember]
        public string Project { get; private set; }

        [DataMember]
        public string Ladder { get; private set; }

        [DataMember]
        public MeasuringUnit MeasureUnit { get; private set; }

        [DataMember]
        public string Language { get; private set; }
        [DataMember]
        public LogLevel LogLevel { get; private set; }
        [DataMember]
        public bool ScalingMode { get; private set; }

        [DataMember]
        public bool ShowLog { get; private set; }

        [DataMember]
        public string DecimalSeparator { get; private set; }

        /// <summary>
        /// Unlike its neighbours, this property has a public setter, so it can be changed after the
        /// request is built.
        /// </summary>
        [DataMember]
        public string ThousandsSeparator { get; set; }

        [DataMember]
        public bool BreakGenerationOnErrors { get; private set; }

        [DataMember]
        public bool GenerationQuietly { get; private set; }

        public void SetTypicalTxtPath(string path)
        {
            // Replaces the value passed at construction; nothing else in the request changes.
            Typical = path;
        }
    }
}
