/*
 * Checks placeholder value sets against a 256-character limit and throws
 * MacroDataTextTooLongException for the first placeholder that exceeds it, so later placeholders
 * are not checked.
 */
using System.Collections.Generic;
using Connector.Data;
using IxreVio.BusinnesLogic.Exceptions;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.Commons.MacroImport
{
    public class MacroDataExcelIntegrityChecker : IMacroDataValidator
    {
        private const int MaxStringLength = 256;

        public void ValidateTextsLength(List<PlaceholderData> placeholdersData)
        {
            ValidateTextsLength(placeholdersData, string.Empty);
        }

        public void ValidateTextsLength(List<PlaceholderData> placeholdersData, string macroName)
        {
            foreach (var pd in placeholdersData)
            {
                // Value sets are joined with commas before measuring, so 'A' and 'BC' count as
                // 'A,BC', four characters; exactly 256 passes.
                var valuesSet = string.Join(",", pd.ValueSets);
                if (!TextLengthIsValid(valuesSet, Strings.ValueSet))
                {
                    ReportError(Strings.ValueSet, macroName);
                }
            }
        }

        private bool TextLengthIsValid(string text, string textType)
        {
            var result = true;
            if (text.Length > MaxStringLength)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Always throws. Without a macro name the shorter message is formatted, otherwise the
        /// extended one that also names the macro.
        /// </summary>
        private void ReportError(string textType, string macroName)
        {
            var textTooLong = string.Empty;
            if (string.IsNullOrEmpty(macroName))
            {
                textTooLong = string.Format(Strings.MacroDataTextTooLongException, textType, MaxStringLength);
            }
            else
            {
                textTooLong = string.Format(Strings.MacroDataTextTooLongExtendedException, textType, MaxStringLength, macroName);
            }
            throw new MacroDataTextTooLongException(textTooLong);
        }



    }
}
