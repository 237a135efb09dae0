/*
 * Builds and splits the cell text holding function definitions, each ending in an id tag of three
 * slash-separated numbers such as </1/2/3>.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class FctDefinitionCellProperty
    {
        public static string Create(IEnumerable<string> functionDefinitions)
        {
            return string.Join(" ", functionDefinitions);
        }

        /// <summary>
        /// Split keeps the captured tags and drops any ; or , after them, so "A&lt;/1/2/3&gt;;
        /// B&lt;/4/5/6&gt;" gives "A", "&lt;/1/2/3&gt;", " B", "&lt;/4/5/6&gt;", "" and pairs into
        /// "A&lt;/1/2/3&gt;" and "B&lt;/4/5/6&gt;". Trailing text without a tag is dropped.
        /// </summary>
        public static IEnumerable<string> Parse(string cellProperty)
        {
            var fctDefPropertyRegex = new Regex(@"(<\/\d+\/\d+\/\d+>)[;,]*");
            var idsAndFctDefs = fctDefPropertyRegex.Split(cellProperty);

            var result = new List<string>(idsAndFctDefs.Length % 2);
            for (var i = 1; i < idsAndFctDefs.Length; i += 2)
            {
                var fctDef = idsAndFctDefs[i - 1];
                var ids = idsAndFctDefs[i];
                result.Add(fctDef.Trim() + ids.Trim());
            }

            return result;
        }
        /// <summary>
        /// Returns the first tag without its angle brackets, e.g. "/1/2/3", or an empty string when
        /// there is no tag.
        /// </summary>
        public static string ExtractIds(string fctdefProperty)
        {
            Regex idsRegex = new Regex(@"<(\/\d+\/\d+\/\d+)>");

            var result = string.Empty;
            if (idsRegex.IsMatch(fctdefProperty))
            {
                var match = idsRegex.Match(fctdefProperty);
                if (match.Groups.Count > 1)
                {
                    result = match.Groups[1].Value;
                }
            }

            return result;
        }
    }
}
