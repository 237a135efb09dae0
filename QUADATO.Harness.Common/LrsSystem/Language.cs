namespace QUADATO.Harness.Common.LrsSystem
{
    /// <summary>
    /// Languages of the user interface. One member per meaning.
    /// </summary>
    public enum Language
    {
        /// <summary>Callers also spell it: UNKNOWN, DoNotSpecify.</summary>
        UNDEFINED = 0,
        /// <summary>Callers also spell it: EN.</summary>
        English = 1,
        German = 2,
        French = 3,
        Spanish = 4,
        Italian = 5,
        Russian = 6,
        Polish = 7,
        Czech = 8,
        Hungarian = 9,
        /// <summary>Callers also spell it: ChSimplified.</summary>
        SimplifiedChinese = 10,
        Korean = 11,
        Japanese = 12,
        Portuguese_PT = 13,
        Portuguese_BR = 14,
        /// <summary>Arabic (Tunisia).</summary>
        Tunisia = 15,
    }
}
