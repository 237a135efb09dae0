namespace QUADATO.Harness.Core
{
    /// <summary>
    /// The trailing comments note each marker's glyph; the enum values themselves are the plain
    /// numbers 0 to 12.
    /// </summary>
    public enum MSymbol
    {
        Dot     = 0, //'.',
        Plus    = 1, //'+',
        Cross   = 2, //'x',
        Star    = 3, //'*',
        OpenCircle     = 4, //'o',(empty circle)
        OpenCrossCircle= 5, //'O',(cross in circle)
        FilledInCircle = 6, //'@',
        HollowBox      = 7, //0x21A0,(empty box)
        HollowCrossBox = 8, //=(cross in box)
        FilledInBox    = 9, //0x25A3,
        HollowDiamond      = 10, //0x25C7,(empty diamond)
        HollowPlusDiamond  = 11, //0x27D0,(plus in diamond)
        FilledInDiamond    = 12  //0x25C6      
    }
}
