namespace QUADATO.Harness.Core.MultiLanguage
{
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Common.LrsSystem;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.Core.Collections;
    using QUADATO.Harness.Core.Lrs;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Class representing multi lingual string
    /// </summary>
    [SerializedClass("multiLangString")]
    public class MultiLangString : IEquatable<MultiLangString>
    {
        /// <summary>
        /// String used as language separator
        /// </summary>
        public const char Separator = ';';

        /// <summary>
        /// String used as language separator
        /// </summary>
        public const string SepatatorStr = ";";

        /// <summary>
        /// Language string prefix length
        /// </summary>
        public const int PrefixLength = 6;

        /// <summary>
        /// Dictionary connecting languages with it's prefixes
        /// </summary>
        public static readonly DictionaryBidirectional<Language, string> LangPrefixDict = new DictionaryBidirectional<Language, string>()
        {
            {Language.UNDEFINED, UndefinedLanguage}
        };

        /// <summary>
        /// Gets an empty <see cref="MultiLangString"/>.
        /// </summary>
        public static MultiLangString Empty => new MultiLangString { [Language.UNDEFINED] = string.Empty };

        public MultiLangString()
        {
            _separator = Separator;
        }

        public MultiLangString(char separator = Separator)
        {
            _separator = separator;
        }

        /// <summary>
        /// Static constructor.
        /// Initializes prefix dictionary.
        /// </summary>
        static MultiLangString()
        {
            // Runs once per AppDomain before first use; every language from LRS is added, so a
            // language code repeating the UNDEFINED prefix or another entry would collide in the
            // bidirectional dictionary.
            LRS.Languages.ForEach(lang => LangPrefixDict.Add(lang, LRS.LangToLanguageCode(lang)));
        }

        /// <summary>
        /// Default language prefix
        /// </summary>
        public const string UndefinedLanguage = "??-??";

        /// <summary>
        /// Separator of prefix and language string
        /// </summary>
        public const string At = "@";

        /// <summary>
        /// Separator in P8
        /// </summary>
        public const string PrefixSeparatorP8 = "_";

        /// <summary>
        /// Separator in HpD
        /// </summary>
        public const string PrefixSeparatorHpD = "-";
        /// <summary>
        /// Multi language string container
        /// </summary>
        [Serialized("languages")]
        protected Dictionary<string, string> _languages = new Dictionary<string, string>();

        /// <summary>
        /// Separator appended after each language in the serialized string
        /// </summary>
        [Serialized("separator")]
        protected char _separator;

        /// <summary>
        /// Gets a value indicating whether this <see cref="MultiLangString"/> has any languages at all.
        /// </summary>
        /// <value> <c>true</c> if this <see cref="MultiLangString"/> is empty; otherwise, <c>false</c>.</value>
        public bool IsEmpty => !_languages.Any() || _languages.Count() == 1 && _languages.ContainsValue(string.Empty);

        public MultiLangString(string multiLangString, char separator = Separator)
            : this(separator)
        {
            var langs = SplitMultiLingualString(multiLangString);
            foreach (var lang in langs)
            {
                // Entries of PrefixLength characters or fewer are dropped, so a language part with
                // an empty text never becomes an entry.
                if (lang.Length > PrefixLength)
                {
                    // Takes PrefixLength - 1 characters as the code and skips one more as the
                    // separator; e.g. "en_US@Hello" gives prefix "en_US" and content "Hello".
                    string langPrefix = lang.Substring(0, PrefixLength - 1);
                    // P8 prefixes use "_" and are stored in the HpD "-" form, e.g. "en_US" becomes
                    // "en-US".
                    langPrefix = langPrefix.Replace("_", "-");
                    string content = lang.Substring(PrefixLength);
                    // Undoes the escaping done by ToString: doubled ";" and "@" are collapsed and
                    // "\n" becomes the platform newline.
                    content = content.Replace(";;", ";").Replace("@@", "@").Replace("\n", System.Environment.NewLine); ;
                    // Indexer assignment, so a repeated language code keeps the last text instead
                    // of throwing.
                    this[langPrefix] = content;
                }
            }
        }

