/*
 * Parses /Overwrite: into Overwrite, which is false by default. "true" or "false" in any case go
 * through bool.Parse. Otherwise the text is read as an integer where only 1 means true. Text that
 * is neither returns both parser messages joined.
 */
namespace IxreVio.Common.CommandLineParser
{
    using System;

    public class OverwriteCommandLineArgs : AbstractCommandLineArguments
    {
        public override string Init(string[] args)
        {
            string val = GetParameterValue(args);
            try
            {
                // The empty check sits inside the try, so absent or empty input leaves the default
                // and returns null.
                if (!string.IsNullOrEmpty(val))
                {
                    Overwrite = bool.Parse(val);
                }
            }
            catch (FormatException boolError)
            {
                try
                {
                    Overwrite = 1 == Convert.ToInt32(val);
                }
                catch (FormatException numberError)
                {
                    return boolError.Message + numberError.Message;
                }
            }

            return null;
        }

        public OverwriteCommandLineArgs()
        {
            Overwrite = false;
        }

        public bool Overwrite { get; set; }
        public override string CommandLineArgName { get; } = "/Overwrite:";
        public override string CommandLineArgErrorMessage { get; } = "";
    }
}
