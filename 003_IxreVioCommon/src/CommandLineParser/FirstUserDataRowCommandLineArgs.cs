/*
 * Validates /SR: as a 1-based row number from 1 to 1048576 and stores it as text; "2" is kept when
 * the option is absent, empty or rejected.
 */
namespace IxreVio.Common.CommandLineParser
{
    using System;
    using IxreVio.Resources;

    public class FirstUserDataRowCommandLineArgs : AbstractCommandLineArguments
    {
        private const int MaxRowValue = 1048576;

        public override String Init(String[] args)
        {
            String val = GetParameterValue(args);            
            if (String.IsNullOrEmpty(val))
            {
                return null;
            }

            int intVal;
            try
            {
                intVal = Int32.Parse(val);
            }
            catch(FormatException)
            {
                // A non-numeric value returns CommandLineArgErrorMessage with the given text in
                // {0}.
                return String.Format(CommandLineArgErrorMessage, val);
            }

            // For example, "0" and "1048577" are rejected with the range message, while "1" and
            // "1048576" pass.
            if (intVal < 1 || intVal > MaxRowValue)
            {
                return String.Format(Strings.WrongRowValue, MaxRowValue); 
            }            

            return InternalInitAsString(args);
        }

        public FirstUserDataRowCommandLineArgs()
        {
            Value = "2";
        }

        public override string CommandLineArgName { get; } = "/SR:";
        public override string CommandLineArgErrorMessage { get; } = "The option 'SR' '{0}' must be convertible to a number.";        
    }
}
