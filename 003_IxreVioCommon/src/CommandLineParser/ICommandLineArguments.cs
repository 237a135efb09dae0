namespace IxreVio.Common.CommandLineParser
{
    using System;

    /// <summary>
    /// One command-line option as CmdLineParser uses it: Init parses the arguments and returns
    /// null or a problem text; Value holds the option's text.
    /// </summary>
    public interface ICommandLineArguments
    {
        String Init(String[] args);

        String Value { get; }
    }
}
