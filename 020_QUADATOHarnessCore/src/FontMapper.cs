/*
 * Finds a font family that can draw a given string, by asking Uniscribe and GDI through P/Invoke.
 * MapFont removes line breaks from the text and tests the requested family with IsFontValid. It
 * then tries the families in _ffCache, then every installed family through GetValidFamilies, and
 * records strings that no family covers in _unmappableStrings. IsFontValid itemizes the text and
 * creates a GDI font with the charset of the first item's script. It selects that font into the
 * device context of a 1x1 bitmap, shapes the text, and counts any zero glyph index as a missing
 * character. Both caches are static lists shared by all calls and only grow.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core
{
    public static class FontMapper
    {
        internal sealed class Uniscribe
        {
            /// <summary>
            /// Result ScriptShape gives when the selected font has no glyphs for the script;
            /// IsFontValid returns false for it just as for any other non-S_OK result.
            /// </summary>
            internal const int USP_E_SCRIPT_NOT_IN_FONT = -2147220992;

            [DllImport("usp10.dll")]
            internal static extern int ScriptItemize([MarshalAs(UnmanagedType.LPWStr)] string pwcInChars, int cInChars, int cMaxItems, ref SCRIPT_CONTROL psControl, ref SCRIPT_STATE psState, [In, Out] SCRIPT_ITEM[] pItems, ref int pcItems);
            [DllImport("usp10.dll")]
            internal static extern int ScriptShape(IntPtr hdc, ref IntPtr psc, [MarshalAs(UnmanagedType.LPWStr)] string pwcChars, int cChars, int cMaxGlyphs, ref SCRIPT_ANALYSIS psa, [MarshalAs(UnmanagedType.LPArray), Out] short[] pwOutGlyphs, [MarshalAs(UnmanagedType.LPArray), Out] short[] pwLogClust, [MarshalAs(UnmanagedType.LPArray), Out] SCRIPT_VISATTR[] psva, ref int pcGlyphs);
            [DllImport("usp10.dll")]
            internal static extern int ScriptGetProperties(out IntPtr ppScriptProperties, out int pNumScripts);
            [DllImport("usp10.dll", SetLastError = false)]
            internal static extern int ScriptFreeCache(ref IntPtr psc);
        }

        internal sealed class Win32
        {
            internal const int S_OK = 0;
            internal const int DEFAULT_CHARSET = 1;
            internal const int OUT_TT_ONLY_PRECIS = 7;

            [DllImport("gdi32.dll", ExactSpelling = true)]
            internal static extern IntPtr SelectObject(IntPtr hDC, IntPtr gdiobj);
            [DllImport("gdi32.dll", ExactSpelling = true)]
            internal static extern int DeleteObject(IntPtr hObject);
            [DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
            internal static extern IntPtr CreateFont(int nHeight, int nWidth, int nEscapement, int nOrientation, int fnWeight, uint fdwItalic, uint fdwUnderline, uint fdwStrikeOut, uint fdwCharSet, uint fdwOutputPrecision, uint fdwClipPrecision, uint fdwQuality, uint fdwPitchAndFamily, string lpszFace);
        }

        // uniscribe structures

        internal struct SCRIPT_CONTROL
        {
            internal uint dword1; // uDefaultLanguage: 16, fContextDigits: 1, fInvertPreBoundDir: 1, fInvertPostBoundDir: 1, fLinkStringBefore: 1, fLinkStringAfter: 1, fNeutralOverride: 1, fNumericOverride: 1, fLegacyBidiClass: 1, fMergeNeutralItems: 1, reserved: 7
        }
        internal struct SCRIPT_STATE
        {
            internal ushort word1; // uBidiLevel: 5, fOverrideDirection: 1, fInhibitSymSwap: 1, fCharShape: 1, fDigitSubstitute: 1, fInhibitLigate: 1, fDisplayZWG: 1, fArabicNumContext: 1, fGcpClusters: 1, fReserved: 1, fEngineReserved: 2
        }
        internal struct SCRIPT_ITEM
        {
            internal int iCharPos;
            internal SCRIPT_ANALYSIS analysis;
        }
        internal struct SCRIPT_VISATTR
        {
            internal ushort word1; // uJustification: 4, fClusterStart: 1, fDiacritic: 1, fZeroWidth: 1, fReserved: 1, fShapeReserved: 8
        }
        internal struct SCRIPT_ANALYSIS
        {
            internal ushort word1; // eScript: 10, fRTL: 1, fLayoutRTL: 1, fLinkBefore: 1, fLinkAfter: 1, fLogicalOrder: 1, fNoGlyphIndex: 1
            internal SCRIPT_STATE state;
            /// <summary>
            /// Keeps the low 10 bits of word1, so word1 = 0x0405 gives 0x005 = 5; this number
            /// indexes the ScriptProperties table.
            /// </summary>
            internal int eScript { get { return word1 & 1023; } }
        }

        internal class ScriptProperties
        {
            private long m_value;

            /// <summary>
            /// Bits 20 to 27 of the packed 64-bit properties word, shifted down and masked to one
            /// byte.
            /// </summary>
            internal byte CharSet { get { return (byte)(m_value >> 20 & 255L); } }
            /// <summary>
            /// Bit 34 of the packed word; when set, IsFontValid uses DEFAULT_CHARSET instead of
            /// CharSet.
            /// </summary>
            internal bool IsAmbiguousCharSet { get { return (m_value >> 34 & 1L) > 0; } }

            internal static ScriptProperties[] m_scriptProperties;
            internal static int Length { get { return m_scriptProperties.Length; } }

            internal ScriptProperties(long value)
            {
                m_value = value;
            }

            /// <summary>
            /// Runs once, on first use of the class: ScriptGetProperties hands back an array of
            /// pointers, and the first 8 bytes behind each pointer are read as one long, so the bit
            /// offsets in CharSet and IsAmbiguousCharSet refer to that word.
            /// </summary>
            static ScriptProperties()
            {
                int scriptCount;
                IntPtr ptr1;
                Uniscribe.ScriptGetProperties(out ptr1, out scriptCount);
                m_scriptProperties = new ScriptProperties[scriptCount];

                for (int i = 0; i < scriptCount; i++)
                {
                    // Pointer i sits i * IntPtr.Size bytes into the array, e.g. entry 3 is at byte
                    // 24 in a 64-bit process.
                    long packedProperties = Marshal.ReadInt64(Marshal.ReadIntPtr(ptr1, i * IntPtr.Size));
                    m_scriptProperties[i] = new ScriptProperties(packedProperties);
                }
            }

            /// <summary>
            /// No range check: a script number at or past Length throws IndexOutOfRangeException,
            /// which the catch in IsFontValid turns into false.
            /// </summary>
            internal static ScriptProperties GetProperties(int script)
            {
                return m_scriptProperties[script];
            }
        }

        /// <summary>
        /// Families that already matched some text; MapFont tries them in insertion order before
        /// scanning every installed family, so an earlier match wins.
        /// </summary>
        static List<FontFamily> _ffCache = new List<FontFamily>();
        /// <summary>
        /// Texts, with line breaks already removed, for which no family worked; a later call with
        /// the same text returns FlexFont.Invalid at once.
        /// </summary>
        static List<String> _unmappableStrings = new List<string>();

        /// <summary>
        /// Returns font itself when it can draw text, or a copy of its size, bold, italic,
        /// underline and WidthFactor under another family name, or FlexFont.Invalid when the font
        /// is invalid, text is null or no family fits.
        /// </summary>
        public static FlexFont MapFont(this FlexFont font, string text)
        {
            if (!font.IsValid() || text == null)
                return FlexFont.Invalid;
            if (text == String.Empty)
                return font;

            // Line breaks are stripped before testing and caching, so "a\r\nb" is checked and
            // stored as "ab"; a text made only of "\r\n" becomes empty and returns font unchanged.
            text = Regex.Replace(text, @"(\n|\r)+", "");

            if (text.IsEmpty())
                return font;

            if (_unmappableStrings.Contains(text))
                return FlexFont.Invalid;

            if (IsFontValid(font.FamilyName, text))
                return font;

            // The style of the requested font is read so that a substitute family must offer the
            // same style through IsStyleAvailable.
            FontStyle style;
            using (var ft = font.GetFont())
                style = ft.Style;

            foreach (FontFamily ff in _ffCache)
            {
                if (ff.IsStyleAvailable(style) && IsFontValid(ff.Name, text))
                {
                    var newFont = new FlexFont(ff.Name, font.Size, font.Bold, font.Italic, font.Underlined) { WidthFactor = font.WidthFactor };
                    return newFont;
                }
            }

            foreach (FontFamily ff in GetValidFamilies(text))
            {
                if (ff.IsStyleAvailable(style))
                {
                    // Only families found by the full scan are added to the cache; a hit from the
                    // cache loop above is not added twice.
                    _ffCache.Add(ff);
                    var newFont = new FlexFont(ff.Name, font.Size, font.Bold, font.Italic, font.Underlined) { WidthFactor = font.WidthFactor };
                    return newFont;
                }
            }

            _unmappableStrings.Add(text);
            return FlexFont.Invalid;
        }

        /// <summary>
        /// Filters lazily, so MapFont stops shaping families as soon as it finds one with the
        /// needed style.
        /// </summary>
        public static IEnumerable<FontFamily> GetValidFamilies(string text) => FontFamily.Families.Where(ff => IsFontValid(ff.Name, text));

        static bool IsFontValid(String fontName, String text)
        {
            try
            {
                // The bitmap only supplies a Graphics and its device context for font selection
                // and shaping; nothing is drawn.
                using (Bitmap b = new Bitmap(1, 1))
                {
                    b.SetResolution(96.0f, 96.0f);
                    using (Graphics g = Graphics.FromImage(b))
                    {

                        int itemCount = 0;
                        // One item per character plus the closing item that ScriptItemize writes,
                        // so the array cannot be too small.
                        var scriptItems = new SCRIPT_ITEM[text.Length + 1];
                        SCRIPT_CONTROL defaultCtrl = new SCRIPT_CONTROL();
                        SCRIPT_STATE defaultState = new SCRIPT_STATE();

                        int ret = Uniscribe.ScriptItemize(text, text.Length, scriptItems.Length, ref defaultCtrl, ref defaultState, scriptItems, ref itemCount);
                        if (ret != Win32.S_OK)
                            return false;

                        // Only the first item's script decides the charset and analysis, so
                        // mixed-script text is shaped as a whole with the first run's script.
                        int script = scriptItems[0].analysis.eScript;
                        SCRIPT_ANALYSIS analysis = new SCRIPT_ANALYSIS() { word1 = scriptItems[0].analysis.word1 };
                        var charSet = ScriptProperties.GetProperties(script).IsAmbiguousCharSet ? (byte)Win32.DEFAULT_CHARSET : ScriptProperties.GetProperties(script).CharSet;
                        // A negative height asks GDI for a character height of 10 points: at 96
                        // DPI, -(960 / 72) = -13.33, truncated to -13.
                        IntPtr font = Win32.CreateFont(-(int)((10 * g.DpiX) / 72.0), 0, 0, 0, 0, 0, 0, 0, charSet, Win32.OUT_TT_ONLY_PRECIS, 0, 0, 0, fontName);
                        IntPtr dc = g.GetHdc();
                        IntPtr old = Win32.SelectObject(dc, font);

                        try
                        {
                            IntPtr cache = IntPtr.Zero;
                            // Three glyph slots per character; when shaping needs more,
                            // ScriptShape fails and the text is reported as unsupported.
                            short[] glyphs = new short[text.Length * 3];
                            short[] clusters = new short[glyphs.Length];
                            SCRIPT_VISATTR[] attrs = new SCRIPT_VISATTR[glyphs.Length];

                            int cglyphs = 0;
                            ret = Uniscribe.ScriptShape(dc, ref cache, text, text.Length, glyphs.Length, ref analysis, glyphs, clusters, attrs, ref cglyphs);
                            // if the font does not support any code in the text, we return false
                            if (ret == Uniscribe.USP_E_SCRIPT_NOT_IN_FONT)
                                return false;
                            else if (ret != Win32.S_OK)
                                return false;
                            Uniscribe.ScriptFreeCache(ref cache);

                            // Glyph index 0 is the font's missing-glyph, so one zero among the
                            // cglyphs results makes the whole text count as unsupported.
                            for (int i = 0; i < cglyphs; i++)
                            {
                                if (glyphs[i] == 0)
                                    return false;
                            }
                            return true;
                        }
                        finally
                        {
                            // The previous object is selected back before the font is deleted and
                            // the DC released, so the font is no longer in use by the DC when it
                            // is freed.
                            Win32.SelectObject(dc, old);
                            Win32.DeleteObject(font);
                            g.ReleaseHdc();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}
