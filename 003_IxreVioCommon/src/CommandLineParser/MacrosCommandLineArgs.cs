/*
 * Takes /M: as a directory path without checking that it exists.
 */
namespace IxreVio.Common.CommandLineParser
{
    using System;
    using IxreVio.Resources;

    internal class MacrosCommandLineArgs:AbstractCommandLineArguments
    {
        public override String Init(String[] args)
        {
            return InternalInitAsDir(args);
        }

        /// <summary>
        /// Stores the raw text, or null when the option is absent, sets FromCommandLineParameters
        /// to true in both cases and returns null.
        /// </summary>
        protected override String InternalInitAsDir(String[] args)
        {
            Value = GetParameterValue(args);
            FromCommandLineParameters = true;

            return null;
        }

        public override string CommandLineArgName { get; } = "/M:";
        public override string CommandLineArgErrorMessage { get; } = Strings.MacroDirectoryNotFound;
    }
}
