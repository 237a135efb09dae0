// The class QUADATO.Harness.Core.Utils.Utils, which the parts call.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Extensions;

namespace QUADATO.Harness.Core.Utils
{
    public static class Utils
    {
        /// <summary>The kernel's colour text "(r=.. g=.. b=..)" of the colour (022's graphics plug-in).</summary>
        public static string ColorToString(QUADATO.Harness.MathLib.Styling.FlexColor color) => color.ColorToString();

        /// <summary>
        /// Keys of the web links that GetWebLink resolves; the name is the key in the application's
        /// configuration (appSettings).
        /// </summary>
        public enum WWWLinkActions
        {
            WWW_LINK,
            HexagonBasic,
            WebPages,
            SPDownload,
            WhatsNew,
            InfoPortal
        }

        /// <summary>
        /// Old files stored the quality as the int of Compatibility.Before_HpD_23.Quality (20, 50, 100,
        /// 200, 500); the member of the same name is taken, an unknown value gives Standard.
        /// </summary>
        public static class QualityCompatibilityConverter
        {
            public static Quality FromInt(int value)
            {
                var old = (Compatibility.Before_HpD_23.Quality)value;
                Quality q;
                return Enum.IsDefined(typeof(Compatibility.Before_HpD_23.Quality), old) &&
                       Enum.TryParse(old.ToString(), out q)
                           ? q
                           : Quality.Standard;
            }
        }

        /// <summary>True when the object's type is exactly T (subclasses do not match).</summary>
        public static bool IsTypeof<T>(this object o)
        {
            return o != null && o.GetType() == typeof(T);
        }

        /// <summary>True when the object's type is exactly t (subclasses do not match).</summary>
        public static bool IsTypeof(object o, Type t)
        {
            return o != null && o.GetType() == t;
        }

        /// <summary>True when the object is a T or derives from it.</summary>
        public static bool ObjectIs<T>(object o)
        {
            return o is T;
        }

        /// <summary>True when the object is a t or derives from it (the non-generic ObjectIs).</summary>
        public static bool ObjectIs(object o, Type t)
        {
            return t != null && t.IsInstanceOfType(o);
        }

        public static T ConvertAs<T>(object o) where T : class
        {
            return o as T;
        }

        /// <summary>The single-bit members of a [Flags] enum type that are set in value.</summary>
        public static IEnumerable<int> GetFlags(int value, Type enumType)
        {
            foreach (var v in Enum.GetValues(enumType))
            {
                int f = Convert.ToInt32(v);
                if (f != 0 && (f & (f - 1)) == 0 && (value & f) == f)
                    yield return f;
            }
        }

        public static bool TestFlag(int flags, int flag)
        {
            return (flags & flag) == flag;
        }

        /// <summary>As TestFlag(int, int), for 64-bit flags (021 tests TASK_TYPE, a long enum).</summary>
        public static bool TestFlag(long flags, long flag)
        {
            return (flags & flag) == flag;
        }

        /// <summary>Returns flags with flag set or cleared.</summary>
        public static int SetFlag(int flags, int flag, bool value)
        {
            return value ? (flags | flag) : (flags & ~flag);
        }

        /// <summary>True when both environments share a flag, e.g. Studio and Nailboard.</summary>
        public static bool CompareEnvironment(CmdRunEnv current, CmdRunEnv env)
        {
            return (current & env) != 0;
        }

        public static void SwapValues<T>(ref T a, ref T b)
        {
            T t = a;
            a = b;
            b = t;
        }

        /// <summary>Text of an object for the log; "null" for null.</summary>
        public static string ToString(object o)
        {
            return o == null ? "null" : o.GetType().Name + " [" + o + "]";
        }

        public static string RemoveNewLineFromString(this string text)
        {
            return text == null ? null : Regex.Replace(text, @"\r\n|\r|\n", " ");
        }

        /// <summary>
        /// Parses a number in the current culture, else with '.' or ',' as the decimal separator.
        /// </summary>
        public static bool TryParseDouble(this string text, out double value)
        {
            value = 0;
            if (string.IsNullOrWhiteSpace(text))
                return false;
            text = text.Trim();
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                return true;
            return double.TryParse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>Rounds away the noise of floating point arithmetic.</summary>
        public static double SmartRound(double value, int digits = 9)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
                return value;
            return Math.Round(value, digits);
        }