        /// <summary>
        /// Gets/sets the object in the dictionary.
        /// </summary>
        /// <param name="lang">Language of object.</param>
        /// <returns>Multi language object.</returns>
        public string this[Language lang]
        {
            get
            {
                // Languages missing from the prefix dictionary read as null, the same as an absent
                // entry.
                if (!LangPrefixDict.TryGetByFirst(lang, out string prefix))
                {
                    return null;
                }

                return this[prefix];
            }
            set
            {
                if (!LangPrefixDict.TryGetByFirst(lang, out string prefix))
                {
                    // Setting an unknown language is silently ignored.
                    return;
                }

                this[prefix] = value;
            }
        }

        /// <summary>
        /// Gets/sets the object in the dictionary.
        /// </summary>
        /// <param name="langCode">Language code.</param>
        /// <returns>Value or null.</returns>
        public string this[string langCode]
        {
            get
            {
                if (!_languages.TryGetValue(langCode, out string value))
                {
                    return null;
                }

                return value;
            }
            set
            {
                // Adds or overwrites, so assigning a null value stores a null entry that ToString
                // later skips.
                if (_languages.ContainsKey(langCode))
                {
                    _languages[langCode] = value;
                }
                else
                {
                    _languages.Add(langCode, value);
                }
            }
        }

        /// <summary>
        /// Gets the string in the current language, otherwise the undefined language, otherwise English.
        /// </summary>
        /// <returns>String in the current language.</returns>
        public string GetCurrent()
        {
            var lang = Lrs.GetApplicationLanguage();
            string current = this[lang];
            string english = this[Language.English];
            string undefined = this[Language.UNDEFINED];
            // Order is current, then undefined, then English; the summary's order differs, and the
            // code's order is what runs.
            return current ?? undefined ?? english;
        }

        /// <summary>
        /// Sets the string in the current language to the value.
        /// </summary>
        /// <param name="value">String value.</param>
        public void SetCurrent(string value)
        {
            var lang = Lrs.GetApplicationLanguage();
            this[lang] = value;
        }

        public bool RemoveCurrent()
        {
            var lang = Lrs.GetApplicationLanguage();
            string str = this[lang];
            // Removes the current-language entry when it exists, otherwise falls back to removing
            // the undefined entry.
            return str != null
                ? Remove(lang)
                : Remove(Language.UNDEFINED);
        }

        /// <summary>
        /// Splits a string in many languages to the language parts.
        /// </summary>
        /// <param name="langs">String representing object in multiple languages.</param>
        private IEnumerable<string> SplitMultiLingualString(string langs)
        {
            if (string.IsNullOrEmpty(langs))
            {
                return Enumerable.Empty<string>();
            }

            var parts = new List<string>();

            int startNewPartIndex = 0;

            // Text after the last single separator is never added, so each part must be terminated
            // by a separator as ToString writes it; "a;b" yields only "a".
            for (int i = 0; i < langs.Length; i++)
            {
                // we found a delimiter that you don't need to reduce
                if (langs[i] == _separator)
                {
                    // ignore semi-colon delimiter that is duplicated - it's inside one entry
                    if (i + 1 < langs.Length && langs[i + 1] == _separator)
                    {
                        // skip next character since we already know it's a delimiter too
                        i++;
                    }
                    else
                    {
                        // remember length of current part
                        // and remember where to start next part
                        parts.Add(langs.Substring(startNewPartIndex, i - startNewPartIndex));
                        startNewPartIndex = i + 1;
                    }
                }
            }

            return parts;
        }

