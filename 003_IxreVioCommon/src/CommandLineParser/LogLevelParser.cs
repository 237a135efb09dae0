namespace IxreVio.Common.CommandLineParser
{
    using System;
    using Connector;

    /// <summary>
    /// Turns the text of the /LogLevel: option into a LogLevel: a member name (any case) or its
    /// number; any other text gives the option's default, Warnings.
    /// </summary>
    public static class LogLevelParser
    {
        public static LogLevel Parse(String text)
        {
            LogLevel level;
            if (Enum.TryParse(text.Trim(), true, out level) && Enum.IsDefined(typeof(LogLevel), level))
            {
                return level;
            }

            return LogLevel.Warnings;
        }
    }
}
