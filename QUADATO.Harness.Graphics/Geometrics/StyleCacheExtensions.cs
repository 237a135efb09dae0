using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Geometrics
{
    /// <summary>
    /// Look-ups in a style cache (<see cref="LoadContext.LoadingContext.StyleCache"/>): styles that
    /// draw alike are shared instead of stored twice.
    /// </summary>
    public static class StyleCacheExtensions
    {
        /// <summary>The cached style that draws like <paramref name="style"/>; else <paramref name="style"/>, now cached.</summary>
        public static Style FindOrCreateStyle(this Dictionary<Guid, Style> cache, Style style)
            => FindOrCreateStyle(cache, style, style.Content, true);

        /// <summary>
        /// The cached style matching <paramref name="style"/>: for <see cref="StyleContent.MATERIAL"/>
        /// the material style of the same name, else one that draws alike. Without a match
        /// <paramref name="style"/> is cached and returned when <paramref name="create"/> is set, else null.
        /// </summary>
        public static Style FindOrCreateStyle(this Dictionary<Guid, Style> cache, Style style, StyleContent content, bool create)
        {
            var found = content == StyleContent.MATERIAL
                ? cache.Values.FirstOrDefault(s => s.Content == StyleContent.MATERIAL && s.Name == style.Name)
                : cache.Values.FirstOrDefault(s => s.IsSimilar(style));
            if (found != null || !create)
                return found;
            cache[style.ID] = style;
            return style;
        }

        /// <summary>The cached style of the colour; a new one when there is none.</summary>
        public static Style FindOrCreateStyle(this Dictionary<Guid, Style> cache, FlexColor color)
            => FindOrCreateStyle(cache, new Style { Color = color, Diffuse = new Color3(color.R, color.G, color.B), Alpha = color.A });
    }
}
