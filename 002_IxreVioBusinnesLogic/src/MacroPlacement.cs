namespace IxreVio.BusinnesLogic
{
    /// <summary>
    /// Holds where a macro sits: worksheet, macro file and row; set only through the constructor.
    /// </summary>
    public class MacroPlacement
    {
        /// <summary>
        /// Name der typischen Tabelle, in der sich das Makro befindet
        /// </summary>
        public string TypicalWorksheetName { get; private set; }

        /// <summary>
        /// Name der Makrodatei
        /// </summary>
        public string MacroName { get; private set; }

        /// <summary>
        /// die Zeile, in der sich das Makro befindet
        /// </summary>
        public int Row { get; private set; }

        public MacroPlacement(string typicalWorksheetName, string macroName, int row)
        {
            TypicalWorksheetName = typicalWorksheetName;
            MacroName = macroName;
            Row = row;
        }
    }
}
