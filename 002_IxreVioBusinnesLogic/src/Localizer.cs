using IxreVio.Resources;

namespace IxreVio.BusinnesLogic
{
    /// <summary>
    ///     Localization of YES/NO and True/False constants
    /// </summary>
    public static class Localizer
    {
        /// <summary>
        /// Konvertiert den Text in True/False und berücksichtigt dabei
        /// möglicherweise existierende Übersetzung
        /// </summary>
        /// <param name="text">Der Textwert (zb. aus Zelle)</param>
        /// <returns>Der konvertierte Wert</returns>
        public static bool ConvertToBool(string text)
        {
            var result = false;
            // Null or empty text counts as false.
            if (string.IsNullOrEmpty(text))
            {
                return result;
            }
            var yes = Strings.Yes;
            // Only the localized "yes" counts as true, without regard to case; any other text is
            // false.
            if (string.Compare(text.ToUpper(), yes.ToUpper(), true) == 0)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Name des Tabelles "Projektkopf", lokalisiert
        /// </summary>
        public static string ProjectPropertiesWorksheetName
        {
            get
            {
                return Strings.groupProjectPropertiesLabel;
            }
        }
    }
}
