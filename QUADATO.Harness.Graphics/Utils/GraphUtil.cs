using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics
{
    /// <summary>Small drawing helpers the views, editors and the graphics plug-in share.</summary>
    public static class GraphUtil
    {
        /// <summary>
        /// Dash descriptions of the line patterns as the graphics plug-in defines its line styles
        /// ("-" drawn, " " gap, "." dot, one character per unit of the pattern's length).
        /// </summary>
        public static readonly Dictionary<LPattern, string> LineDefinitionHOOPS = CreateLineDefinitions();

        private static Dictionary<LPattern, string> CreateLineDefinitions()
        {
            var d = new Dictionary<LPattern, string>();
            foreach (LPattern p in Enum.GetValues(typeof(LPattern)))
                d[p] = "---";
            d[LPattern.LongDash] = "------  ";
            d[LPattern.Dashes] = "---   ";
            d[LPattern.Phantom] = "------ - - ";
            d[LPattern.Dots] = ". ";
            d[LPattern.Hidden] = "--  ";
            d[LPattern.FineDashes] = "- ";
            d[LPattern.ThinDashed] = "-- ";
            d[LPattern.Center] = "------ - ";
            return d;
        }

        /// <summary>A size given in units of which <paramref name="perInch"/> make an inch (72: points) in metres.</summary>
        public static float ToOru(float size, float perInch) => perInch == 0f ? size : size / perInch * 0.0254f;

        /// <summary>A copy of <paramref name="bitmap"/> scaled to <paramref name="width"/> x <paramref name="height"/>.</summary>
        public static Bitmap ResampleBitmap(Bitmap bitmap, int width, int height, InterpolationMode mode)
        {
            var result = new Bitmap(Math.Max(1, width), Math.Max(1, height));
            using (var g = System.Drawing.Graphics.FromImage(result))
            {
                g.InterpolationMode = mode;
                if (bitmap != null)
                    g.DrawImage(bitmap, 0, 0, result.Width, result.Height);
            }
            return result;
        }

        /// <summary>
        /// A <paramref name="width"/> x <paramref name="height"/> swatch of a wire colour: the
        /// major colour, with the minor colour as a stripe across the middle third when there is one.
        /// </summary>
        public static Bitmap GenerateColorRectangle(FlexMultiColor color, int width, int height)
        {
            var bmp = new Bitmap(Math.Max(1, width), Math.Max(1, height));
            using (var g = System.Drawing.Graphics.FromImage(bmp))
            {
                g.Clear(color != null && color.Major.IsValid() ? color.Major.ToColor() : Color.Transparent);
                if (color != null && color.Minor.IsValid())
                    using (var brush = new SolidBrush(color.Minor.ToColor()))
                        g.FillRectangle(brush, 0, bmp.Height / 3, bmp.Width, Math.Max(1, bmp.Height / 3));
                g.DrawRectangle(Pens.Black, 0, 0, bmp.Width - 1, bmp.Height - 1);
            }
            return bmp;
        }

        /// <summary>
        /// Width and height a one-line text takes in the font's own units (characters taken as
        /// 0.6 of the height wide); with <paramref name="inPixels"/> at 96 pixels per inch for
        /// fonts given in points.
        /// </summary>
        /// <summary>Width and height a one-line text takes in <paramref name="font"/> (its size units; pixels at 96 per inch with <paramref name="inPixels"/>).</summary>
        public static Vector2 GetTextSize(string text, Font font, bool inPixels)
        {
            if (font == null)
                return new Vector2(0f, 0f);
            using (var bmp = new Bitmap(1, 1))
            using (var g = System.Drawing.Graphics.FromImage(bmp))
            {
                var size = g.MeasureString(text ?? string.Empty, font);
                float toUnits = inPixels ? 1f : font.Size / font.GetHeight(g);
                return new Vector2(size.Width * toUnits, size.Height * toUnits);
            }
        }

        public static Vector2 GetTextSize(string text, FlexFont font, bool inPixels)
        {
            float h = font.Size;
            float w = (text ?? string.Empty).Length * 0.6f * h;
            if (inPixels && font.Unit == FontSizeUnit.Point)
                return new Vector2(w * 96f / 72f, h * 96f / 72f);
            return new Vector2(w, h);
        }
    }
}
