/*
 * Maps /MeasureUnit: to MeasuringUnit, accepting exactly "mm" or "inch" in a case-sensitive
 * comparison. An absent or empty option leaves mm. Any other text, such as "MM", returns the
 * unrecognised-option message with that text in {0}.
 */
namespace IxreVio.Common.CommandLineParser
{
    using System;
    using Connector;
    using IxreVio.Resources;

    public class MeasureCommandLineArgs: AbstractCommandLineArguments
    {
        public override String Init(String[] args)
        {
            String val = GetParameterValue(args);
            if (String.IsNullOrEmpty(val))
            {
                return null;
            }

            if ("mm".Equals(val))
            {
                MeasureUnit = MeasuringUnit.mm;
            }
            else if ("inch".Equals(val))
            {
                MeasureUnit = MeasuringUnit.inch;
            }
            else
            {
                return String.Format(CommandLineArgErrorMessage, val);
            }

            return null;
        }

        public MeasureCommandLineArgs()
        {
            MeasureUnit = MeasuringUnit.mm;
        }

        public MeasuringUnit MeasureUnit { get; set; }

        public override string CommandLineArgName { get; } = "/MeasureUnit:";
        public override string CommandLineArgErrorMessage { get; } = Strings.MeasureOptionNotRecognized;
    }
}
