using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Common.Extensions
{
    public static class LanguageExtension
    {
        /// <summary>Culture name of the language, e.g. "de-DE".</summary>
        public static string CultureCode(this Language language)
        {
            return LRS.LangToLanguageCode(language);
        }
    }
}
