using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace QUADATO.Harness.Common
{
    /// <summary>
    /// The program's log: lines go to a log file (LogFilePath, by default in the temp folder) and to
    /// Trace. Lines above the current Verbosity are dropped. Task groups indent the lines between
    /// StartTaskGroup and EndTaskGroup.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// One member per meaning, from the most to the least important.
        /// </summary>
        public enum VerbosityLevel
        {
            Error = 0,
            Warning = 1,
            Minimal = 2,
            Normal = 3,
            High = 4,
            Debug = 5,
            Batch = 6,
        }

        private static readonly object _lock = new object();
        private static StreamWriter _writer;
        private static int _indent;
        private static string _logFilePath;
        private static bool _autoFlush = true;
        private static bool _echoToConsole;

        public static VerbosityLevel Verbosity { get; set; } = VerbosityLevel.Normal;

        public static string LogFilePath
        {
            get
            {
                if (_logFilePath == null)
                {
                    string name = ApplicationInfo.ApplicationName;
                    if (string.IsNullOrEmpty(name))
                    {
                        name = "Harness";
                    }
                    _logFilePath = Path.Combine(Path.GetTempPath(), name + ".log");
                }
                return _logFilePath;
            }
        }

        /// <summary>
        /// Opens the log at the given path (null keeps the default path). Without append the file starts
        /// empty; echoToConsole also writes the lines to the console.
        /// </summary>
        public static void Init(string logFilePath = null, bool append = false, bool autoFlush = true, bool echoToConsole = false)
        {
            lock (_lock)
            {
                CloseWriter();
                if (logFilePath != null)
                {
                    _logFilePath = logFilePath;
                }
                _autoFlush = autoFlush;
                _echoToConsole = echoToConsole;
                if (!append)
                {
                    try
                    {
                        File.WriteAllText(LogFilePath, string.Empty);
                    }
                    catch (IOException)
                    {
                    }
                    catch (UnauthorizedAccessException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Reads "-verbosity:N" / "-v:N" (N a number or a level name) from the command line.
        /// </summary>
        /// The log arguments are taken out; the rest is returned. netMonitorPath names the optional
        /// network monitor program (kept for the callers; only noted in the log).
        public static string[] ParseArgs(string[] args, string netMonitorPath = null)
        {
            if (args == null)
            {
                return null;
            }
            var rest = new System.Collections.Generic.List<string>();
            foreach (string arg in args)
            {
                string a = arg.TrimStart('-', '/');
                int colon = a.IndexOf(':');
                if (colon < 0)
                {
                    rest.Add(arg);
                    continue;
                }
                string key = a.Substring(0, colon).ToLowerInvariant();
                string val = a.Substring(colon + 1);
                if (key == "verbosity" || key == "v")
                {
                    VerbosityLevel level;
                    if (Enum.TryParse(val, true, out level))
                    {
                        Verbosity = level;
                    }
                }
                else if (key == "log")
                {
                    Init(val);
                }
                else
                {
                    rest.Add(arg);
                }
            }
            return rest.ToArray();
        }

        public static void Write(string format, params object[] args)
        {
            WriteLine(VerbosityLevel.Normal, "", Format(format, args));
        }

        public static void Write(string message, VerbosityLevel level)
        {
            WriteLine(level, "", message);
        }

        public static void WriteVerbose(string format, params object[] args)
        {
            WriteLine(VerbosityLevel.High, "", Format(format, args));
        }

        public static void WriteSuperVerbose(string format, params object[] args)
        {
            WriteLine(VerbosityLevel.Debug, "", Format(format, args));
        }

        /// <summary>Whether verbose lines are written (the verbosity reaches High).</summary>
        public static bool Verbose
        {
            get { return Verbosity >= VerbosityLevel.High; }
        }

        public static void Warn(string format, params object[] args)
        {
            WriteLine(VerbosityLevel.Warning, "WARNING: ", Format(format, args));
        }

        public static void Error(string format, params object[] args)
        {
            WriteLine(VerbosityLevel.Error, "ERROR: ", Format(format, args));
        }

        public static void Error(string message, Exception ex)
        {
            WriteLine(VerbosityLevel.Error, "ERROR: ", message + Environment.NewLine + ex);
        }

        public static void Error(string message, VerbosityLevel level)
        {
            WriteLine(level, "ERROR: ", message);
        }

        /// <summary>
        /// Logs the exception; when showMessage is set the message is also shown to the user.
        /// </summary>
        public static void WriteException(Exception ex, bool showMessage = false)
        {
            WriteMessageWithException(null, ex, showMessage);
        }

        public static void WriteMessageWithException(string message, Exception ex, bool showMessage = false)
        {
            string text = (message == null ? "" : message + Environment.NewLine) + (ex == null ? "" : ex.ToString());
            WriteLine(VerbosityLevel.Error, "EXCEPTION: ", text);
            if (showMessage && !RedPillMod.Silent && System.Windows.Forms.Application.MessageLoop)
            {
                System.Windows.Forms.MessageBox.Show(message ?? (ex == null ? "" : ex.Message), ApplicationInfo.ApplicationName);
            }
        }

        public static void Assert(bool condition, string format, params object[] args)
        {
            if (!condition)
            {
                Error("Assertion failed: " + Format(format, args));
            }
        }

        public static void StartTaskGroup(string format, params object[] args)
        {
            WriteLine(VerbosityLevel.Normal, "", "[" + Format(format, args) + "]");
            IncreaseIndentationLevel();
        }

        public static void EndTaskGroup()
        {
            DecreaseIndentationLevel();
        }

        public static void StartDebugTaskGroup(string format, params object[] args)
        {
            WriteLine(VerbosityLevel.Debug, "", "[" + Format(format, args) + "]");
            IncreaseIndentationLevel();
        }

        public static void EndDebugTaskGroup()
        {
            DecreaseIndentationLevel();
        }

        public static void IncreaseIndentationLevel()
        {
            lock (_lock)
            {
                _indent++;
            }
        }

        public static void DecreaseIndentationLevel()
        {
            lock (_lock)
            {
                if (_indent > 0)
                {
                    _indent--;
                }
            }
        }

        /// <summary>
        /// The network monitor's current text, which 026's status line shows beside its own (null: none).
        /// </summary>
        public static string NetMonitorInfo { get; set; }

        /// <summary>Log lines carry the date with the time.</summary>
        public static bool FancyTimeFormat { get; set; }

        public static void Flush()
        {
            lock (_lock)
            {
                if (_writer != null)
                {
                    _writer.Flush();
                }
            }
        }

        public static void Dispose()
        {
            lock (_lock)
            {
                CloseWriter();
            }
        }

        private static void CloseWriter()
        {
            if (_writer != null)
            {
                _writer.Flush();
                _writer.Dispose();
                _writer = null;
            }
        }

        private static string Format(string format, object[] args)
        {
            if (format == null)
            {
                return string.Empty;
            }
            if (args == null || args.Length == 0)
            {
                return format;
            }
            try
            {
                return string.Format(format, args);
            }
            catch (FormatException)
            {
                return format + " " + string.Join(" ", args);
            }
        }

        private static void WriteLine(VerbosityLevel level, string prefix, string text)
        {
            if (level > Verbosity)
            {
                return;
            }
            lock (_lock)
            {
                string line = DateTime.Now.ToString(FancyTimeFormat ? "yyyy-MM-dd HH:mm:ss.fff" : "HH:mm:ss.fff") + " " + new string(' ', _indent * 2) + prefix + text;
                Trace.WriteLine(line);
                if (_echoToConsole)
                {
                    Console.WriteLine(line);
                }
                try
                {
                    if (_writer == null)
                    {
                        _writer = new StreamWriter(new FileStream(LogFilePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite), Encoding.UTF8);
                    }
                    _writer.WriteLine(line);
                    if (_autoFlush)
                    {
                        _writer.Flush();
                    }
                }
                catch (IOException)
                {
                    // The log must never break the program: a locked or missing log file only loses the line.
                }
                catch (UnauthorizedAccessException)
                {
                }
                catch (ObjectDisposedException)
                {
                    // At the end of the process the file stream may be finalized before a finalizer logs:
                    // the dead writer is dropped and the line is lost.
                    _writer = null;
                }
            }
        }
    }
}
