namespace IxreVio.Common.CommandLineParser
{
    using System;

    /// <summary>
    /// One command-line option as CmdLineParser uses it: Init parses the arguments and returns
    /// null or a problem text; Value holds the option's text.
    /// (Written for the build: the first commit uses this interface but holds no copy.)
    /// </summary>
    public interface ICommandLineArguments
    {
        String Init(String[] args);

        String Value { get; }
    }
}
