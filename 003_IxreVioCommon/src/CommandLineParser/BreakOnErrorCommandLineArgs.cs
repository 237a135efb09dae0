/*
 * Parses /BreakOnErrors: into BreakGenerationOnErrors, which stays true when the option is absent
 * or empty.
 */
namespace IxreVio.Common.CommandLineParser
{
    using System;

    public class BreakOnErrorCommandLineArgs:AbstractCommandLineArguments
    {
        public override String Init(String[] args)
        {
            String val = GetParameterValue(args);
            if (String.IsNullOrEmpty(val))
            {
                return null;
            }

            // bool.Parse accepts "true" or "false" in any case. Failing that, an integer is tried,
            // where "1" gives true and any other integer, such as "0" or "2", gives false.
            try
            {
                BreakGenerationOnErrors = bool.Parse(val);
            }
            catch (FormatException boolError)
            {
                try
                {
                    BreakGenerationOnErrors = (1 == Convert.ToInt32(val));
                }
                catch (FormatException numberError)
                {
                    // Text that is neither a boolean nor an integer returns both parser messages
                    // joined as one problem.
                    return boolError.Message + numberError.Message;
                }
            }

            return null;
        }

        public BreakOnErrorCommandLineArgs()
        {
            BreakGenerationOnErrors = true;
        }

        public override string CommandLineArgName { get; } = "/BreakOnErrors:";
        public override string CommandLineArgErrorMessage { get; } = "";

        public bool BreakGenerationOnErrors { get; set; }
    }
}
