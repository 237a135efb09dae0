/*
 * Parses the whole command line once, in the constructor: each registered option object runs Init
 * over the full argument array, and every non-empty result is stored as a problem. The properties
 * then read each option's parsed state by dictionary key, casting to the concrete type for options
 * that expose more than Value. Option objects set their defaults in their own constructors, so
 * properties return those defaults when an option is absent. FoundProblems reports only the first
 * stored problem.
 */
namespace IxreVio.Common.CommandLineParser
{
    using System;
    using System.Collections.Generic;

    public class CmdLineParser
    {
        /// <summary>
        /// Error messages returned by option Init calls; null and empty results are not stored.
        /// </summary>
        private readonly List<String> _mProblems;
        
        /// <summary>
        /// Each key repeats its object's CommandLineArgName, which is the prefix actually matched
        /// in args. The keys only serve lookups by the properties below, so a key and its object's
        /// name must change together.
        /// </summary>
        private readonly Dictionary<String, ICommandLineArguments> _commandLineArgsObjects = new Dictionary<string, ICommandLineArguments>()
        {
            { "/P:", new ProjectCommandLineArgs()},
            { "/M:", new MacrosCommandLineArgs()},
            { "/DT:", new TypicalCommandLineArgs()},
            { "/Language:", new LangCommandLineArgs()},
            { "/Log:", new LogCommandLineArgs()},
            { "/LogLevel:", new LogLevelCommandLineArgs()},
            { "/ShowLog:", new ShowlogCommandLineArgs()},
            { "/Ladder:", new LadderCommandLineArgs()},
            { "/MeasureUnit:", new MeasureCommandLineArgs()},
            { "/ScalingMode:", new ScalingCommandLineArgs()},
            { "/K:", new TagNameCommandLineArgs()},
            { "/BreakOnErrors:", new BreakOnErrorCommandLineArgs()},
            { "/TypicalWorksheets:", new TypicalWorksheetsCommandLineArgs()},
            { "/TargetXML:", new TargetXMLCommandLineArgs()},
            { "/Overwrite:", new OverwriteCommandLineArgs() },
            { "/Template:", new TemplateCommandLineArgs() },
            { "/StorageLocation:", new StorageLocationCommandLineArgs() },
            { "/ProjectName:", new ProjectNameCommandLineArgs() },
            { "/SR:", new FirstUserDataRowCommandLineArgs() },
            { "/SC:", new FirstUserDataColumnCommandLineArgs() },
        };

        /// <summary>
        /// Every option sees every argument, so an argument matching no prefix is ignored without
        /// error. One option's failure does not stop the others from parsing.
        /// </summary>
        public CmdLineParser(String[] args)
        {
            _mProblems = new List<String>(0);
            foreach (KeyValuePair<String, ICommandLineArguments> pair in _commandLineArgsObjects)
            {
                String result = pair.Value.Init(args);
                if (!String.IsNullOrEmpty(result))
                {
                    _mProblems.Add(result);
                }
            }
        }

        /// <summary>
        /// Returns true with the first stored problem in msg, or false with msg null; later
        /// problems are not reported.
        /// </summary>
        public Boolean FoundProblems(out String msg)
        {
            if (_mProblems.Count > 0)
            {
                msg = _mProblems[0];
                return true;
            }

            msg = null;
            return false;
        }

        /// <summary>
        /// The raw text after /P:, or null when the option is absent, because
        /// ProjectCommandLineArgs stores the text without an existence check.
        /// </summary>
        public String Project => _commandLineArgsObjects["/P:"].Value;
        public ICommandLineArguments ProjectObj => _commandLineArgsObjects["/P:"];

        public String MacroDir => _commandLineArgsObjects["/M:"].Value;
        public ICommandLineArguments MacroDirObj => _commandLineArgsObjects["/M:"];

        /// <summary>
        /// Holds the canonical full path of the file named by /DT:.
        /// </summary>
        public String Typical => _commandLineArgsObjects["/DT:"].Value;
        public ICommandLineArguments TypicalObj => _commandLineArgsObjects["/DT:"];

        public String Ladder => _commandLineArgsObjects["/Ladder:"].Value;
        public ICommandLineArguments LadderObj => _commandLineArgsObjects["/Ladder:"];

        /// <summary>
        /// Each cast relies on the dictionary holding the matching subclass under that key; a
        /// mismatch throws InvalidCastException when the property is read.
        /// </summary>
        public Connector.MeasuringUnit MeasureUnit => ((MeasureCommandLineArgs)_commandLineArgsObjects["/MeasureUnit:"]).MeasureUnit;
        public MeasureCommandLineArgs MeasureUnitObj => (MeasureCommandLineArgs)_commandLineArgsObjects["/MeasureUnit:"];