        /// <summary>
        /// Returns whategher this object is equal to the other object.
        /// </summary>
        /// <param name="other">Any object.</param>
        /// <returns>True if this object is equal to other.</returns>
        public bool Equals(MultiLangString other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Two empty instances are equal even if one holds only an empty undefined entry and
            // the other nothing.
            if (other.IsEmpty && IsEmpty)
            {
                return true;
            }

            // Comparison goes through the serialized text, so dictionary order and the separator
            // character affect equality.
            return ToString() == other.ToString();
        }

        /// <summary>
        /// Returns whatever multi objects are the same.
        /// </summary>
        /// <param name="multi1">Multi lang object.</param>
        /// <param name="multi2">Another multi lang object.</param>
        /// <returns>True if multi objects are equal.</returns>
        static public bool operator == (MultiLangString multi1, MultiLangString multi2)
        {
            // Covers both sides null, which therefore compare equal.
            if (ReferenceEquals(multi1, multi2))
            {
                return true;
            }

            if (multi1 is null)
            {
                return false;
            }

            if (multi2 is null)
            {
                return false;
            }

            return multi1.Equals(multi2);
        }

        /// <summary>
        /// Returns whatever multi objects are not the same.
        /// </summary>
        /// <param name="multi1">Multi lang object.</param>
        /// <param name="multi2">Another multi lang object.</param>
        /// <returns>True if multi objects differ.</returns>
        static public bool operator != (MultiLangString multi1, MultiLangString multi2)
        {
            return !(multi1 == multi2);
        }

        /// <summary>
        /// Returns a string that represents this instance.
        /// </summary>
        /// <returns>
        /// A string that represents this instance.
        /// </returns>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();

            foreach (var lang in _languages)
            {
                if (!string.IsNullOrEmpty(lang.Value))
                {
                    str.Append(lang.Key);
                    str.Append(At);
                    // The newline replace applies to the whole builder after appending, so it also
                    // rewrites newlines in earlier entries.
                    str.Append(lang.Value.Replace(";", ";;").Replace("@", "@@")).Replace(System.Environment.NewLine, "\n");
                    // Every entry ends with the separator, which the parser needs to recognise the
                    // last entry.
                    str.Append(_separator);
                }
            }

            return str.ToString();
        }

        public string ToP8String()
        {
            StringBuilder str = new StringBuilder();

            foreach (var lang in _languages)
            {
                if (!string.IsNullOrEmpty(lang.Value))
                {
                    // Converts the stored "-" form back to the P8 "_" form for output.
                    str.Append(lang.Key.Replace(PrefixSeparatorHpD, PrefixSeparatorP8));
                    str.Append(At);
                    str.Append(lang.Value.Replace(";", ";;").Replace("@", "@@")).Replace(System.Environment.NewLine, "\n");
                    str.Append(_separator);
                }
            }

            return str.ToString();
        }

        public void Add(Language lang, string value)
        {
            // Unknown languages are ignored without adding anything.
            if (!LangPrefixDict.TryGetByFirst(lang, out string lp))
            {
                return;
            }

            Add(lp, value);
        }

        public void Add(string langCode, string value)
        {
            // Dictionary.Add throws on a duplicate language code, unlike the indexer.
            _languages.Add(langCode, value);
        }

        public bool Remove(Language lang)
        {
            if (!LangPrefixDict.TryGetByFirst(lang, out string lp))
            {
                return false;
            }

            return Remove(lp);
        }

        public bool Remove(string langCode)
        {
            return _languages.Remove(langCode);
        }

        /// <summary>
        /// Creates a shallow copy of the <see cref="MultiLangString"/>.
        /// </summary>
        /// <returns>A shallow copy of the <see cref="MultiLangString"/>.</returns>
        public MultiLangString Clone()
        {
            // The clone uses the default separator first, then copies this instance's separator so
            // serialization matches.
            var clone = new MultiLangString();
            clone._separator = _separator;
            foreach (var lang in _languages.Keys)
                clone._languages[lang] = _languages[lang];
            return clone;
        }
    }
}
