/*
 * Reads /K:, keeping "TYPICAL" when the option is absent or empty. A value containing a space
 * becomes a problem: TypicalMustBeSingleWordException serialized by EcJsonUtility, with Value left
 * at the default.
 */
namespace IxreVio.Common.CommandLineParser
{
    using System;
    using IxreVio.Resources;
    using Connector;

    internal class TagNameCommandLineArgs:AbstractCommandLineArguments
    {
        public override String Init(String[] args)
        {
            String val = GetParameterValue(args);
            if (String.IsNullOrEmpty(val))
            {
                return null;
            }

            if (val.IndexOf(' ') >= 0)
            {
                return EcJsonUtility.Serialize(new TypicalMustBeSingleWordException(val));
            }

            return InternalInitAsString(args);
        }

        public TagNameCommandLineArgs()
        {
            Value = "TYPICAL";
        }
        
        public override string CommandLineArgName { get; } = "/K:";
        public override string CommandLineArgErrorMessage { get; } = Strings.TypicalOptionMissing;
    }
}
