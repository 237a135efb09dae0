/*
 * Holds a font description with change notification: family name, size, bold, italic, underline
 * and a width factor. It converts to the core FlexFont or to a System.Drawing Font. Instances are
 * built from a name and size, a System.Drawing Font, another ApiFont or a FlexFont. All of these
 * routes pass through the five-argument constructor, which sets the width factor to 1; the ApiFont
 * and FlexFont routes then overwrite it. ToHpd and the implicit Font conversion carry the width
 * factor along, though no public member exposes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.API.Settings.Common
{
    public class ApiFont : IEquatable<ApiFont>
    {
        /// <summary>
        /// The width factor has no public accessor. It only travels from a FlexFont or ApiFont
        /// prototype into ToHpd.
        /// </summary>
        private float _widthFactor;
        private bool _underlined;
        private bool _italic;
        private bool _bold;
        private float _size;
        private string _familyName;

        /// <summary>
        /// Font name
        /// </summary>
        public string FamilyName
        {
            get { return _familyName; }
            set
            {
                if (value == _familyName)
                    return;
                _familyName = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Font size
        /// </summary>
        public float Size
        {
            get { return _size; }
            set
            {
                // The setter compares floats exactly, unlike the tolerance used in Equals.
                if (value.Equals(_size))
                    return;
                _size = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Bold font style
        /// </summary>
        public bool Bold
        {
            get { return _bold; }
            set
            {
                if (value == _bold)
                    return;
                _bold = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Italic font style
        /// </summary>
        public bool Italic
        {
            get { return _italic; }
            set
            {
                if (value == _italic)
                    return;
                _italic = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Underlined font style
        /// </summary>
        public bool Underlined
        {
            get { return _underlined; }
            set
            {
                if (value == _underlined)
                    return;
                _underlined = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Checks whether the font is equal to the compared font.
        /// </summary>
        /// <param name="comparedFont">The compared font.</param>
        /// <returns>
        /// True if the font and the compared font are equal.
        /// </returns>
        public bool Equals(ApiFont comparedFont)
        {
            if (comparedFont == null)
                return false;
            // Sizes are compared through IsCloseToZero with tolerance 1E-05 rather than exactly.
            // Family names compare as ordinal, case-sensitive strings. The width factor takes no
            // part in the comparison.
            return Italic == comparedFont.Italic && Underlined == comparedFont.Underlined && Bold == comparedFont.Bold &&
                   (Size - comparedFont.Size).IsCloseToZero(1E-05f) && FamilyName == comparedFont.FamilyName;
        }

        internal ApiFont(string familyName, float size) :
            this(familyName, size, false, false, false)
        {
        }

        internal ApiFont(string familyName, float size, bool bold, bool italic, bool underlined)
        {
            // Fields are set directly, so construction raises no PropertyChanged.
            _familyName = familyName;
            _size = size;
            _bold = bold;
            _italic = italic;
            _underlined = underlined;
            // This is the default width factor. The copy constructors overwrite it after this
            // chained constructor has run.
            _widthFactor = 1;
        }

        /// <summary>
        /// Font.Size is taken as it is, in whatever unit the Font uses, and the width factor stays
        /// 1.
        /// </summary>
        internal ApiFont(Font prototypeFont) :
            this(prototypeFont.FontFamily.Name, prototypeFont.Size, prototypeFont.Bold, prototypeFont.Italic, prototypeFont.Underline)
        {
        }

        internal ApiFont(ApiFont prototypeFont) :
            this(prototypeFont.FamilyName, prototypeFont.Size, prototypeFont.Bold, prototypeFont.Italic,
                prototypeFont.Underlined)
        {
            // The width factor is copied here because the chained constructor does not take it.
            _widthFactor = prototypeFont._widthFactor;
        }

        internal ApiFont(FlexFont prototypeFont) :
            this(prototypeFont.FamilyName, prototypeFont.Size, prototypeFont.Bold, prototypeFont.Italic, prototypeFont.Underlined)
        {
            _widthFactor = prototypeFont.WidthFactor;
        }

        internal FlexFont ToHpd()
        {
            return new FlexFont(FamilyName, Size, Bold, Italic, Underlined) { WidthFactor = _widthFactor };
        }

        internal event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// A null font converts to null. Otherwise the result is the GetFont of a FlexFont built by
        /// ToHpd, so each conversion goes through ToHpd again.
        /// </summary>
        public static implicit operator Font(ApiFont font)
        {
            if (font == null)
                return null;
            return font.ToHpd().GetFont();
        }
    }
}
