// UI helpers of the control library: the wait cursor, the store of window places and UI values (UIFormSet)
// and control helpers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevComponents.DotNetBar;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.Primitives.Utils
{
    /// <summary>Shows the wait cursor until disposed: <c>using (WaitCursor.Using) { ... }</c>. Nested uses keep it on.</summary>
    public sealed class WaitCursor : IDisposable
    {
        private static int _depth;
        private bool _disposed;

        private WaitCursor()
        {
            if (_depth++ == 0) Cursor.Current = Cursors.WaitCursor;
        }

        public static WaitCursor Using => new WaitCursor();

        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;
            if (--_depth == 0) Cursor.Current = Cursors.Default;
        }
    }

    /// <summary>
    /// Keeps window places and sizes, dock layouts and small UI values between runs, in one XML file per user
    /// ("uiformset.xml" in the application's folder under the user's application data).
    /// </summary>
    public static class UIFormSet
    {
        private static readonly object Sync = new object();
        private static Dictionary<string, string> _values;

        /// <summary>The file the values are kept in; tests and hosts may point it elsewhere.</summary>
        public static string FilePath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            string.IsNullOrEmpty(ApplicationInfo.ApplicationName) ? "Harness" : ApplicationInfo.ApplicationName, "uiformset.xml");

        private static Dictionary<string, string> Values
        {
            get
            {
                if (_values != null) return _values;
                _values = new Dictionary<string, string>();
                try
                {
                    if (File.Exists(FilePath))
                        foreach (XElement e in XDocument.Load(FilePath).Root.Elements("v"))
                            _values[(string)e.Attribute("k")] = e.Value;
                }
                catch (Exception ex) when (ex is IOException || ex is System.Xml.XmlException || ex is UnauthorizedAccessException)
                {
                    // An unreadable file starts an empty store; the next save writes a new one.
                }
                return _values;
            }
        }

        private static void Flush()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                new XDocument(new XElement("uiformset", Values.Select(kv => new XElement("v", new XAttribute("k", kv.Key), kv.Value)))).Save(FilePath);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // The layout is a convenience: a read-only profile does not stop the program.
            }
        }

        private static string Get(string key) { lock (Sync) return Values.TryGetValue(key, out string v) ? v : null; }

        private static void Set(string key, string value) { lock (Sync) { Values[key] = value; Flush(); } }

        public static void SaveValue(string key, object value) => Set(key, Convert.ToString(value, CultureInfo.InvariantCulture));

        public static bool LoadBool(string key, bool defaultValue) => bool.TryParse(Get(key), out bool b) ? b : defaultValue;

        public static int LoadInt(string key, int defaultValue)
            => int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;

        public static string LoadString(string key, string defaultValue) => Get(key) ?? defaultValue;

        /// <summary>Saves the place, size and state of a form (its normal bounds when maximized).</summary>
        public static void SaveForm(string name, Form form)
        {
            Rectangle b = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            Set("form." + name, string.Join(",", b.X, b.Y, b.Width, b.Height, (int)form.WindowState));
        }

        /// <summary>Puts a form back where <see cref="SaveForm"/> left it, if that place is still on a screen.</summary>
        public static void LoadForm(string name, Form form)
        {
            int[] v = Ints(Get("form." + name), 5);
            if (v == null) return;
            var b = new Rectangle(v[0], v[1], v[2], v[3]);
            if (!Screen.AllScreens.Any(s => s.WorkingArea.IntersectsWith(b))) return;
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = form.FormBorderStyle == FormBorderStyle.Sizable || form.FormBorderStyle == FormBorderStyle.SizableToolWindow
                ? b : new Rectangle(b.Location, form.Size);
            if ((FormWindowState)v[4] == FormWindowState.Maximized) form.WindowState = FormWindowState.Maximized;
        }

        public static void SaveControlSize(string name, Control control)
            => Set("size." + name, string.Join(",", control.Width, control.Height));

        public static void LoadControlSize(string name, Control control)
        {
            int[] v = Ints(Get("size." + name), 2);
            if (v != null && v[0] > 0 && v[1] > 0) control.Size = new Size(v[0], v[1]);
        }

        /// <summary>Saves which side each dock site's bars sit on and the sites' sizes.</summary>
        public static void SaveDockSites(string name, DotNetBarManager manager)
        {
            foreach (var (side, site) in DockSites(manager))
                if (site != null) Set("dock." + name + "." + side, string.Join(",", site.Width, site.Height, site.Visible ? 1 : 0));
        }

        public static void LoadDockSites(string name, DotNetBarManager manager)
        {
            foreach (var (side, site) in DockSites(manager))
            {
                int[] v = site == null ? null : Ints(Get("dock." + name + "." + side), 3);
                if (v == null) continue;
                if (site.Dock == DockStyle.Left || site.Dock == DockStyle.Right) site.Width = v[0];
                else if (site.Dock == DockStyle.Top || site.Dock == DockStyle.Bottom) site.Height = v[1];
                site.Visible = v[2] != 0;
            }
        }

        private static IEnumerable<(string, DockSite)> DockSites(DotNetBarManager m)
        {
            yield return ("left", m.LeftDockSite);
            yield return ("right", m.RightDockSite);
            yield return ("top", m.TopDockSite);
            yield return ("bottom", m.BottomDockSite);
        }

        private static int[] Ints(string s, int count)
        {
            if (s == null) return null;
            string[] parts = s.Split(',');
            if (parts.Length < count) return null;
            var r = new int[count];
            for (int i = 0; i < count; i++)
                if (!int.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out r[i])) return null;
            return r;
        }
    }

    public static class ControlUtils
    {
        /// <summary>The background colour of the program's forms and dialogs.</summary>
        public static Color GetFormBGColor() => Color.FromArgb(239, 243, 250);

        /// <summary>True while the code runs inside the forms designer (not in the program).</summary>
        public static bool IsInDesigner()
            => LicenseManager.UsageMode == LicenseUsageMode.Designtime
               || string.Equals(Process.GetCurrentProcess().ProcessName, "devenv", StringComparison.OrdinalIgnoreCase);

        /// <summary>Gives a wizard the program's 2007 look: header and footer in the form colour.</summary>
        public static void SetWizardTo2007(Wizard wizard)
        {
            wizard.ButtonStyle = eWizardStyle.Office2007;
            wizard.BackColor = GetFormBGColor();
            wizard.HeaderStyle.BackColor = Color.White;
            wizard.FooterStyle.BackColor = GetFormBGColor();
        }

        /// <summary>Opens a file, folder or address with the program the system links to it.</summary>
        public static void ShellExec(string path)
        {
            if (string.IsNullOrEmpty(path)) return;
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }
    }
}
