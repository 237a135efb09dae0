/*
 * Holds the 3D window's internal name and the preview image size. The window's display name is
 * looked up from the LRS singleton on each read.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Core.Constants
{
    public static class DocumentsAndControls
    {
        public const string Library3DWindowName = "3D";
        public const int PreviewImageSize = 192;

        public static string Library3DWindowDisplayName =>
            Singleton<LRS>.Instance["Library", "3D_window", "3D_window"];
    }
}
