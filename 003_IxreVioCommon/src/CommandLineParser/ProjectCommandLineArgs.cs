/*
 * Takes /P: as a file path without checking that it exists.
 */
namespace IxreVio.Common.CommandLineParser
{
    using System;
    using IxreVio.Resources;

    internal class ProjectCommandLineArgs:AbstractCommandLineArguments
    {
        public override String Init(String[] args)
        {
            return InternalInitAsFile(args);
        }

        /// <summary>
        /// Stores the raw text, or null when the option is absent, marks FromCommandLineParameters
        /// true in both cases and returns null.
        /// </summary>
        protected override String InternalInitAsFile(String[] args)
        {
            Value = GetParameterValue(args);
            FromCommandLineParameters = true;

            return null;
        }

        public override string CommandLineArgName { get; } = "/P:";
        public override string CommandLineArgErrorMessage { get; } = Strings.ProjectNotFound;
    }
}
