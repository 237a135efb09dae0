// The rest of the partial class BitmapData, the SwapBytes routine its
// constructor and SwapMyBytes call. Per 4-byte pixel it
// exchanges the first and third byte (BGRA <-> RGBA), and works in place when source and target are one.
namespace QUADATO.Harness.Core.Appearance
{
    public partial class BitmapData
    {
        private static unsafe void SwapBytes(byte* source, byte* target, int length)
        {
            for (int i = 0; i + 3 < length; i += 4)
            {
                byte b0 = source[i];
                byte b2 = source[i + 2];
                target[i] = b2;
                target[i + 1] = source[i + 1];
                target[i + 2] = b0;
                target[i + 3] = source[i + 3];
            }
        }
    }
}
