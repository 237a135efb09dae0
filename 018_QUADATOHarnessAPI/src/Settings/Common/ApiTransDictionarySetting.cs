/*
 * Describes one translation-dictionary setting, a language name, its shortcut and an enabled flag,
 * and converts to and from the core TransDictinarySetting. The available languages come from the
 * shared UserTranslation singleton. Languages reloads that singleton from the studio's dictionary
 * path on every access. SetLanguage checks a name against that list and then takes the matching
 * shortcut. Language and shortcut therefore change together, and only to a name found in the
 * dictionary.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.API.Settings.Common
{
    /// <summary>
    /// Encapsulate language dictionary related settings
    /// </summary>
    public class ApiTransDictionarySetting
    {
        private string _languageShortCut;
        private string _language;
        private bool _enabled;

        /// <summary>
        /// Each read reloads the dictionary file and builds a fresh list of name and shortcut
        /// pairs, so the result reflects the file at the time of the call. UserLanguages is
        /// enumerated lazily over this, so each enumeration triggers a load.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string>> Languages
        {
            get
            {
                Singleton<UserTranslation>.Instance.Load(StudioSettings.Instance.TranslationDictionaryPath);
                IList<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
                foreach (UserTranslation.LangVariant languageVariant in Singleton<UserTranslation>.Instance.LoadedLanguageVariants)
                {
                    list.Add(new KeyValuePair<string, string>(languageVariant.Name, languageVariant.Shortcut));
                }
                return list;
            }
        }

        /// <summary>
        /// Languages defined in the dictionary file
        /// </summary>
        public static IEnumerable<string> UserLanguages => Languages.Select(val => val.Key);

        /// <summary>
        /// Language / File is enabled
        /// </summary>
        public BooleanProperty Enabled
        {
            get { return _enabled; }
            set
            {
                if (value == _enabled)
                    return;
                // The flag is kept as a plain bool, and only value.Value is stored.
                _enabled = (bool) value.Value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Language name
        /// </summary>
        public TextProperty Language
        {
            get { return _language; }
        }

        /// <summary>
        /// Language shortcut
        /// </summary>
        public string LanguageShortCut
        {
            get { return _languageShortCut; }
        }

        /// <summary>
        /// Updates translation language
        /// <param name="name">The name of the new language</param>
        /// </summary>
        public void SetLanguage(string name)
        {
            // Names are compared with string.Equals, which is exact and case-sensitive. An unknown
            // name throws before any field changes.
            if (!UserLanguages.Any(l => l.Equals(name)))
                throw new ArgumentException("The language doesn't exist", null);

            _language = name;
            // Languages is read again here, reloading the dictionary a second time. The shortcut
            // comes from the first pair whose name matches.
            _languageShortCut = Languages.FirstOrDefault(val => val.Key == name).Value;
            // The event carries the name "SetLanguage". This one notification covers both Language
            // and LanguageShortCut.
            OnPropertyChanged();
        }

        internal event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        internal ApiTransDictionarySetting(TransDictinarySetting value)
        {
            // The language and shortcut are written to fields directly, so only Enabled raises
            // PropertyChanged, and no handler exists yet. A null shortcut becomes the empty
            // string.
            _language = value.Language;
            Enabled = value.Enabled;
            _languageShortCut = value.LanguageShortCut ?? string.Empty;
        }

        internal TransDictinarySetting ToHpd()
        {
            // The stored fields go out as they are, with no check against the current dictionary.
            return new TransDictinarySetting
            {
                Language = _language,
                Enabled = _enabled,
                LanguageShortCut = LanguageShortCut
            };
        }
    }
}
