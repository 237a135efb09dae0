/*
 * Stores the text after /Ladder: in Value, which is null when the option is absent; an empty error
 * text means it never adds a problem.
 */
namespace IxreVio.Common.CommandLineParser
{
    using System;

    internal class LadderCommandLineArgs:AbstractCommandLineArguments
    {
        public override String Init(String[] args)
        {
            return InternalInitAsString(args);
        }

        public override string CommandLineArgName { get; } = "/Ladder:";
        public override string CommandLineArgErrorMessage { get; } = "";
    }
}
