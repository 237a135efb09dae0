/*
 * Stores the text after /ProjectName: in Value, which is null when the option is absent; it never
 * adds a problem.
 */
namespace IxreVio.Common.CommandLineParser
{
    public class ProjectNameCommandLineArgs : AbstractCommandLineArguments
    {
        public override string Init(string[] args)
        {
            return InternalInitAsString(args);
        }

        public override string CommandLineArgName { get; } = "/ProjectName:";
        public override string CommandLineArgErrorMessage { get; } = "";
    }
}
