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
        /// texture shows the stripes, one texture row shifted by one pixel against the next.
        /// </summary>
        public static Style GetTwistedTexture(LoadContext.LoadingContext context, List<StripeParams> stripes)
        {
            string name = "twist:" + string.Join(";", stripes.Select(s => s.Color.ToArgb().ToString("X8") + "x" + s.Width));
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
                        bmp.SetPixel(c, y, columns[(c + y) % width]);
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
