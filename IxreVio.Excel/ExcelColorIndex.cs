namespace IxreVio.Excel
{
    /// <summary>
    /// Colour indexes of the spreadsheet's 56-colour palette that the add-in paints its typicals
    /// with. None is the "no colour" index; the names are the add-in's own.
    /// </summary>
    public static class ExcelColorIndex
    {
        public const int None = -4142;
        public const int Black = 1;
        public const int White = 2;
        public const int Red = 3;
        public const int Blue = 5;
        public const int Yellow = 6;
        public const int Magenta = 7;
        public const int Green = 10;
        public const int Grey = 15;
        public const int LightBlue = 33;
        public const int LightGreen = 35;
        public const int LightYellow = 36;
        public const int Rosa = 38;
        public const int LightOrange = 45;
        public const int DisabledGreen = 42;
        public const int DeadGreen = 50;
    }
}
