/*
 * Splits and joins a cell value of the form "scheme|definitions", where the scheme part and its
 * separator are optional.
 */
using System;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class FctDefinitionsAndSchemeCellProperty
    {
        private const string SeparatorFctDefAndFilterCriteria = "|";
        public string FunctonDefinitions;

        public string SchemeName;

        /// <summary>
        /// Text without "|" is all definitions with an empty scheme name. With separators, only the
        /// first two parts count: "A|B|C" gives scheme "A" and definitions "B", and "C" is dropped.
        /// </summary>
        public static FctDefinitionsAndSchemeCellProperty SplitFctDefinitionAndScheme(string cellValue)
        {
            var values = cellValue.Split(SeparatorFctDefAndFilterCriteria.ToCharArray(), StringSplitOptions.None);

            var fd = string.Empty;
            var fs = string.Empty;
            if (values.Length == 1)
            {
                fd = values[0];
            }

            if (values.Length > 1)
            {
                fs = values[0];
                fd = values[1];
            }

            return new FctDefinitionsAndSchemeCellProperty { FunctonDefinitions = fd, SchemeName = fs };
        }

        /// <summary>
        /// Joins FD with FS, function scheme name with function definition
        /// </summary>
        /// <returns> scheme name with function definition</returns>
        public static string JoinFctDefinitionAndScheme(string functionDefinitions, string schemeName)
        {
            var fsFdSeparator = SeparatorFctDefAndFilterCriteria;
            // The scheme and its separator are left out when the name is empty or the service
            // reports it as activated. Otherwise "FD" with scheme "S" becomes "S|FD".
            if (string.IsNullOrEmpty(schemeName) || ProPanelFilteringSchemesService.IsFilteringSchemeActivated(schemeName))
            {
                schemeName = string.Empty;
                fsFdSeparator = string.Empty;
            }

            return $"{schemeName}{fsFdSeparator}{functionDefinitions}";
        }
    }
}
