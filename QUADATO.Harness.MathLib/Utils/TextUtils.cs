using System.Drawing;

namespace QUADATO.Harness.MathLib.Utils
{
    /// <summary>
    /// Measuring texts.
    /// </summary>
    public static class TextUtils
    {
        private const float MetersPerPoint = 0.0254f / 72f;

        /// <summary>
        /// Size in meters (X width, Y height, Z 0) that <paramref name="text"/> takes in <paramref name="font"/>;
        /// without <paramref name="multiline"/> line breaks count as blanks. The width is stretched by
        /// <paramref name="widthFactor"/>.
        /// </summary>
        public static Vector3 GetTextSize(string text, Font font, bool multiline, float widthFactor)
        {
            text = text ?? string.Empty;
            if (!multiline)
                text = text.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
            using (var bmp = new Bitmap(1, 1))
            using (var g = System.Drawing.Graphics.FromImage(bmp))
            {
                g.PageUnit = GraphicsUnit.Point;
                SizeF size = g.MeasureString(text.Length == 0 ? " " : text, font, PointF.Empty, StringFormat.GenericTypographic);
                float width = text.Length == 0 ? 0f : size.Width;
                return new Vector3(width * widthFactor * MetersPerPoint, size.Height * MetersPerPoint, 0f);
            }
        }
    }
}
