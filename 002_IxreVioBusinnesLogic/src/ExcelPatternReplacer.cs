using System.Text.RegularExpressions;

namespace IxreVio.BusinnesLogic
{
    /// <summary>
    /// Ersetzt Muster für searchPattern in Excel.
    /// </summary>
    public class ExcelPatternReplacer
    {
        /// <summary>
        /// Erezt Tilde und Jocktertei-Zeichen.
        /// </summary>
        /// <param name="name">Der Pattern</param>
        /// <returns>Der ersetzte String</returns>
        public string Replace(string name)
        {
            // Tildes are doubled first, because the escapes added next begin with a tilde and
            // would be doubled too if the order were reversed.
            var result = name.Replace("~", "~~");
            var regEx = new Regex("([*?])");
            // Puts a tilde before every "*" and "?" so Excel searches treat them literally; "a*b"
            // becomes "a~*b".
            result = regEx.Replace(result, "~$1");           
            return result;
        }
    }
}
