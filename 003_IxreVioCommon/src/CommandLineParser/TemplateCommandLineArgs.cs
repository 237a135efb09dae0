/*
 * Takes /Template: as a file path without checking that it exists. Its override stores the raw
 * text, or null when the option is absent, and always returns null.
 */
namespace IxreVio.Common.CommandLineParser
{
    public class TemplateCommandLineArgs : AbstractCommandLineArguments
    {
        public override string Init(string[] args)
        {
            return InternalInitAsFile(args);
        }

        protected override string InternalInitAsFile(string[] args)
        {
            Value = GetParameterValue(args);
            FromCommandLineParameters = true;

            return null;
        }

        public override string CommandLineArgName { get; } = "/Template:";
        public override string CommandLineArgErrorMessage { get; } = "";
    }
}
