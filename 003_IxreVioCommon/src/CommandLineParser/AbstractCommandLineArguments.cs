/*
 * Base for command-line options, one object per option: a subclass supplies its prefix and error
 * text, and its Init calls GetParameterValue or one of the InternalInitAs helpers. These helpers
 * fill Value and FromCommandLineParameters and return an error string, or null on success. The
 * directory and file variants check that the target exists and store the canonical full path. The
 * string variant stores the raw text after the prefix.
 */
namespace IxreVio.Common.CommandLineParser
{
    using System;
    using System.IO;

    public abstract class AbstractCommandLineArguments: ICommandLineArguments
    {
        public abstract String CommandLineArgName { get; }
        public abstract String CommandLineArgErrorMessage { get; }
        /// <summary>
        /// Returns null or an empty string on success, otherwise a message that CmdLineParser
        /// stores as a problem.
        /// </summary>
        public abstract String Init(String[] args);

        public Boolean FromCommandLineParameters { get; protected set; }

        public String Value { get; protected set; }

        /// <summary>
        /// Scans args in order and takes the first one whose lowercase form starts with the
        /// lowercase prefix, returning the text after the prefix. For example, prefix "/P:" with
        /// arg "/p:plant.xml" gives "plant.xml", and "/P:" alone gives "". It also sets
        /// FromCommandLineParameters, false when nothing matches.
        /// </summary>
        protected String GetParameterValue(String[] args)
        {
            foreach (String arg in args)
            {
                if (arg.ToLower().StartsWith(CommandLineArgName.ToLower()))
                {
                    FromCommandLineParameters = true;
                    return arg.Substring(CommandLineArgName.Length);
                }
            }

            FromCommandLineParameters = false;
            return null;
        }

        protected Boolean CheckDirectory(String dir)
        {
            return Directory.Exists(dir);
        }

        protected Boolean CheckFile(String path)
        {
            return File.Exists(path);
        }

        protected String GetCanonicalDir(String path)
        {
            var info = new DirectoryInfo(path);
            return info.FullName;
        }

        protected String GetCanonicalFile(String path)
        {
            var info = new FileInfo(path);
            return info.FullName;
        }

        /// <summary>
        /// When the option is absent, dir is null and Directory.Exists(null) is false, so the
        /// formatted error is returned. MacrosCommandLineArgs and StorageLocationCommandLineArgs
        /// override this method to skip the check.
        /// </summary>
        protected virtual String InternalInitAsDir(String[] args)
        {
            String dir = GetParameterValue(args);
            if (dir == null && FromCommandLineParameters)
            {
                FromCommandLineParameters = false;
                Value = null;
            }
            else
            {
                if (CheckDirectory(dir))
                {
                    // DirectoryInfo.FullName resolves a relative path against the current
                    // directory.
                    Value = GetCanonicalDir(dir);
                }
                else
                {
                    // CommandLineArgErrorMessage is a format string whose {0} receives the
                    // rejected value.
                    return string.Format(CommandLineArgErrorMessage, dir);
                }

                FromCommandLineParameters = true;
            }

            return null;
        }

        /// <summary>
        /// Same flow as InternalInitAsDir but checked with File.Exists, so an absent option also
        /// returns the error unless a subclass overrides this method.
        /// </summary>
        protected virtual String InternalInitAsFile(String[] args)
        {
            String path = GetParameterValue(args);
            if (path == null && FromCommandLineParameters)
            {
                FromCommandLineParameters = false;
                Value = null;
            }
            else
            {
                if (CheckFile(path))
                {
                    Value = GetCanonicalFile(path);
                }
                else
                {
                    return string.Format(CommandLineArgErrorMessage, path);
                }

                FromCommandLineParameters = true;
            }

            return null;
        }

        /// <summary>
        /// An absent option returns null and leaves Value as the subclass constructor set it, so
        /// defaults survive. A present option, even an empty one such as "/Log:", overwrites Value,
        /// in that case with "".
        /// </summary>
        protected String InternalInitAsString(String[] args)
        {
            String arg = GetParameterValue(args);
            if (arg == null && FromCommandLineParameters)
            {
                FromCommandLineParameters = false;
                return CommandLineArgErrorMessage;
            }
            else
            {
                if (arg == null)
                {
                    return null;
                }

                FromCommandLineParameters = true;
                Value = arg;
            }

            return null;
        }
    }
}
