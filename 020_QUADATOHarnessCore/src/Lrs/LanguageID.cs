/*
 * Language identifiers with implicit values; EMPTY is 0, so GERMAN is 1 and CZECH is 13.
 */
namespace QUADATO.Harness.Core.Lrs
{
    public enum LanguageID
    {
        EMPTY,
        GERMAN,
        ENGLISH,
        FRENCH,
        ITALIAN,
        SPANISH,
        RUSSIAN,
        JAPANESE,
        KOREAN,
        CHINESE_TRADITIONAL,
        CHINESE_SIMPLIFIED,
        HUNGARIAN,
        POLISH,
        CZECH
    }
}
