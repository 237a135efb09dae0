/*
 * Serves the user interface texts of a language as a singleton, stored as language, then section
 * (case-insensitive), then key (case-sensitive), then text. A language's texts load lazily: the
 * first lookup, LoadFile or AddText in a language reads its default files once through Texts and
 * keeps the result, even when empty. Every indexer and helper ends in Get or TryGet, which take
 * _lock because a lookup may load and insert a language. Get falls back to the caller's default
 * text, then the key, then an empty string; the enum, action and shortcut helpers only build keys
 * and defaults for it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace QUADATO.Harness.Common.LrsSystem
{
    /// <summary>
    /// Language resource system: the user interface texts of the current language, found by section
    /// and key. A key that no loaded text file holds gives the default text of the call (or the key).
    /// Text files are XML: &lt;lrs&gt;&lt;section name="Core"&gt;&lt;s k="key"&gt;text&lt;/s&gt;...;
    /// they are read from the folder "Lrs/&lt;symbol&gt;" (e.g. Lrs/en) beside the program, or loaded with LoadFile.
    /// </summary>
    public class LRS : Singleton<LRS>
    {
        /// <summary>
        /// Each language's LCID, Lrs folder symbol, culture code and LRS id; the LangTo methods
        /// read one column and fall back for a language not listed.
        /// </summary>
        private static readonly Dictionary<Language, Tuple<int, string, string, string>> LanguageData = new Dictionary<Language, Tuple<int, string, string, string>>
        {
            // LCID, symbol, language code, LRS id
            { Language.English, Tuple.Create(1033, "en", "en-US", "English") },
            { Language.German, Tuple.Create(1031, "de", "de-DE", "German") },
            { Language.French, Tuple.Create(1036, "fr", "fr-FR", "French") },
            { Language.Spanish, Tuple.Create(3082, "es", "es-ES", "Spanish") },
            { Language.Italian, Tuple.Create(1040, "it", "it-IT", "Italian") },
            { Language.Russian, Tuple.Create(1049, "ru", "ru-RU", "Russian") },
            { Language.Polish, Tuple.Create(1045, "pl", "pl-PL", "Polish") },
            { Language.Czech, Tuple.Create(1029, "cs", "cs-CZ", "Czech") },
            { Language.Hungarian, Tuple.Create(1038, "hu", "hu-HU", "Hungarian") },
            { Language.SimplifiedChinese, Tuple.Create(2052, "zh", "zh-CN", "SimplifiedChinese") },
            { Language.Korean, Tuple.Create(1042, "ko", "ko-KR", "Korean") },
            { Language.Japanese, Tuple.Create(1041, "ja", "ja-JP", "Japanese") },
            { Language.Portuguese_PT, Tuple.Create(2070, "pt", "pt-PT", "Portuguese_PT") },
            { Language.Portuguese_BR, Tuple.Create(1046, "br", "pt-BR", "Portuguese_BR") },
            { Language.Tunisia, Tuple.Create(7169, "ar", "ar-TN", "Tunisia") },
        };

        private readonly object _lock = new object();
        private readonly Dictionary<Language, Dictionary<string, Dictionary<string, string>>> _languages = new Dictionary<Language, Dictionary<string, Dictionary<string, string>>>();
        private Language _language = Language.English;

        protected LRS()
        {
        }

        /// <summary>
        /// How many folder levels above the program the solution folder lies (development runs look for
        /// the Lrs folder there too).
        /// </summary>
        public static int SolutionDirLevel { get; set; }

        public static IEnumerable<Language> Languages
        {
            // ToList hands callers a copy, so they cannot change the table through it.
            get { return LanguageData.Keys.ToList(); }
        }

        /// <summary>
        /// The current language.
        /// </summary>
        public Language Language
        {
            get { return _language; }
            // Changing the language loads nothing; the new language's files are read on its first
            // lookup, and texts already loaded for the old one stay cached.
            set
            {
                lock (_lock)
                {
                    _language = value;
                }
            }
        }

        /// <summary>The text of the key in the given language (the key itself when that language lacks it).</summary>
        public string this[string section, string key, Language language]
        {
            get
            {
                string text;
                // Looks up in the given language rather than the current one, which may load that
                // language's files; a missing text falls back only to the key, never to a default
                // text.
                return TryGet(section, key, language, out text) ? text : key;
            }
        }

        /// <summary>
        /// The text of a key that is its own section (as callers write this[key, key], e.g. "PleaseWait"); the
        /// key itself when missing.
        /// </summary>
        public string this[string key]
        {
            get { return Get(key, key, key); }
        }

        public string this[string section, string key]
        {
            get { return Get(section, key, key); }
        }

        public string this[string section, string key, string defaultText]
        {
            get { return Get(section, key, defaultText); }
        }

        /// <summary>The same lookup with the key and its default text as one pair.</summary>
        public string this[string section, (string key, string defaultText) entry]
        {
            get { return Get(section, entry.key, entry.defaultText); }
        }

        /// <summary>
        /// The text with {0}.. filled in from args.
        /// </summary>
        public string this[string section, string key, string defaultText, params object[] args]
        {
            get
            {
                string text = Get(section, key, defaultText);
                // Without args the text is returned unformatted, so braces in it stay as written;
                // with args, "Open {0}" and "a.txt" give "Open a.txt".
                return args == null || args.Length == 0 ? text : string.Format(text, args);
            }
        }

        public bool ContainsString(string section, string key)
        {
            string text;
            // Checks only the current language's loaded texts; no default text plays a part.
            return TryGet(section, key, _language, out text);
        }

        /// <summary>
        /// Text of an enum value: key "EnumType.Member" in the section, default the member name.
        /// </summary>
        public string GetEnum(string section, object enumValue)
        {
            if (enumValue == null)
            {
                return string.Empty;
            }
            // E.g. Color.Red in section "Enums" looks up "Color.Red" and falls back to "Red"; a
            // combination of flags uses the enum's joined ToString text, such as "Color.Red,
            // Blue".
            return Get(section, GetEnumLRSKey(enumValue), enumValue.ToString());
        }

        public string GetEnum<T>(string section, T enumValue)
        {
            return GetEnum(section, (object)enumValue);
        }

        public string GetEnum(string section, Type enumType, object enumValue)
        {
            if (enumValue == null)
            {
                return string.Empty;
            }
            // A raw number such as a stored 2 is turned into the matching member of enumType, so
            // it finds the same key as the enum value itself; the key always takes enumType's
            // name, not the runtime type of the value.
            object value = enumType.IsEnum && !(enumValue is Enum) ? Enum.ToObject(enumType, enumValue) : enumValue;
            return Get(section, enumType.Name + "." + value, value.ToString());
        }

        /// <summary>Translates the components of a form (its LangRes).</summary>
        public void Load(LangRes langRes)
        {
            if (langRes != null)
            {
                langRes.Translate();
            }
        }

        /// <summary>Sets the translated texts of the actions: section, key "Action.Name" (and ".ToolTipText").</summary>
        public void LoadActions(IEnumerable<Actions.Action> actions, string section = "Commands")
        {
            if (actions == null)
            {
                return;
            }
            foreach (Actions.Action action in actions)
            {
                // Null actions, actions without a name and actions whose LRSable is false keep
                // their texts.
                if (action == null || string.IsNullOrEmpty(action.Name) || !action.LRSable)
                {
                    continue;
                }
                // The action's current text serves as default, so a missing key leaves it
                // unchanged; a null current text makes Get fall back to the key itself.
                action.Text = this[section, action.Name, action.Text];
                action.ToolTipText = this[section, action.Name + ".ToolTipText", action.ToolTipText];
            }
        }

        /// <summary>Translates the actions of an action list provider.</summary>
        public void LoadALP(Actions.ActionListProvider provider, string section = "Commands")
        {
            if (provider != null)
            {
                LoadActions(provider.Actions, section);
            }
        }

        /// <summary>Text of a shortcut key, e.g. "Ctrl+Shift+F5" (modifier names from the section "Keys").</summary>
        public string ShortCut(System.Windows.Forms.Keys keys)
        {
            if (keys == System.Windows.Forms.Keys.None)
            {
                return string.Empty;
            }
            // Modifiers are always listed in the order Ctrl, Shift, Alt before the key, whatever
            // their bit order; e.g. Control|Shift|F5 gives "Ctrl+Shift+F5" when the "Keys" section
            // has no texts for them.
            var parts = new List<string>();
            if ((keys & System.Windows.Forms.Keys.Control) != 0)
            {
                parts.Add(this["Keys", "Ctrl", "Ctrl"]);
            }
            if ((keys & System.Windows.Forms.Keys.Shift) != 0)
            {
                parts.Add(this["Keys", "Shift", "Shift"]);
            }
            if ((keys & System.Windows.Forms.Keys.Alt) != 0)
            {
                parts.Add(this["Keys", "Alt", "Alt"]);
            }
            // The KeyCode mask drops the modifier bits, leaving the key whose enum name is looked
            // up in the "Keys" section.
            System.Windows.Forms.Keys key = keys & System.Windows.Forms.Keys.KeyCode;
            parts.Add(this["Keys", key.ToString(), key.ToString()]);
            return string.Join("+", parts);
        }

        public string GetEnumLRSKey(object enumValue)
        {
            // The key is the runtime type's short name, a dot and the value's ToString, e.g.
            // "Color.Red".
            return enumValue.GetType().Name + "." + enumValue;
        }

        /// <summary>
        /// Reads one text file of the current language.
        /// </summary>
        public void LoadFile(string path)
        {
            lock (_lock)
            {
                // Texts runs first and loads the default files if this language has none yet, so
                // this file is applied after them and its keys replace theirs; errors from reading
                // the XML reach the caller.
                LoadFile(path, Texts(_language));
            }
        }

        private Dictionary<string, Dictionary<string, string>> Texts(Language language)
        {
            Dictionary<string, Dictionary<string, string>> texts;
            // The new dictionary is stored as soon as it is created; a language whose folder is
            // missing keeps an empty one, and its files are never looked for again.
            if (!_languages.TryGetValue(language, out texts))
            {
                texts = new Dictionary<string, Dictionary<string, string>>(System.StringComparer.OrdinalIgnoreCase);
                _languages[language] = texts;
                LoadDefaultFiles(language, texts);
            }
            return texts;
        }

        private static void LoadFile(string path, Dictionary<string, Dictionary<string, string>> target)
        {
            var doc = new XmlDocument();
            doc.Load(path);
            // GetElementsByTagName finds section elements at any depth below the root, and
            // likewise the s elements below each section.
            foreach (XmlElement section in doc.DocumentElement.GetElementsByTagName("section"))
            {
                string name = section.GetAttribute("name");
                Dictionary<string, string> texts;
                // Sections of the same name in several files merge into one dictionary; a key read
                // again replaces the earlier text.
                if (!target.TryGetValue(name, out texts))
                {
                    texts = new Dictionary<string, string>(System.StringComparer.Ordinal);
                    target[name] = texts;
                }
                foreach (XmlElement s in section.GetElementsByTagName("s"))
                {
                    texts[s.GetAttribute("k")] = s.InnerText;
                }
            }
        }

        /// <summary>Adds (or replaces) a text of the current language.</summary>
        public void AddText(string section, string key, string text)
        {
            lock (_lock)
            {
                // Going through Texts loads the language's default files first, so they cannot
                // overwrite this text later.
                Dictionary<string, Dictionary<string, string>> all = Texts(_language);
                Dictionary<string, string> texts;
                if (!all.TryGetValue(section, out texts))
                {
                    texts = new Dictionary<string, string>(System.StringComparer.Ordinal);
                    all[section] = texts;
                }
                texts[key] = text;
            }
        }

        private string Get(string section, string key, string defaultText)
        {
            string text;
            if (TryGet(section, key, _language, out text))
            {
                return text;
            }
            return defaultText ?? key ?? string.Empty;
        }

        private bool TryGet(string section, string key, Language language, out string text)
        {
            text = null;
            // A null section or key gives false without taking the lock or loading any files.
            if (section == null || key == null)
            {
                return false;
            }
            lock (_lock)
            {
                Dictionary<string, string> texts;
                // Texts may add a language to _languages, so the lookup stays inside the lock.
                return Texts(language).TryGetValue(section, out texts) && texts.TryGetValue(key, out text);
            }
        }

        private static void LoadDefaultFiles(Language language, Dictionary<string, Dictionary<string, string>> target)
        {
            string symbol = LangToSymbol(language);
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Level 0 is the program folder; with SolutionDirLevel 2 the program folder, its
            // parent and its grandparent are tried in turn, and only the first that holds
            // Lrs/<symbol> is read.
            for (int level = 0; level <= SolutionDirLevel && dir != null; level++)
            {
                string lrsDir = Path.Combine(Path.Combine(dir, "Lrs"), symbol);
                if (Directory.Exists(lrsDir))
                {
                    // Files are read in ordinal name order, so for a key held by two files the
                    // later name wins; a file that is not well-formed XML is logged and skipped.
                    foreach (string file in Directory.GetFiles(lrsDir, "*.xml").OrderBy(f => f, System.StringComparer.Ordinal))
                    {
                        try
                        {
                            LoadFile(file, target);
                        }
                        catch (XmlException ex)
                        {
                            Log.Error("LRS: cannot read {0}: {1}", file, ex.Message);
                        }
                    }
                    return;
                }
                // BaseDirectory ends with a separator, which is trimmed so that GetParent moves
                // one level up; at the drive root GetParent gives null and the loop stops.
                DirectoryInfo parent = Directory.GetParent(dir.TrimEnd(Path.DirectorySeparatorChar));
                dir = parent == null ? null : parent.FullName;
            }
        }

        public static int LangToLCID(Language lang)
        {
            Tuple<int, string, string, string> d;
            // A language not in the table gets the invariant culture's LCID.
            return LanguageData.TryGetValue(lang, out d) ? d.Item1 : CultureInfo.InvariantCulture.LCID;
        }

        public static string LangToSymbol(Language lang)
        {
            Tuple<int, string, string, string> d;
            return LanguageData.TryGetValue(lang, out d) ? d.Item2 : "en";
        }

        public static string LangToLanguageCode(Language lang)
        {
            Tuple<int, string, string, string> d;
            return LanguageData.TryGetValue(lang, out d) ? d.Item3 : "en-US";
        }

        public static string LangToLrsID(Language lang)
        {
            Tuple<int, string, string, string> d;
            // A language not in the table falls back to its enum name.
            return LanguageData.TryGetValue(lang, out d) ? d.Item4 : lang.ToString();
        }

        public static Language LangFromSymbol(string symbol)
        {
            foreach (var pair in LanguageData)
            {
                // Matches either the folder symbol or the culture code, ignoring case: "br" and
                // "pt-BR" both give Portuguese_BR, while "pt" gives Portuguese_PT.
                if (string.Equals(pair.Value.Item2, symbol, StringComparison.OrdinalIgnoreCase) || string.Equals(pair.Value.Item3, symbol, StringComparison.OrdinalIgnoreCase))
                {
                    return pair.Key;
                }
            }
            // No match, including a null symbol, gives Language.UNDEFINED.
            return Language.UNDEFINED;
        }
    }
}
