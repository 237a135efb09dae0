/*
 * Stores the text after /Language: in Value; when the option is absent, Value stays null and Init
 * returns null.
 */
namespace IxreVio.Common.CommandLineParser
{
    using System;
    using IxreVio.Resources;

    internal class LangCommandLineArgs:AbstractCommandLineArguments
    {
        public override String Init(String[] args)
        {
            return InternalInitAsString(args);
        }

        public override string CommandLineArgName { get; } = "/Language:";
        public override string CommandLineArgErrorMessage { get; } = Strings.LanguageOptionMissing;
    }
}
