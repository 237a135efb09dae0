/*
 * Resolves, caches and persists the application language, and renders keyboard shortcuts as
 * display text. The language comes from lrs2.dat under the temp Settings folder, else from lrs.dat
 * beside the assembly, else from the resource system's own language. GetApplicationLanguage caches
 * the first result in _appLanguage for the rest of the process. Saving writes the numeric enum
 * value to lrs2.dat, and ResetLanguageToDefault writes it and then rereads it, so the cached
 * fields and LRS.Instance agree. ShortCut turns modifier flags into localized prefixes and maps
 * the remaining key code to a short label.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.LrsSystem.LangResImpl;
using QUADATO.Harness.Core.Properties;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.Lrs
{
    public class Lrs
    {
        /// <summary>
        /// Section names passed as the first argument to LRS.Instance lookups; ShortCut uses CORE
        /// for its page and backspace labels.
        /// </summary>
        public const string LIBRARY = "Library";
        public const string COMMANDS = "Commands";
        public const string CORE = "Core";
        public const string CONTROLS = "Controls";
        public const string GRAPHICS = "Graphics";
        public const string PROP_GRID = "PropGrid";
        public const string EXCEPTIONS = "Exceptions";
        public const string EXCHANGE = "Exchange";
        public const string PART_BROWSER = "PartBrowser";
        public const string PROJECT = "Project";
        public const string REPORT = "Report";
        public const string STUDIO = "Studio";
        public const string VARIANT = "Variant";
        public const string NAILBOARD = "Nailboard";
        public const string DESIGNER = "Designer";
        public const string CABLEDRAWING = "CableDrawing";
        public const string DRAWING = "Drawing";
        public const string TRANSLATOR = "Translator";
        public const string EPIS = "Epis";
        public const string PLATFORM = "Platform";

        //  these shall not be translatable....
        public const string FunctionDefinitions = "FunctionDefinitions";

        /// <summary>
        /// Caches for the resolved language, where null means not yet resolved. _appLanguage is
        /// filled by GetApplicationLanguage or ResetLanguageToDefault, and _defaultLanguage by
        /// every GetDefaultLanguage call.
        /// </summary>
        private static Language? _appLanguage;
        private static Language? _defaultLanguage;

        /// <summary>
        /// Resolves through GetDefaultLanguage on first use only, so later changes to lrs2.dat are
        /// not seen until ResetLanguageToDefault refreshes the cache.
        /// </summary>
        public static Language GetApplicationLanguage()
        {
            if (_appLanguage != null)
            {
                return (Language)_appLanguage;
            }

            _appLanguage = GetDefaultLanguage();
            return (Language) _appLanguage;
        }

        /// <summary>
        /// Rereads the files on each call and updates only _defaultLanguage, not the application
        /// cache. The final fallback to LRS.Instance.Language keeps the result from being null.
        /// </summary>
        public static Language GetDefaultLanguage()
        {
            //  check for a language saved temporarily from user settings
            var lang = GetAppLanguageFromFile(BuildLrs2DatPath());

            //  get it from lrs.dat if lrs2.dat doesn't exist
            if (lang == null)
            {
                lang = GetAppLanguageFromFile(BuildLrsDatPath());
            }

            //  fall back to the language of the resource system
            _defaultLanguage = lang ?? LRS.Instance.Language;
            return (Language) _defaultLanguage;
        }

        public static string BuildLrs2DatPath()
        {
            // This per-user file in the temp directory's Settings folder is checked first, so a
            // value written here overrides the lrs.dat that sits beside the assembly.
            return FlexIOBase.BuildPath(QUADATO.Harness.IO.FlexIOBase.GetTempDir(), "Settings", "lrs2.dat");
        }

        public static string BuildLrsDatPath()
        {
            // Looks for lrs.dat in the folder that holds the assembly declaring Lrs.
            return FlexIOBase.BuildPath(FlexIOBase.GetParentPath(Assembly.GetAssembly(typeof(Lrs)).Location), "lrs.dat");
        }

        /// <summary>
        /// Persists Settings.Common.Language; when no language is set, nothing is written.
        /// </summary>
        public static void SaveApplicationLanguage()
        {
            if (Settings.Settings.Common.Language != null)
            {
                SaveAppLang((Language) Settings.Settings.Common.Language);
            }
        }

        protected static void SaveAppLang(Language language)
        {
            // Writes only when the language differs from the one in the file or the file is still
            // missing, so an unchanged choice does not rewrite the file on every save.
            if (language != GetAppLanguageFromFile(BuildLrs2DatPath()) || !File.Exists(BuildLrs2DatPath()))
            {
                try
                {
                    WriteAppLangFile(language);
                }
                catch (Exception ex)
                {
                    // Write failures are only logged, so saving the language does not throw to the
                    // caller.
                    QUADATO.Harness.Common.Log.WriteVerbose("Lrs.SaveAppLang {0}", ex.ToString());
                }
            }
        }

        public static void WriteAppLangFile(Language lang)
        {
            // Stores the enum's integer as text, so a Language whose value is 2 becomes the single
            // line "2", the form that GetAppLanguageFromFile parses back.
            FlexIOBase.WriteTextFile(BuildLrs2DatPath(), ((int) lang).ToString(), false);
        }

        public static void ResetLanguageToDefault(Language defaultLanguage)
        {
            SaveAppLang(defaultLanguage);
            // The assignments run right to left: the default is reread from the just-written
            // lrs2.dat and then pushed into the resource system and both caches. If the write
            // failed, the old file content or the lrs.dat fallback is what gets applied.
            _defaultLanguage = _appLanguage = LRS.Instance.Language = GetDefaultLanguage();
        }

        /// <summary>
        /// Returns the first line that is neither blank nor a # comment and parses to a defined
        /// Language value, so the lines "# saved", "" and "3" give 3 if 3 is defined. Numeric lines
        /// with undefined values are skipped. A missing file yields null. Any exception is logged
        /// and also yields null, which ends the scan; a non-numeric line makes int.Parse throw.
        /// </summary>
        protected static Language? GetAppLanguageFromFile(String fullPath)
        {
            try
            {
                if (!FlexIOBase.FileExists(fullPath))
                {
                    return null;
                }

                using (var reader = (TextReader) File.OpenText(fullPath))
                {
                    var line = reader.ReadLine();
                    while (line != null)
                    {
                        line = line.Trim();
                        if (line != string.Empty && !line.StartsWith("#"))
                        {
                            //  safe to continue only if we are dealing with value
                            var value = (Language) int.Parse(line);
                            if (Enum.IsDefined(typeof(Language), value))
                            {
                                return value;
                            }
                        }
                        line = reader.ReadLine();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteVerbose("Lrs.GetAppLangFromFile {0}", ex.ToString());
            }
            return null;
        }

        public static void RegisterHpDRecipe()
        {
            // Merges the recipe stored in the embedded lrs_recipe resource into the shared default
            // recipe.
            Recipe.DefaultRecipe.MergeWith(Recipe.Load(Resources.lrs_recipe));
        }

        /// <summary>
        /// Builds a label such as CTRL+SHIFT+S, with the modifier texts first in the fixed order
        /// Ctrl, Shift, Alt, each followed by +, and the key label last. Keys.None gets a localized
        /// None text instead.
        /// </summary>
        public static string ShortCut(Keys what)
        {
            if (what == Keys.None)
            {
                return LRS.Instance["None", "None"];
            }

            var sb = new StringBuilder();

            if (Utils.Utils.TestFlag((int)what, (int)Keys.Control))
            {
                sb.Append(LRS.Instance["CTRL", "CTRL"] + "+");
                // Clearing the flag with XOR leaves only the key code, so the switch below matches
                // plain keys rather than combined values.
                what ^= Keys.Control;
            }

            if (Utils.Utils.TestFlag((int)what, (int)Keys.Shift))
            {
                sb.Append(LRS.Instance["SHIFT", "SHIFT"] + "+");
                what ^= Keys.Shift;
            }

            if (Utils.Utils.TestFlag((int)what, (int)Keys.Alt))
            {
                sb.Append(LRS.Instance["ALT", "ALT"] + "+");
                what ^= Keys.Alt;
            }

            String retval;
            switch (what)
            {
                // A modifier pressed alone produces only the prefix, so Control|ControlKey gives
                // the CTRL text and a trailing +.
                case Keys.ShiftKey:
                case Keys.ControlKey:
                case Keys.Menu:
                    return sb.ToString();

                case Keys.Add:
                    retval = "Num +";
                    break;
                case Keys.Apps:
                case Keys.BrowserBack:
                case Keys.BrowserForward:
                case Keys.BrowserRefresh:
                case Keys.BrowserStop:
                case Keys.BrowserSearch:
                case Keys.BrowserFavorites:
                case Keys.BrowserHome:
                case Keys.Attn:
                case Keys.Capital:
                case Keys.Clear:
                case Keys.Crsel:
                case Keys.Cancel:
                    // Keys with no useful printable form are shown as ???.
                    retval = "???";
                    break;

                case Keys.D0:
                    retval = "0";
                    break;
                case Keys.D1:
                    retval = "1";
                    break;
                case Keys.D2:
                    retval = "2";
                    break;
                case Keys.D3:
                    retval = "3";
                    break;
                case Keys.D4:
                    retval = "4";
                    break;
                case Keys.D5:
                    retval = "5";
                    break;
                case Keys.D6:
                    retval = "6";
                    break;
                case Keys.D7:
                    retval = "7";
                    break;
                case Keys.D8:
                    retval = "8";
                    break;
                case Keys.D9:
                    retval = "9";
                    break;

                case Keys.Decimal:
                    retval = "Num .";
                    break;
                case Keys.Divide:
                    retval = "Num /";
                    break;
                case Keys.Down:
                    retval = "v";
                    break;

                case Keys.Left:
                    retval = "<";
                    break;

                // Page and backspace labels are looked up in the CORE section so they can be
                // translated; the other labels are fixed text.
                case Keys.Next:
                    retval = LRS.Instance[CORE, "Page_Down", "Page_Down"];
                    break;
                case Keys.Prior:
                    retval = LRS.Instance[CORE, "Page_Up", "Page_Up"];
                    break;
                case Keys.Back:
                    retval = LRS.Instance[CORE, "Backspace", "Backspace"];
                    break;

                case Keys.MediaNextTrack:
                case Keys.MediaPreviousTrack:
                case Keys.MediaStop:
                case Keys.MediaPlayPause:
                case Keys.LaunchMail:
                case Keys.LaunchApplication1:
                case Keys.LaunchApplication2:
                case Keys.LineFeed:
                case Keys.EraseEof:
                case Keys.KanaMode:
                case Keys.JunjaMode:
                case Keys.FinalMode:
                case Keys.HanjaMode:
                case Keys.IMEConvert:
                case Keys.IMENonconvert:
                case Keys.IMEAccept:
                case Keys.IMEModeChange:
                case Keys.NoName:
                case Keys.KeyCode:
                case Keys.MButton:
                    retval = "???";
                    break;

                case Keys.Multiply:
                    retval = "*";
                    break;

                case Keys.Pause:
                case Keys.Modifiers:
                case Keys.VolumeMute:
                case Keys.VolumeDown:
                case Keys.VolumeUp:
                case Keys.SelectMedia:
                case Keys.Select:
                case Keys.Print:
                case Keys.Play:
                case Keys.Pa1:
                case Keys.None:
                case Keys.OemClear:
                case Keys.Packet:
                case Keys.Oem8:
                case Keys.ProcessKey:
                case Keys.Separator:
                case Keys.Snapshot:
                case Keys.Sleep:
                case Keys.XButton1:
                case Keys.XButton2:
                case Keys.Zoom:
                    retval = "???";
                    break;

                case Keys.Right:
                    retval = "->";
                    break;

                case Keys.Subtract:
                    retval = "Num -";
                    break;

                case Keys.Up:
                    retval = "^";
                    break;

                case Keys.OemSemicolon:
                    retval = ";";
                    break;
                case Keys.OemPipe:
                    retval = @"\";
                    break;
                case Keys.OemCloseBrackets:
                    retval = "]";
                    break;
                case Keys.OemQuotes:
                    retval = "\"";
                    break;
                case Keys.OemBackslash:
                    retval = @"\";
                    break;
                case Keys.OemMinus:
                    retval = "-";
                    break;
                case Keys.OemOpenBrackets:
                    retval = "[";
                    break;
                case Keys.OemPeriod:
                    retval = ".";
                    break;
                case Keys.OemQuestion:
                    retval = "?";
                    break;
                case Keys.Oemcomma:
                    retval = ",";
                    break;
                case Keys.Oemplus:
                    retval = "+";
                    break;
                case Keys.Oemtilde:
                    retval = "~";
                    break;

                default:
                    // Any key not listed uses its enum name, so F5 renders as F5.
                    retval = what.ToString();
                    break;
            }

            sb.Append(retval);
            return sb.ToString();
        }
    }
}
