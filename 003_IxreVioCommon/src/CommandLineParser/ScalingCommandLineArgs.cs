/*
 * Parses /ScalingMode: into Scaling, which stays true when the option is absent or empty. "true"
 * or "false" are accepted in any case; otherwise an integer is read where only 1 means true. Other
 * text returns both parser messages joined.
 */
namespace IxreVio.Common.CommandLineParser
{
    using System;

    public class ScalingCommandLineArgs : AbstractCommandLineArguments
    {
        public override String Init(String[] args)
        {
            String val = GetParameterValue(args);
            if (String.IsNullOrEmpty(val))
            {
                return null;
            }

            try
            {
                Scaling = bool.Parse(val);
            }
            catch(FormatException boolError)
            {
                try
                {
                    Scaling = (1 == Convert.ToInt32(val));
                }
                catch (FormatException numberError)
                {
                    return boolError.Message + numberError.Message;
                }
            }
     
            return null;
        }

        public ScalingCommandLineArgs()
        {
            Scaling = true;
        }

        public Boolean Scaling { get; set; }

        public override string CommandLineArgName { get; } = "/ScalingMode:";
        public override string CommandLineArgErrorMessage { get; } = "";
    }
}