        /// <summary>The value as text with at most 3 decimals, in the current culture.</summary>
        public static string RoundedValue(double value)
        {
            return Math.Round(value, 3).ToString("0.###", CultureInfo.CurrentCulture);
        }

        #region AWG

        // American wire gauge: d(mm) = 0.127 * 92^((36 - n) / 39); gauges 1/0, 2/0, ... are n = 0, -1, ...
        private static double AwgDiameter(int n)
        {
            return 0.127 * Math.Pow(92, (36 - n) / 39.0);
        }

        /// <summary>Cross-section area (m², the area class's base unit, as every area value is held) of a gauge given as "12", "2/0", "00" or "-1".</summary>
        public static bool AWGToCSA(string awg, out double csa)
        {
            csa = 0;
            if (string.IsNullOrWhiteSpace(awg))
                return false;
            awg = awg.Trim();
            int n;
            var m = Regex.Match(awg, @"^(\d+)\s*/\s*0$");
            if (m.Success)
                n = 1 - int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            else if (Regex.IsMatch(awg, @"^00+$"))
                n = 1 - awg.Length;
            else if (!int.TryParse(awg, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
                return false;
            double d = AwgDiameter(n);
            csa = Math.PI / 4 * d * d * 1e-6;
            return true;
        }

        /// <summary>Cross-section area (m²) of a gauge number (1/0 is 0, 2/0 is -1): the same as AWGToCSA(string) for its text.</summary>
        public static double AWGToCSA(double awg)
        {
            double d = 0.127 * Math.Pow(92, (36 - awg) / 39.0);
            return Math.PI / 4 * d * d * 1e-6;
        }

        /// <summary>The text as an XML character-data section (018 stores a connection's password in it).</summary>
        public static string GetCData(string text)
        {
            return "<![CDATA[" + (text ?? string.Empty).Replace("]]>", "]]]]><![CDATA[>") + "]]>";
        }

        /// <summary>
        /// Reads a date text ("01-jan-2018 at 23:00:00", "2018-01-01 23:00:00", or any date the current or the
        /// invariant culture reads) into a value holder of that date; false for a text that is no date.
        /// </summary>
        public static bool ParseDate(string text, out Props.ValueHolder holder)
        {
            holder = null;
            if (string.IsNullOrWhiteSpace(text))
                return false;
            string t = text.Trim();
            DateTime d;
            string[] formats = { "dd-MMM-yyyy 'at' HH:mm:ss", "d-MMM-yyyy 'at' HH:mm:ss", "dd-MMM-yyyy", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd" };
            if (!DateTime.TryParseExact(t, formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d) &&
                !DateTime.TryParse(t, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out d) &&
                !DateTime.TryParse(t, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d))
                return false;
            holder = new Props.ValueHolder(d);
            return true;
        }

        /// <summary>Nearest gauge number of a cross-section area (m²); 1/0 is 0, 2/0 is -1.</summary>
        public static double CSAToAWG(double csa)
        {
            if (csa <= 0)
                return 0;
            double d = Math.Sqrt(4 * csa * 1e6 / Math.PI);
            return Math.Round(36 - 39 * Math.Log(d / 0.127, 92));
        }

        public static string AWGToString(int awg)
        {
            return awg > 0 ? awg.ToString(CultureInfo.InvariantCulture) : (1 - awg) + "/0";
        }

        #endregion

        #region Versions

        /// <summary>Version 1.0.0, packed as PartVersion does.</summary>
        public static int GetDefaultVersion()
        {
            return new Common.PartVersion(1, 0, 0).ToInt();
        }

        /// <summary>Raises the revision (build) part of a packed version by one.</summary>
        public static int IncrementBuildVersion(int version)
        {
            return version + 1;
        }

        public static bool VersionsEqual(int v1, int v2)
        {
            return v1 == v2;
        }

        public static string GetVersionString(this int version)
        {
            return Common.PartVersion.FromInt(version).ToString();
        }

        /// <summary>The value of a VERSION property: the packed number, with its text "major.minor.revision".</summary>
        public static Props.ValueHolder GetVersionVH(int version)
        {
            return new Props.ValueHolder(version, GetVersionString(version));
        }

        /// <summary>
        /// A length property (SI units) rounded up to the project's next-round wire length step (given in
        /// millimeters); unrounded when the project sets no step. Its text is in the project's length unit.
        /// </summary>
        public static Props.Property RoundLengthProperty(this double length, Settings.ProjectSettings settings)
        {
            double step = settings != null ? settings.GetNextRoundWireLength() / 1000.0 : 0;
            double value = step > 0 ? Math.Ceiling(SmartRound(length / step)) * step : length;
            var prop = new Props.Property(UNIT_CLASS.LENGTH, new Props.ValueHolder(value, Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH)));
            prop.SetUpStrVal();
            return prop;
        }

        /// <summary>As RoundLengthProperty(double, ...), for a float length (025 writes length.RoundLengthProperty(settings)).</summary>
        public static Props.Property RoundLengthProperty(this float length, Settings.ProjectSettings settings)
        {
            return RoundLengthProperty((double)length, settings);
        }

        private static Assembly MainAssembly
        {
            get { return Assembly.GetEntryAssembly() ?? typeof(Utils).Assembly; }
        }

        public static Version GetAssemblyVersion()
        {
            return MainAssembly.GetName().Version;
        }

        /// <summary>
        /// The version of the installed EPIS (026's "About PDM"): the file version of its communication library
        /// in the EPIS bin folder of the install configuration.
        /// </summary>
        public static string GetEpisVersion()
        {
            var episInfo = (EPIS.EPISInfo)QUADATO.Harness.Common.IoC.SimpleIoCContainer.GetInstance<QUADATO.Harness.Common.Interfaces.IEPISInfo>();
            var path = QUADATO.Harness.IO.FlexIOBase.CombinePath(episInfo.InstalConfig.EpisBinFolder, EPIS.EPISConstants.Dll.CommunicationXmlDll);
            return FileVersionInfo.GetVersionInfo(path).FileVersion;
        }

        public static string GetAssemblyVersionString()
        {
            return GetAssemblyVersion().ToString();
        }

        public static string GetAssemblyVersionWithDescriptionString()
        {
            var descr = MainAssembly.GetCustomAttribute<AssemblyDescriptionAttribute>();
            return descr == null || string.IsNullOrEmpty(descr.Description)
                       ? GetAssemblyVersionString()
                       : GetAssemblyVersionString() + " " + descr.Description;
        }

        public static string GetAboutVersionString()
        {
            var v = GetAssemblyVersion();
            return string.Format("{0}.{1} (build {2}.{3})", v.Major, v.Minor, v.Build, v.Revision);
        }

        /// <summary>Folder of this assembly.</summary>
        public static string AssemblyPath
        {
            get { return Path.GetDirectoryName(typeof(Utils).Assembly.Location); }
        }

        #endregion

        #region Assemblies

        public static List<Assembly> GetAssemblies()
        {
            return GetAssemblies(null, false, false);
        }

        /// <summary>
        /// The program's own assemblies (names starting with "QUADATO.Harness"): those loaded and those
        /// lying beside this one. nameFilter keeps only names containing it; includeAll also returns
        /// every other loaded assembly; excludeImportExport leaves out the ImportExport assemblies.
        /// </summary>
        public static List<Assembly> GetAssemblies(string nameFilter, bool includeAll, bool excludeImportExport)
        {
            var result = new Dictionary<string, Assembly>();
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (asm.IsDynamic)
                    continue;
                result[asm.GetName().Name] = asm;
            }

            try
            {
                foreach (var file in Directory.GetFiles(AssemblyPath, "QUADATO.Harness*.dll"))
                {
                    var name = Path.GetFileNameWithoutExtension(file);
                    if (result.ContainsKey(name))
                        continue;
                    try
                    {
                        result[name] = Assembly.LoadFrom(file);
                    }
                    catch (Exception e)
                    {
                        Log.Warn("Cannot load assembly {0}: {1}", file, e.Message);
                    }
                }
            }
            catch (IOException)
            {
            }

            return result.Values
                         .Where(a => includeAll || a.GetName().Name.StartsWith("QUADATO.Harness", StringComparison.OrdinalIgnoreCase))
                         .Where(a => nameFilter == null || a.GetName().Name.IndexOf(nameFilter, StringComparison.OrdinalIgnoreCase) >= 0)
                         .Where(a => !excludeImportExport || a.GetName().Name.IndexOf("ImportExport", StringComparison.OrdinalIgnoreCase) < 0)
                         .ToList();
        }

        #endregion

        /// <summary>
        /// Deep copy through the program's serializer ([SerializedClass]/[Serialized] members), binary by
        /// default.
        /// </summary>
        public static T MemoryClone<T>(T o, SerializeFormat format = SerializeFormat.Binary)
        {
            if (o == null)
                return default(T);
            using (var ms = new MemoryStream())
            {
                Serializer.Serialize(ms, o, format);
                ms.Position = 0;
                return (T)Serializer.Deserialize(o.GetType(), ms);
            }
        }

        /// <summary>Opens a file with the program the system associates with it.</summary>
        public static void ShellExec(string file, FileOpenIntent intent)
        {
            var psi = new ProcessStartInfo(file) { UseShellExecute = true };
            if (intent == FileOpenIntent.Edit)
                psi.Verb = "edit";
            Process.Start(psi);
        }

        /// <summary>
        /// The web link named action, read from the application's configuration (appSettings);
        /// empty when none is set.
        /// </summary>
        public static string GetWebLink(string action)
        {
            return ConfigurationManager.AppSettings[action] ?? string.Empty;
        }

        public static string GetInfoPortalLink()
        {
            return GetWebLink(WWWLinkActions.InfoPortal.ToString());
        }

        /// <summary>
        /// True in the Visual Studio designer, where components must not touch the running program.
        /// </summary>
        public static bool IsInDesigner()
        {
            if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
                return true;
            return string.Equals(Process.GetCurrentProcess().ProcessName, "devenv", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsRuninngOnRemoteDesktop()
        {
            return SystemInformation.TerminalServerSession;
        }

        public static bool VistaOrBetterPresent
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6; }
        }

        /// <summary>Desktop composition is a Windows feature; elsewhere it is off.</summary>
        public static bool AeroEnabled
        {
            get
            {
                if (!VistaOrBetterPresent)
                    return false;
                try
                {
                    bool enabled;
                    DwmIsCompositionEnabled(out enabled);
                    return enabled;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        [System.Runtime.InteropServices.DllImport("dwmapi.dll")]
        private static extern int DwmIsCompositionEnabled(out bool enabled);

        /// <summary>Ratio of the control's DPI to the standard 96 DPI.</summary>
        public static void GetDPIRatio(Control control, out double ratioX, out double ratioY)
        {
            using (var g = control.CreateGraphics())
            {
                ratioX = g.DpiX / 96.0;
                ratioY = g.DpiY / 96.0;
            }
        }

        /// <summary>Whether the control or a control inside it has the focus (021's designer picks its help page by it).</summary>
        public static bool HasFocusWithChildren(this Control control)
        {
            return control.Focused || control.ContainsFocus;
        }

        public static double GetDPI_XRatio(this Control control)
        {
            double rx, ry;
            GetDPIRatio(control, out rx, out ry);
            return rx;
        }

        /// <summary>The innermost focused control under container, or null.</summary>
        public static Control GetFocusedControl(ContainerControl container)
        {
            Control c = container.ActiveControl;
            while (c is ContainerControl cc && cc.ActiveControl != null)
                c = cc.ActiveControl;
            return c;
        }

        /// <summary>
        /// Compares names so that numbers inside them count by value: "X2" before "X10".
        /// </summary>
        public static int CompareTextWithNumber(string x, string y, bool ascending)
        {
            int r;
            if (x == null || y == null)
                r = x == null ? (y == null ? 0 : -1) : 1;
            else
            {
                var px = Regex.Split(x, @"(\d+)");
                var py = Regex.Split(y, @"(\d+)");
                r = 0;
                for (int i = 0; r == 0 && i < Math.Min(px.Length, py.Length); i++)
                {
                    long nx, ny;
                    if (long.TryParse(px[i], out nx) && long.TryParse(py[i], out ny))
                        r = nx.CompareTo(ny);
                    else
                        r = string.Compare(px[i], py[i], StringComparison.CurrentCultureIgnoreCase);
                }
                if (r == 0)
                    r = px.Length.CompareTo(py.Length);
            }
            return ascending ? r : -r;
        }

        /// <summary>Writes the machine and process facts to the log.</summary>
        public static void LogMachineInfo()
        {
            Log.Write("OS: {0}, 64-bit OS: {1}, 64-bit process: {2}", Environment.OSVersion, Environment.Is64BitOperatingSystem, Environment.Is64BitProcess);
            Log.Write("Machine: {0}, processors: {1}, CLR: {2}", Environment.MachineName, Environment.ProcessorCount, Environment.Version);
            Log.Write("Culture: {0}, UI culture: {1}", CultureInfo.CurrentCulture.Name, CultureInfo.CurrentUICulture.Name);
            Log.Write("Program version: {0}", GetAssemblyVersionString());
        }
    }
}
