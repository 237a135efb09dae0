/*
 * Holds the font and color that the table text styles share and converts them to an internal
 * TextStyle. Derived styles add alignment or location fields, extend Equals and override
 * ToHpdStyle. Changes are reported through an internal PropertyChanged event. This includes edits
 * made directly on the held font, which are passed on as a Font change.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.MathLib.Styling;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;


namespace QUADATO.Harness.API.DataStructures.DrawingTables
{
    /// <summary>
    /// Base text style with font settings and color
    /// </summary>
    public class ApiTextStyleBase
    {
        internal ApiFont _font;
        internal ColorProperty _color;

        /// <summary>
        /// Font configuration 
        /// </summary>
        public ApiFont Font
        {
            get => _font;
            set
            {
                // When no font is stored yet, the null-conditional gives null and the fallback
                // gives false, so the first assignment always goes ahead.
                if (_font?.Equals(value) ?? false) return;
                _font = new ApiFont(value);
                // The handler re-assigns the edited font, which stops at the equality check when
                // the font equals the stored one, and then raises the change for this style; a
                // direct assignment through this setter raises nothing itself.
                _font.PropertyChanged += (sender, arg) => { Font = sender as ApiFont; OnPropertyChanged(); };
            }
        }

        /// <summary>
        /// Text color
        /// </summary>
        public ColorProperty Color
        {
            get => _color;
            set
            {
                if (value == _color) return;
                _color = value;
                OnPropertyChanged();
            }
        }

        /// <inheritdoc/>
        public virtual bool Equals(ApiTextStyleBase comparedStyle)
        {
            return comparedStyle != null && Color == comparedStyle.Color && Font.Equals(comparedStyle.Font);
        }

        internal ApiTextStyleBase(ApiFont font, Color color)
        {
            Color = new ColorProperty(color);
            Font = new ApiFont(font);
        }

        internal ApiTextStyleBase(ApiFont font, ColorProperty color)
        {
            Color = color;
            Font = new ApiFont(font);
        }

        /// <summary>
        /// The default style is the library's default font in black.
        /// </summary>
        internal ApiTextStyleBase() : this(new ApiFont(FlexFont.Default), System.Drawing.Color.Black)
        {

        }

        internal ApiTextStyleBase(ApiTextStyleBase style) : this(style.Font, style.Color)
        {
        }

        internal ApiTextStyleBase(TextStyle style) : this(new ApiFont(style.TextFont), style.Color.Color)
        {
        }

        internal virtual TextStyle ToHpdStyle()
        {
            return new TextStyle(new FlexLocation(TxtHLocation.Center, TxtVLocation.MiddleBaseline),
                Font.ToHpd(),
                new FlexColor((Color)Color.Value),
                new FlexSpacing(1.25f));
        }

        internal event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the name of the calling property, so setters can call this
        /// with no argument.
        /// </summary>
        internal void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
