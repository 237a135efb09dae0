using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Graphics.Hoops
{
    /// <summary>
    /// The text a view writes into its corner when the licence asks for a watermark
    /// (Lamparna.DisplayWatermark), used by HoopsControl, HoopsControl_NI and HoopsLibrary_New:
    /// one localisable line.
    /// </summary>
    internal static class WaterMark
    {
        public static string GetText()
        {
            return Singleton<LRS>.Instance["Graphics", "watermark", "Not for commercial use"];
        }
    }
}
