/*
 * Requires /DT: to name an existing file, whose canonical path the base file check stores. An
 * absent option or a missing file returns Strings.TypicalNotFound formatted with the path.
 */
namespace IxreVio.Common.CommandLineParser
{
    using System;
    using IxreVio.Resources;

    internal class TypicalCommandLineArgs:AbstractCommandLineArguments
    {
        public override String Init(String[] args)
        {
            return InternalInitAsFile(args);
        }

        protected override String InternalInitAsFile(String[] args)
        {
            return base.InternalInitAsFile(args);
        }

        public override string CommandLineArgName { get; } = "/DT:";
        public override string CommandLineArgErrorMessage { get; } = Strings.TypicalNotFound;
    }
}
