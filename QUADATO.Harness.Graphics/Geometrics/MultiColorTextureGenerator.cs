using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using QUADATO.Harness.Graphics.Utils;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Geometrics
{
    /// <summary>One stripe of a twisted (multi-colour) texture: its colour and width in texture pixels.</summary>
    public class StripeParams
    {
        public StripeParams(FlexColor color, int width)
        {
            Color = color;
            Width = width;
        }

        public FlexColor Color { get; }

        public int Width { get; }
    }

    /// <summary>
    /// Makes the texture of a twisted bundle: the stripes side by side, running diagonally so that
    /// the texture wrapped round a tube shows the twist.
    /// </summary>
    public static class MultiColorTextureGenerator
    {
        /// <summary>
        /// The style (kept in the context's caches by the stripes' colours and widths) whose diffuse
        /// texture shows the stripes, one texture row shifted by one pixel against the next
        /// (diagonal stripes, so the texture round a tube shows the twist).
        /// </summary>
        public static Style GetTwistedTexture(LoadContext.LoadingContext context, List<StripeParams> stripes)
            => GetStripedStyle(context, "twist:", stripes, true);

        /// <summary>
        /// The style of a wire of <paramref name="color"/>: plainly its major colour, or with a
        /// stripe of the minor colour (an eighth of the width) running along the wire.
        /// </summary>
        public static Style GetMulticolorTexture(LoadContext.LoadingContext context, FlexMultiColor color)
        {
            if (color == null || !color.HasMinor)
            {
                var major = color == null ? FlexColor.Invalid : color.Major;
                string name = "color:" + major.ToArgb().ToString("X8");
                var plain = context.StyleCache.Values.FirstOrDefault(s => s.Name == name);
                if (plain != null)
                    return plain;
                plain = new Style(name) { Color = major, LoadingContext = context };
                context.StyleCache[plain.ID] = plain;
                return plain;
            }
            return GetStripedStyle(context, "stripe:", new List<StripeParams> { new StripeParams(color.Major, 448), new StripeParams(color.Minor, 64) }, false);
        }

        private static Style GetStripedStyle(LoadContext.LoadingContext context, string kind, List<StripeParams> stripes, bool diagonal)
        {
            string name = kind + string.Join(";", stripes.Select(s => s.Color.ToArgb().ToString("X8") + "x" + s.Width));
            var existing = context.StyleCache.Values.FirstOrDefault(s => s.Name == name);
            if (existing != null)
                return existing;

            int width = System.Math.Max(1, stripes.Sum(s => System.Math.Max(0, s.Width)));
            var columns = new Color[width];
            int x = 0;
            foreach (var s in stripes)
                for (int i = 0; i < s.Width && x < width; i++)
                    columns[x++] = (Color)s.Color;
            int height = width;
            byte[] data;
            using (var bmp = new Bitmap(width, height))
            {
                for (int y = 0; y < height; y++)
                    for (int c = 0; c < width; c++)
                        bmp.SetPixel(c, y, columns[diagonal ? (c + y) % width : c]);
                using (var ms = new MemoryStream())
                {
                    bmp.Save(ms, ImageFormat.Png);
                    data = ms.ToArray();
                }
            }
            var texture = new Texture(name, data);
            context.TextureCache[name] = texture;
            var style = new Style(name) { DiffuseTexture = texture, LoadingContext = context };
            context.StyleCache[style.ID] = style;
            return style;
        }
    }
}
