/*
 * Builds localized message box text from resource keys and shows it with the standard WinForms
 * MessageBox, optionally logging it first. The Info, Warning and Error overloads each resolve a
 * key, or several MsgArgs, through LRS.Instance. Where arguments are given they apply
 * string.Format, then hand the text to a ShowText overload. ShowText maps the local Type and
 * Buttons enums to MessageBoxIcon and MessageBoxButtons. Every ShowText overload calls Log before
 * displaying, and Log writes only while the shared static LogEnabled flag is true; calls without a
 * Buttons argument always show a single OK button.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
namespace QUADATO.Harness.Core.Controls
{
    /// <summary>
    /// This class has been developed to allow the customization of error messages.
    /// Combines the standard MessageBox with the LrsSystem.
    /// </summary>
    public static class FlexMessageBox
    {
        /// <summary>
        /// Caption for every box except the ShowText overload that takes an explicit title.
        /// </summary>
        private const string HEX = "QUADATO Harness proD";
        /// <summary>
        /// Shared by all callers and off by default; while false, Log returns at once, so nothing
        /// is written even for errors. Because it is a plain static field, setting it anywhere
        /// changes logging for every later message box.
        /// </summary>
        public static bool LogEnabled = false;

        /// <summary>
        /// Inside this class the name Type refers to this enum rather than System.Type. It selects
        /// the icon, and for INFO, WARNING and ERROR also the log level; QUESTION gets an icon but
        /// is never logged.
        /// </summary>
        public enum Type
        {
            INFO = 0,
            WARNING = 1,
            ERROR = 2,
            QUESTION = 3
        }

        /// <summary>
        /// Mirrors a subset of MessageBoxButtons; ToMessageBoxButtons translates each value.
        /// </summary>
        public enum Buttons
        {
            OK = 0,
            OK_CANCEL = 1,
            YES_NO = 2,
            YES_NO_CANCEL = 3,
            ABORT_RETRY_IGNORE = 4
        }

        /// INFO
        public static DialogResult Info(string key)
        {
            // The key is passed as both arguments of the two-argument indexer, with no namespace.
            // The resolved text is shown as is, without string.Format, so braces in it are not
            // treated as placeholders.
            return ShowText(Type.INFO, LRS.Instance[key, key]);
        }

        /// INFO
        public static DialogResult Info(string lrsNamespace, string key)
        {
            return ShowText(Type.INFO, LRS.Instance[lrsNamespace, key, key]);
        }

        /// INFO
        public static DialogResult Info(string lrsNamespace, string key, string arg0)
        {
            // string.Format throws FormatException if the resolved text uses a placeholder index
            // above {0}, since only one argument is supplied.
            return ShowText(Type.INFO, string.Format(LRS.Instance[lrsNamespace, key, key], arg0));
        }

        /// INFO
        public static DialogResult Info(string lrsNamespace, string key, string[] args)
        {
            // A string[] converts to object[] by array covariance, so each element becomes one
            // format argument: with args {"a","b"}, the text "{0} and {1}" becomes "a and b".
            return ShowText(Type.INFO, string.Format(LRS.Instance[lrsNamespace, key, key], args));
        }

        /// INFO, with the arguments given as objects (024 DocProject passes new object[] { ... }).
        public static DialogResult Info(string lrsNamespace, string key, object[] args)
        {
            return ShowText(Type.INFO, string.Format(LRS.Instance[lrsNamespace, key, key], args));
        }

        /// INFO
        public static DialogResult Info(string lrsNamespace, params MsgArgs[] msgArgs)
        {
            // GetMultiLine formats each MsgArgs separately and joins the lines with newlines;
            // called with no MsgArgs, the box shows empty text.
            return ShowText(Type.INFO, GetMultiLine(lrsNamespace, msgArgs));
        }

        /// INFO
        public static DialogResult Info(Buttons buttons, string key)
        {
            // Overloads taking Buttons return whichever DialogResult the user picks, e.g.
            // DialogResult.Yes or DialogResult.No for YES_NO, so callers can branch on it.
            return ShowText(Type.INFO, buttons, LRS.Instance[key, key]);
        }

        /// INFO
        public static DialogResult Info(Buttons buttons, string lrsNamespace, string key)
        {
            return ShowText(Type.INFO, buttons, LRS.Instance[lrsNamespace, key, key]);
        }

        /// INFO
        public static DialogResult Info(Buttons buttons, string lrsNamespace, string key, string arg0)
        {
            return ShowText(Type.INFO, buttons, string.Format(LRS.Instance[lrsNamespace, key, key], arg0));
        }

        /// INFO
        public static DialogResult Info(Buttons buttons, string lrsNamespace, string key, string[] args)
        {
            return ShowText(Type.INFO, buttons, string.Format(LRS.Instance[lrsNamespace, key, key], args));
        }

        /// INFO
        public static DialogResult Info(Buttons buttons, string lrsNamespace, params MsgArgs[] msgArgs)
        {
            return ShowText(Type.INFO, buttons, GetMultiLine(lrsNamespace, msgArgs));
        }

        /// WARNING
        public static DialogResult Warning(string key)
        {
            return ShowText(Type.WARNING, LRS.Instance[key, key]);
        }

        /// WARNING
        public static DialogResult Warning(string lrsNamespace, string key)
        {
            return ShowText(Type.WARNING, LRS.Instance[lrsNamespace, key, key]);
        }

        /// WARNING
        public static DialogResult Warning(string lrsNamespace, string key, string arg0)
        {
            return ShowText(Type.WARNING, string.Format(LRS.Instance[lrsNamespace, key, key], arg0));
        }

        /// WARNING
        public static DialogResult Warning(string lrsNamespace, string key, string[] args)
        {
            return ShowText(Type.WARNING, string.Format(LRS.Instance[lrsNamespace, key, key], args));
        }

        /// WARNING, with the arguments given as objects (024 DocProject passes new object[] { ... }).
        public static DialogResult Warning(string lrsNamespace, string key, object[] args)
        {
            return ShowText(Type.WARNING, string.Format(LRS.Instance[lrsNamespace, key, key], args));
        }

        /// WARNING
        public static DialogResult Warning(string lrsNamespace, params MsgArgs[] msgArgs)
        {
            return ShowText(Type.WARNING, GetMultiLine(lrsNamespace, msgArgs));
        }

        /// WARNING
        public static DialogResult Warning(Buttons buttons, string key)
        {
            return ShowText(Type.WARNING, buttons, LRS.Instance[key, key]);
        }

        /// WARNING
        public static DialogResult Warning(Buttons buttons, string lrsNamespace, string key, bool forceTopMost = false)
        {
            // forceTopMost is forwarded only from this overload; when true it makes ShowText use
            // MessageBoxOptions.DefaultDesktopOnly.
            return ShowText(Type.WARNING, buttons, LRS.Instance[lrsNamespace, key, key], forceTopMost);
        }

        /// WARNING
        public static DialogResult Warning(Buttons buttons, string lrsNamespace, string key, string arg0)
        {
            return ShowText(Type.WARNING, buttons, string.Format(LRS.Instance[lrsNamespace, key, key], arg0));
        }

        /// WARNING
        public static DialogResult Warning(Buttons buttons, string lrsNamespace, string key, string[] args)
        {
            return ShowText(Type.WARNING, buttons, string.Format(LRS.Instance[lrsNamespace, key, key], args));
        }

        /// WARNING
        public static DialogResult Warning(Buttons buttons, string lrsNamespace, params MsgArgs[] msgArgs)
        {
            return ShowText(Type.WARNING, buttons, GetMultiLine(lrsNamespace, msgArgs));
        }

        /// ERROR
        public static DialogResult Error(string key)
        {
            return ShowText(Type.ERROR, LRS.Instance[key, key]);
        }

        /// ERROR
        public static DialogResult Error(string lrsNamespace, string key)
        {
            return ShowText(Type.ERROR, LRS.Instance[lrsNamespace, key, key]);
        }

        /// ERROR
        public static DialogResult Error(string lrsNamespace, string key, string arg0)
        {
            return ShowText(Type.ERROR, string.Format(LRS.Instance[lrsNamespace, key, key], arg0));
        }

        /// ERROR
        public static DialogResult Error(string lrsNamespace, string key, string[] args)
        {
            return ShowText(Type.ERROR, string.Format(LRS.Instance[lrsNamespace, key, key], args));
        }

        /// ERROR, with the arguments given as objects (024 DocProject passes new object[] { ... }).
        public static DialogResult Error(string lrsNamespace, string key, object[] args)
        {
            return ShowText(Type.ERROR, string.Format(LRS.Instance[lrsNamespace, key, key], args));
        }

        /// ERROR
        public static DialogResult Error(string lrsNamespace, params MsgArgs[] msgArgs)
        {
            return ShowText(Type.ERROR, GetMultiLine(lrsNamespace, msgArgs));
        }

        /// ERROR
        public static DialogResult Error(Buttons buttons, string key)
        {
            return ShowText(Type.ERROR, buttons, LRS.Instance[key, key]);
        }

        /// ERROR
        public static DialogResult Error(Buttons buttons, string lrsNamespace, string key)
        {
            return ShowText(Type.ERROR, buttons, LRS.Instance[lrsNamespace, key, key]);
        }

        /// ERROR
        public static DialogResult Error(Buttons buttons, string lrsNamespace, string key, string arg0)
        {
            return ShowText(Type.ERROR, buttons, string.Format(LRS.Instance[lrsNamespace, key, key], arg0));
        }

        /// ERROR
        public static DialogResult Error(Buttons buttons, string lrsNamespace, string key, string[] args)
        {
            return ShowText(Type.ERROR, buttons, string.Format(LRS.Instance[lrsNamespace, key, key], args));
        }

        /// ERROR
        public static DialogResult Error(Buttons buttons, string lrsNamespace, params MsgArgs[] msgArgs)
        {
            return ShowText(Type.ERROR, buttons, GetMultiLine(lrsNamespace, msgArgs));
        }

        /// <summary>
        /// Always shows an OK button only, whatever the type, so QUESTION here still gives just OK.
        /// </summary>
        public static DialogResult ShowText(Type type, string text)
        {
            Log(type, text);
            return MessageBox.Show(text, HEX, MessageBoxButtons.OK, ToMessageBoxIcon(type));
        }
       
        /// <summary>
        /// Owner-window variant: any exception from MessageBox.Show is caught and reported as
        /// DialogResult.OK, so the caller sees the same result as a user pressing OK. Log runs
        /// before the try, so the text is logged either way.
        /// </summary>
        public static DialogResult ShowText(IWin32Window window, Type type, string text)
        {
            Log(type, text);
            try
            {
                return MessageBox.Show(window, text, HEX, MessageBoxButtons.OK, ToMessageBoxIcon(type));
            }
            catch (Exception)
            {
                return DialogResult.OK;
            }
            
        }
       
        /// <summary>
        /// Lines are joined with a bare \n; a null array makes string.Join throw
        /// ArgumentNullException before anything is logged.
        /// </summary>
        public static DialogResult ShowText(Type type, string[] texts)
        {
            string text = string.Join("\n", texts);
            Log(type, text);
            return MessageBox.Show(text, HEX, MessageBoxButtons.OK, ToMessageBoxIcon(type));
        }

        public static DialogResult ShowText(Type type, Buttons buttons, string text, bool forceTopMost = false)
        {
            Log(type, text);
            if (forceTopMost)
            {
                // DefaultDesktopOnly shows the box on the active desktop without an owner; the
                // default button is fixed to the first one.
                return MessageBox.Show(text, HEX, ToMessageBoxButtons(buttons), ToMessageBoxIcon(type), MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }
            else
            {
                return MessageBox.Show(text, HEX, ToMessageBoxButtons(buttons), ToMessageBoxIcon(type));
            }
        }
        
        /// <summary>
        /// Only overload that replaces the HEX caption with a caller-supplied title.
        /// </summary>
        public static DialogResult ShowText(Type type, Buttons buttons, string text, string title)
        {
            Log(type, text);
            return MessageBox.Show(text, title, ToMessageBoxButtons(buttons), ToMessageBoxIcon(type));
        }

        public static DialogResult ShowText(Type type, Buttons buttons, string[] texts)
        {
            string text = string.Join("\n", texts);
            Log(type, text);
            return MessageBox.Show(text, HEX, ToMessageBoxButtons(buttons), ToMessageBoxIcon(type));
        }

        /// <summary>
        /// Prefixes each logged text with an asterisk and maps INFO to verbose, WARNING to warning
        /// and ERROR to error output. QUESTION and any other value fall through without writing.
        /// </summary>
        private static void Log(Type t, string text)
        {
            if (!LogEnabled)
            {
                return;
            }

            switch (t)
            {
                case Type.INFO:
                    QUADATO.Harness.Common.Log.WriteVerbose("*" + text);
                    ;break;

                case Type.WARNING:
                    QUADATO.Harness.Common.Log.Warn("*" + text);
                    ;break;

                case Type.ERROR:
                    QUADATO.Harness.Common.Log.Error("*" + text);
                    ;break;

                default:   break;
                                        
            }
        }
        /// <summary>
        /// Resolves each key without a namespace and joins the results with newlines, with no
        /// trailing newline: keys {"A","B"} yield the text for A, then \n, then the text for B. An
        /// empty array returns an empty string, and a null array throws NullReferenceException on
        /// Length.
        /// </summary>
        private static string GetMultiLine(string[] keys)
        {
            if (keys.Length == 0)
            {
                return "";
            }

            string text = LRS.Instance[keys[0], keys[0]];

            for (int i = 1; i < keys.Length; i++)
            {
                text += "\n" + LRS.Instance[keys[i], keys[i]];
            }

            return text;
        }

        /// <summary>
        /// Joins the same way as the overload above, but looks up every key in the given namespace.
        /// </summary>
        private static string GetMultiLine(string lrsNamespace, string[] keys)
        {
            if (keys.Length == 0)
            {
                return "";
            }

            string text = LRS.Instance[lrsNamespace, keys[0], keys[0]];

            for (int i = 1; i < keys.Length; i++)
            {
                text += "\n" + LRS.Instance[lrsNamespace, keys[i], keys[i]];
            }

            return text;
        }

        private static string GetMultiLine(string lrsNamespace, MsgArgs[] msgArgs)
        {
            if (msgArgs.Length == 0)
            {
                return "";
            }

            // The first entry is handled before the loop so the joined text starts without a
            // leading newline. Each entry is formatted with its own Args, so if any one line's
            // text refers to more arguments than its Args supplies, string.Format throws and no
            // box is shown.
            string text = string.Format(LRS.Instance[lrsNamespace, msgArgs[0].Key, msgArgs[0].Key], msgArgs[0].Args);

            for (int i = 1; i < msgArgs.Length; i++)
            {
                text += "\n" + string.Format(LRS.Instance[lrsNamespace, msgArgs[i].Key, msgArgs[i].Key], msgArgs[i].Args);
            }

            return text;
        }

        /// <summary>
        /// Values outside the enum, such as an integer 7 cast to Buttons, fall back to a single OK
        /// button instead of throwing.
        /// </summary>
        private static MessageBoxButtons ToMessageBoxButtons(Buttons buttons)
        {
            switch (buttons)
            {
                case Buttons.OK:                    return MessageBoxButtons.OK;
                case Buttons.OK_CANCEL:             return MessageBoxButtons.OKCancel;
                case Buttons.YES_NO:                return MessageBoxButtons.YesNo;
                case Buttons.YES_NO_CANCEL:         return MessageBoxButtons.YesNoCancel;
                case Buttons.ABORT_RETRY_IGNORE:    return MessageBoxButtons.AbortRetryIgnore;
                default:                            return MessageBoxButtons.OK;
            }
        }

        /// <summary>
        /// Values outside the enum fall back to the information icon, so a cast integer still shows
        /// a box.
        /// </summary>
        private static MessageBoxIcon ToMessageBoxIcon(Type type)
        {
            switch (type)
            {
                case Type.INFO:         return MessageBoxIcon.Information;
                case Type.WARNING:      return MessageBoxIcon.Warning;
                case Type.ERROR:        return MessageBoxIcon.Error;
                case Type.QUESTION:     return MessageBoxIcon.Question;
                default:                return MessageBoxIcon.Information;
            }
        }
    }
}
