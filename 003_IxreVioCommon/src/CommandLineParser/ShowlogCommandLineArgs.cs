/*
 * Parses /ShowLog: into ShowLog, which is false by default. bool.Parse is tried first, then an
 * integer where only 1 means true. Text that is neither returns both parser messages joined. An
 * absent or empty option keeps false.
 */
namespace IxreVio.Common.CommandLineParser
{
    using System;

    public class ShowlogCommandLineArgs:AbstractCommandLineArguments
    {
        public override String Init(String[] args)
        {
            String val = GetParameterValue(args);
            try
            {
                if (!String.IsNullOrEmpty(val))
                {
                    ShowLog = bool.Parse(val);
                }
            }
            catch (FormatException boolError)
            {
                try
                {
                    ShowLog = (1 == Convert.ToInt32(val));
                }
                catch (FormatException numberError)
                {
                    return boolError.Message + numberError.Message;
                }
            }

            return null;
        }

        public ShowlogCommandLineArgs()
        {
            ShowLog = false;
        }

        public Boolean ShowLog { get; set; }

        public override string CommandLineArgName { get; } = "/ShowLog:";
        public override string CommandLineArgErrorMessage { get; } = "";
    }
}
