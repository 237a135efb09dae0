// The exchange log that 017 writes through (in 020 since its callers import only Core.Exchange).
using System;
using System.IO;

namespace QUADATO.Harness.Core.Exchange
{
    /// <summary>
    /// The exchange's own log: one text file in the temp folder that an import or export writes
    /// sections, verbose lines and errors to between Init and Finish.
    /// </summary>
    public static class Logger
    {
        public enum Verbosity
        {
            VERBOSITY_DEFAULT,
            VERBOSITY_VERBOSE
        }

        private static readonly object Sync = new object();

        private static Verbosity _verbosity = Verbosity.VERBOSITY_DEFAULT;

        /// <summary>Where the log is written.</summary>
        public static string FileName
        {
            get { return Path.Combine(Path.GetTempPath(), "QUADATO.Harness.ImportExport.log"); }
        }

        /// <summary>Starts a new log run; verbose lines are written only with VERBOSITY_VERBOSE.</summary>
        public static void Init(Verbosity verbosity)
        {
            _verbosity = verbosity;
            Write("--- " + DateTime.Now.ToString("s") + " ---");
        }

        public static void WriteSection(string message)
        {
            Write("== " + message);
        }

        public static void WriteVerbose(string message)
        {
            if (_verbosity == Verbosity.VERBOSITY_VERBOSE)
            {
                Write(message);
            }
        }

        public static void WriteError(string message)
        {
            Write("ERROR: " + message);
        }

        /// <summary>Writes the exception (its type, message and stack) as an error line.</summary>
        public static void Write(Exception ex)
        {
            WriteError(ex == null ? "(no exception)" : ex.ToString());
        }

        /// <summary>Ends the run and falls back to the default verbosity.</summary>
        public static void Finish()
        {
            Write("--- end ---");
            _verbosity = Verbosity.VERBOSITY_DEFAULT;
        }

        private static void Write(string line)
        {
            lock (Sync)
            {
                File.AppendAllText(FileName, line + Environment.NewLine);
            }
        }
    }
}
