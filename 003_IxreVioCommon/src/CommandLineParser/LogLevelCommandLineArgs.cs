/*
 * Reads /LogLevel: as text and converts any non-empty value with LogLevelParser into LogLevel,
 * which otherwise stays Warnings.
 */
namespace IxreVio.Common.CommandLineParser
{
    using System;
    using Connector;
    using IxreVio.Resources;

    public class LogLevelCommandLineArgs : AbstractCommandLineArguments
    {
        public override string Init(string[] args)
        {
            string ret = InternalInitAsString(args);
            // An absent option or an empty one such as "/LogLevel:" skips the conversion and keeps
            // the default.
            if (!String.IsNullOrEmpty(Value))
            {
                LogLevel = LogLevelParser.Parse(Value);
            }

            return ret;
        }

        public LogLevelCommandLineArgs()
        {
            LogLevel = LogLevel.Warnings;
        }

        public LogLevel LogLevel { get; set; }

        public override string CommandLineArgName { get; } = "/LogLevel:";
        public override string CommandLineArgErrorMessage { get; } = Strings.LogLevelOptionMissing;
    }
}
