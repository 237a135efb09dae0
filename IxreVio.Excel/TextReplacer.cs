namespace IxreVio.Excel
{
    /// <summary>
    /// List validations separate their items with the list separator, so a comma inside an item
    /// is stored as the single low quote '‚' (U+201A) and turned back when the cell is read.
    /// </summary>
    public static class TextReplacer
    {
        public const char SingleLowerQuoteChar = '\u201A';

        /// <summary>
        /// emptyForNull: a null text gives "" instead of null.
        /// </summary>
        public static string ReplaceCommaWithSingleLowerQuoteChar(string text, bool emptyForNull)
        {
            if (text == null)
            {
                return emptyForNull ? string.Empty : null;
            }

            return text.Replace(',', SingleLowerQuoteChar);
        }

        public static string ReplaceSingleLowerQuoteCharWithComma(string text)
        {
            return text?.Replace(SingleLowerQuoteChar, ',');
        }
    }
}
