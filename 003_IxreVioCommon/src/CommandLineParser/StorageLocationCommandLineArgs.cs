/*
 * Takes /StorageLocation: as a directory path without checking that it exists.
 */
namespace IxreVio.Common.CommandLineParser
{
    public class StorageLocationCommandLineArgs : AbstractCommandLineArguments
    {
        public override string Init(string[] args)
        {
            return InternalInitAsDir(args);
        }

        /// <summary>
        /// Stores the raw text, or null when the option is absent, and always returns null.
        /// </summary>
        protected override string InternalInitAsDir(string[] args)
        {
            Value = GetParameterValue(args);
            FromCommandLineParameters = true;

            return null;
        }

        public override string CommandLineArgName { get; } = "/StorageLocation:";
        public override string CommandLineArgErrorMessage { get; } = "";
    }
}
