using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace QUADATO.Harness.Common
{
    /// <summary>
    /// Developer mode ("red pill"): off by default, switched on by the command line argument
    /// "-redpill". Asserts and failures are always written to the log; only in developer mode are they
    /// also shown to the user (when a window message loop runs, so batch runs never block on a dialog).
    /// </summary>
    public static class RedPillMod
    {
        public const string ARGUMENT = "-redpill";

        public static bool IsActive { get; set; }

        /// <summary>
        /// Suppresses every dialog (batch runs and tests).
        /// </summary>
        public static bool Silent { get; set; }

        /// <summary>
        /// Developer hot key: Ctrl and Shift held down together.
        /// </summary>
        public static bool HotkeyDown
        {
            get
            {
                Keys mods = Control.ModifierKeys;
                return (mods & Keys.Control) == Keys.Control && (mods & Keys.Shift) == Keys.Shift;
            }
        }

        /// <summary>
        /// Takes "-redpill" out of the arguments and switches developer mode on when it is there.
        /// </summary>
        public static string[] ParseArgs(string[] args)
        {
            if (args == null)
            {
                return null;
            }
            var rest = new System.Collections.Generic.List<string>();
            foreach (string arg in args)
            {
                if (string.Equals(arg, ARGUMENT, StringComparison.OrdinalIgnoreCase) || string.Equals(arg, "/redpill", StringComparison.OrdinalIgnoreCase))
                {
                    IsActive = true;
                }
                else
                {
                    rest.Add(arg);
                }
            }
            return rest.ToArray();
        }

        /// <summary>
        /// Reports a failed condition: always to the log (with <paramref name="tolog"/> with the stack), and to
        /// developers in a message unless <paramref name="silent"/> (<paramref name="toss"/> shows it even then).
        /// The code goes on; only with <paramref name="throwE"/> (also spelt <paramref name="raiseException"/>) the
        /// failure is thrown. Returns true when the condition failed (the callers leave on it: 025
        /// IDecorableOccurrenceExtension.EnsureDecorationOcc, CableDrawingOldLayoutWorker).
        /// </summary>
        public static bool Assert(bool condition, string author, string message, bool tolog = true, bool toss = false, bool silent = false, bool throwE = false, bool raiseException = false)
        {
            if (!condition)
            {
                Report("ASSERT", author, message, null, toss || !silent, tolog, false);
                if (throwE || raiseException)
                    throw new InvalidOperationException("ASSERT [" + author + "]: " + message);
            }
            return !condition;
        }

        /// <summary>Reports a failed condition with its detail; returns true when it failed, as the overload above.</summary>
        public static bool Assert(bool condition, string owner, string message, object detail, bool showMessage = true, bool logStack = false, bool breakIntoDebugger = false)
        {
            if (!condition)
            {
                Report("ASSERT", owner, message, detail, showMessage, logStack, breakIntoDebugger);
            }
            return !condition;
        }

        /// <summary>
        /// Reports a null value; returns the value either way, so callers can assert and use it in one expression.
        /// </summary>
        public static T AssertNotNullRedPill<T>(T value, string owner, string message = null)
        {
            if (value == null)
            {
                Report("ASSERT", owner, message ?? "value is null", null, true, true, false);
            }
            return value;
        }

        public static void Fail(string owner, string message = null, bool showMessage = true)
        {
            Report("FAIL", owner, message, null, showMessage, false, false);
        }

        public static void Fail(string owner, string message, object detail, bool showMessage = true)
        {
            Report("FAIL", owner, message, detail, showMessage, false, false);
        }

        /// <summary>
        /// A failure that only the developers (the "PET" group) must see.
        /// </summary>
        public static void FailByPET(string message, params object[] args)
        {
            Report("FAIL", "PET", args != null && args.Length > 0 ? string.Format(message, args) : message, null, true, false, false);
        }

        public static void NotImplemented(string owner, string message = null)
        {
            Report("NOT IMPLEMENTED", owner, message, null, true, true, false);
        }

        public static void ShowMessage(string owner, string message)
        {
            Log.WriteVerbose("RedPill [{0}]: {1}", owner, message);
            if (IsActive && !Silent && Application.MessageLoop)
            {
                MessageBox.Show(message, "RedPill: " + owner);
            }
        }

        private static void Report(string kind, string owner, string message, object detail, bool showMessage, bool logStack, bool breakIntoDebugger)
        {
            string text = kind + (owner != null ? " [" + owner + "]" : "") + ": " + message + (detail != null ? " (" + detail + ")" : "");
            if (logStack)
            {
                text += Environment.NewLine + new StackTrace(2, true);
            }
            Log.Error(text, Log.VerbosityLevel.Error);
            if (!IsActive)
            {
                return;
            }
            if (breakIntoDebugger && Debugger.IsAttached)
            {
                Debugger.Break();
            }
            if (showMessage && !Silent && Application.MessageLoop)
            {
                MessageBox.Show(text, "RedPill");
            }
        }
    }
}
