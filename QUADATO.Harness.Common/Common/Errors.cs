using System;

namespace QUADATO.Harness.Common
{
    /// <summary>
    /// Raising of the program's errors: the message is logged, then the exception thrown.
    /// </summary>
    public static class Errors
    {
        /// <summary>Logs and throws an ArgumentException with the formatted message.</summary>
        public static void Argument(string format, params object[] args)
        {
            string message = args == null || args.Length == 0 ? format : string.Format(format, args);
            Log.Error("Argument error: " + message, Log.VerbosityLevel.Error);
            throw new ArgumentException(message);
        }

        /// <summary>The program's general error (an Exception with an already formatted message).</summary>
        public class Exception : System.Exception
        {
            public Exception(string message) : base(message)
            {
            }

            public Exception(string message, System.Exception innerException) : base(message, innerException)
            {
            }
        }
    }

    /// <summary>
    /// Units of the mass class, numbered like the matching UNIT members (a wire's AWG gauge is kept
    /// with the mass properties).
    /// </summary>
    public enum MASS_UNIT
    {
        AWG = UNIT.AWG,
    }

    /// <summary>
    /// Catches the exceptions nobody handled (AppDomain and Windows Forms threads); BeforeExit is raised
    /// with the exception before the program ends.
    /// </summary>
    public static class GlobalExceptionHandler
    {
        private static bool _attached;

        public static event Action<System.Exception> BeforeExit;

        public static void Attach()
        {
            if (_attached)
            {
                return;
            }
            _attached = true;
            AppDomain.CurrentDomain.UnhandledException += (s, e) => Handle(e.ExceptionObject as System.Exception);
            System.Windows.Forms.Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.CatchException);
            System.Windows.Forms.Application.ThreadException += (s, e) => Handle(e.Exception);
        }

        private static void Handle(System.Exception ex)
        {
            Log.WriteMessageWithException("Unhandled exception", ex);
            Action<System.Exception> handler = BeforeExit;
            if (handler != null)
            {
                handler(ex);
            }
        }
    }

    /// <summary>
    /// Recording of the 3D kernel calls as code (a developer switch): "-hoopscodegeneration[:file]".
    /// </summary>
    public static class HoopsCodeGeneration
    {
        public static bool IsActive { get; private set; }

        public static string OutputFile { get; private set; }

        public static string[] ParseArgs(string[] args)
        {
            if (args == null)
            {
                return null;
            }
            var rest = new System.Collections.Generic.List<string>();
            foreach (string arg in args)
            {
                string a = arg.TrimStart('-', '/');
                if (a.Equals("hoopscodegeneration", StringComparison.OrdinalIgnoreCase))
                {
                    IsActive = true;
                }
                else if (a.StartsWith("hoopscodegeneration:", StringComparison.OrdinalIgnoreCase))
                {
                    IsActive = true;
                    OutputFile = a.Substring("hoopscodegeneration:".Length);
                }
                else
                {
                    rest.Add(arg);
                }
            }
            return rest.ToArray();
        }
    }

    /// <summary>
    /// Small preview pictures of files.
    /// </summary>
    public static class PreviewHelper
    {
        public const int ThumbnailSize = 96;

        /// <summary>
        /// A thumbnail of an image file (scaled to ThumbnailSize), else the file's icon; load tells
        /// whether one was made.
        /// </summary>
        public static System.Drawing.Bitmap GetFileThumbNail(string path, out bool load)
        {
            load = false;
            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path))
            {
                return null;
            }
            try
            {
                using (var image = System.Drawing.Image.FromFile(path))
                {
                    double scale = Math.Min(1.0, (double)ThumbnailSize / Math.Max(image.Width, image.Height));
                    var thumb = new System.Drawing.Bitmap(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
                    load = true;
                    return thumb;
                }
            }
            catch (Exception ex) when (ex is OutOfMemoryException || ex is ArgumentException || ex is System.IO.IOException)
            {
                // Not an image: the file's icon instead.
            }
            try
            {
                using (var icon = System.Drawing.Icon.ExtractAssociatedIcon(path))
                {
                    if (icon != null)
                    {
                        load = true;
                        return icon.ToBitmap();
                    }
                }
            }
            catch (Exception ex) when (ex is ArgumentException || ex is System.IO.IOException || ex is NotImplementedException || ex is System.ComponentModel.Win32Exception)
            {
            }
            return null;
        }
    }
}