        public Boolean Scaling => ((ScalingCommandLineArgs) _commandLineArgsObjects["/ScalingMode:"]).Scaling;
        public ScalingCommandLineArgs ScalingObj => (ScalingCommandLineArgs)_commandLineArgsObjects["/ScalingMode:"];

        public String Language => _commandLineArgsObjects["/Language:"].Value;
        public ICommandLineArguments LanguageObj => _commandLineArgsObjects["/Language:"];

        public String LogFile => _commandLineArgsObjects["/Log:"].Value;
        public ICommandLineArguments LogFileObj => _commandLineArgsObjects["/Log:"];

        public Connector.LogLevel LogLevel => ((LogLevelCommandLineArgs)_commandLineArgsObjects["/LogLevel:"]).LogLevel;

        public LogLevelCommandLineArgs LogLevelObj => (LogLevelCommandLineArgs)_commandLineArgsObjects["/LogLevel:"];

        public Boolean ShowLog => ((ShowlogCommandLineArgs)_commandLineArgsObjects["/ShowLog:"]).ShowLog;
        public ShowlogCommandLineArgs ShowLogObj => (ShowlogCommandLineArgs)_commandLineArgsObjects["/ShowLog:"];

        public String TagName => _commandLineArgsObjects["/K:"].Value;
        public ICommandLineArguments TagNameObj => _commandLineArgsObjects["/K:"];

        public Boolean BreakGenerationOnErrors => ((BreakOnErrorCommandLineArgs)_commandLineArgsObjects["/BreakOnErrors:"]).BreakGenerationOnErrors;
        public BreakOnErrorCommandLineArgs BreakGenerationOnErrorsObj => (BreakOnErrorCommandLineArgs)_commandLineArgsObjects["/BreakOnErrors:"];

        /// <summary>
        /// Returns the option's own list, so a caller that modifies it changes the parsed state.
        /// </summary>
        public System.Collections.Generic.List<String> TypicalNames => ((TypicalWorksheetsCommandLineArgs)_commandLineArgsObjects["/TypicalWorksheets:"]).TypicalNames;

        public TypicalWorksheetsCommandLineArgs TypicalNamesObj => (TypicalWorksheetsCommandLineArgs)_commandLineArgsObjects["/TypicalWorksheets:"];

        /// <summary>
        /// Null when /TargetXML: is absent, because Init overwrites the empty default with the
        /// lookup result.
        /// </summary>
        public String TargetXmlPath => _commandLineArgsObjects["/TargetXML:"].Value;
        public ICommandLineArguments TargetXmlPathObj => _commandLineArgsObjects["/TargetXML:"];

        public bool Overwrite => ((OverwriteCommandLineArgs)_commandLineArgsObjects["/Overwrite:"]).Overwrite;

        public OverwriteCommandLineArgs OverwriteObj => (OverwriteCommandLineArgs)_commandLineArgsObjects["/Overwrite:"];

        public string Template => _commandLineArgsObjects["/Template:"].Value;

        public TemplateCommandLineArgs TemplateObj => (TemplateCommandLineArgs)_commandLineArgsObjects["/Template:"];

        public string StorageLocation => _commandLineArgsObjects["/StorageLocation:"].Value;

        public StorageLocationCommandLineArgs StorageLocationObj => (StorageLocationCommandLineArgs)_commandLineArgsObjects["/StorageLocation:"];

        public string ProjectName => _commandLineArgsObjects["/ProjectName:"].Value;

        public ProjectNameCommandLineArgs ProjectNameObj => (ProjectNameCommandLineArgs)_commandLineArgsObjects["/ProjectName:"];

        /// <summary>
        /// Parses on every read. Value is "2" by default, including when /SR: was rejected, and
        /// otherwise a number Init checked to lie between 1 and 1048576.
        /// </summary>
        public int FirstUserDataRow => Int32.Parse(_commandLineArgsObjects["/SR:"].Value);

        public FirstUserDataRowCommandLineArgs FirstUserDataRowObj => (FirstUserDataRowCommandLineArgs)_commandLineArgsObjects["/SR:"];

        /// <summary>
        /// The text as given, either a number such as "10" or letters such as "ab", not converted
        /// to one form.
        /// </summary>
        public string FirstUserDataColumn => _commandLineArgsObjects["/SC:"].Value;

        public FirstUserDataColumnCommandLineArgs FirstUserDataColumnObj => (FirstUserDataColumnCommandLineArgs)_commandLineArgsObjects["/SC:"];
    }
}
