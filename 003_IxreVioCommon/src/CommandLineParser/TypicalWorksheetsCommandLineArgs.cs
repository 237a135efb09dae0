/*
 * Splits /TypicalWorksheets: at semicolons and appends the parts to TypicalNames. For example,
 * "Main;Aux" adds two names, and "A;;B" adds an empty name between A and B. An absent or empty
 * option leaves the list empty.
 */
namespace IxreVio.Common.CommandLineParser
{
    using System;
    using System.Collections.Generic;

    public class TypicalWorksheetsCommandLineArgs : AbstractCommandLineArguments
    {
        public override String Init(String[] args)
        {
            String val = GetParameterValue(args);

            if (String.IsNullOrEmpty(val))
            {
                return null;
            }

            // Appends rather than replaces, so each further Init call adds to the names already
            // present.
            TypicalNames.AddRange(val.Split(';'));

            return null;
        }

        public TypicalWorksheetsCommandLineArgs()
        {
            TypicalNames = new List<string>();
        }

        public List<String> TypicalNames { get; set; }

        public override string CommandLineArgName { get; } = "/TypicalWorksheets:";
        public override string CommandLineArgErrorMessage { get; } = "";
    }
}
