using QUADATO.Harness.Common.Persistence;
using System;

namespace QUADATO.Harness.Core.Settings
{
    /// <summary>
    /// Struktur, die einen Translation Dictionary beschreibt.
    /// </summary>
    [Serializable]
    [SerializedClass("trnsdictsett")]
    public struct TransDictinarySetting
    {
        /// <summary>
        /// The keys "on", "lang" and "sclang" are the serialized names and must stay stable for
        /// saved files to load.
        /// </summary>
        [Serialized("on")]
        public bool Enabled;
        [Serialized("lang")]
        public string Language;
        [Serialized("sclang")]
        public string LanguageShortCut;

        /// <summary>
        /// Konstruktor, setzt die Eigenschaften Enabled, Language und LanguageShortCut auf die Werte, die übergeben wurden.
        /// </summary>
        /// <param name="enabled">Übergabeparameter für das Eigenschaft Enabled</param>
        /// <param name="language">Übergabeparameter für das Eigenschaft Language</param>
        /// <param name="languageShortCut">Übergabeparameter für das Eigenschaft LanguageShortCut</param>
        public TransDictinarySetting(bool enabled, string language, String languageShortCut)
        {
            // As a struct, this value is copied on assignment, so changing a copy leaves the
            // stored setting unchanged.
            Enabled = enabled;
            Language = language;
            LanguageShortCut = languageShortCut;
        }
    }
}
