/*
 * Stores the text after /TargetXML: without checks and never reports a problem. Init replaces the
 * empty default with null when the option is absent.
 */
namespace IxreVio.Common.CommandLineParser
{
    using System;

    internal class TargetXMLCommandLineArgs:AbstractCommandLineArguments
    {
        public override String Init(String[] args)
        {
            Value = GetParameterValue(args);

            return null;
        }

        public TargetXMLCommandLineArgs()
        {
            Value = string.Empty;
        }

        public override string CommandLineArgName { get; } = "/TargetXML:";
        public override string CommandLineArgErrorMessage { get; } = "";
    }
}
