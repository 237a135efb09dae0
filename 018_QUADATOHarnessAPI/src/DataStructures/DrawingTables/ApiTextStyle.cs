using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using ApiColor = System.Drawing.Color;
using System.Runtime.CompilerServices;
using System;
using System.ComponentModel;
using System.Drawing;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.API.DataStructures.DrawingTables
{
    /// <summary>
    /// Represents a text style
    /// </summary>
    public partial class ApiTextStyle : IEquatable<ApiTextStyle>
    {
        /// <summary>
        /// Horizontal alignment
        /// </summary>
        internal ApiTextHorizontalAlign _horizontalAlign;

        /// <summary>
        /// Vertical alignment
        /// </summary>
        internal ApiTextVerticalAlign _verticalAlign;

        /// <summary>
        /// Text font
        /// </summary>
        ApiFont _font;

        /// <summary>
        /// Text color
        /// </summary>
        ColorProperty _color;

        /// <summary>
        /// Text spacing 
        /// </summary>
        internal DecimalProperty _spacing;


        ///<summary>
        /// <para>Allignment of the text in the cell in horizontal direction</para>
        ///<para>If <see cref="ApiTextStyleWithAlignment"/> is used instead of <see cref="ApiTextStyle"/> this property is enabled</para>
        ///</summary>

        public virtual ApiTextHorizontalAlign HorizontalAlignment
        { 
            // Reading the alignment is allowed on every text style, because the field is filled by
            // the constructor.
            get => _horizontalAlign; 
            // Setting the alignment is refused on the base style; only the derived style with
            // alignment overrides this setter.
            set => throw new PropertyIsNotEnabledException();
        }

        ///<summary>
        /// <para>Allignment of the text in the cell in vertical direction</para>
        ///<para>If <see cref="ApiTextStyleWithAlignment"/> is used instead of <see cref="ApiTextStyle"/> this property is enabled</para>
        ///</summary>
        public virtual ApiTextVerticalAlign VerticalAlignment
        {
            get => _verticalAlign;
            set => throw new PropertyIsNotEnabledException();
        }

        /// <summary>
        /// Text's font
        /// </summary>
        public ApiFont Font
        {
            get => _font;
            set
            {
                // A value equal to the current font is ignored, so no copy is made and no change
                // is raised. When the font is null, the null-conditional call yields null and the
                // value is always copied.
                if (_font?.Equals(value) == true)
                    return;
                // The value is stored as a copy, so later changes to the caller's font object do
                // not reach this style.
                _font = new ApiFont(value);
                // A change inside the copied font is passed through the setter again and then
                // raised as a change of Font.
                _font.PropertyChanged += (sender, arg) =>
                {
                    Font = sender as ApiFont;
                    OnPropertyChanged(nameof(Font));
                };
            }
        }

        /// <summary>
        /// Text's color
        /// </summary>
        public ColorProperty Color
        {
            get => _color;
            set
            {
                // The check compares with ==, so an assignment that is judged equal raises no
                // change event.
                if (value == _color)
                    return;
                _color = value;

                OnPropertyChanged(nameof(Color));
            }
        }

        /// <summary>
        /// Text's spacing 
        /// </summary>
        public virtual DecimalProperty Spacing
        {
            get => _spacing;
            // Setting the spacing is refused on the base style; the derived style with alignment
            // allows it.
            set => throw new PropertyIsNotEnabledException();
        }
        /// <summary>
        /// Compares <see cref="Spacing"/>, <see cref="Color"/>, <see cref="Font"/>, <see cref="HorizontalAlignment"/>, <see cref="VerticalAlignment"/> between two <see cref="ApiTextStyle"/> 
        /// </summary>
        /// <param name="comparedStyle"><see cref="ApiTextStyle"/> - compare to</param>
        /// <returns> True - if both styles have the same <see cref="Spacing"/>, <see cref="Color"/>, <see cref="Font"/>, <see cref="HorizontalAlignment"/>, <see cref="VerticalAlignment"/>
        /// <para>False - otherwise</para>
        /// </returns>
        public bool Equals(ApiTextStyle comparedStyle)
        {
            // Spacing and alignment are read through the virtual getters, which a derived style
            // may override. Font.Equals is called on this style's own font, which the constructors
            // always set to a copy.
            return comparedStyle is object &&
                Spacing == comparedStyle.Spacing &&
                Color == comparedStyle.Color &&
                Font.Equals(comparedStyle.Font) &&
                _horizontalAlign == comparedStyle.HorizontalAlignment &&
                _verticalAlign == comparedStyle.VerticalAlignment;
        }

        /// <summary>
        /// Constructor of instances of <see cref="ApiTextStyle"/>
        /// </summary>
        /// <param name="horizontalAlign"><see cref="ApiTextHorizontalAlign"/> - horizontal alignment</param>
        /// <param name="verticalAlign"><see cref="ApiTextVerticalAlign"/> - vertical alignment</param>
        /// <param name="font"><see cref="ApiFont"/> - font</param>
        /// <param name="color"><see cref="System.Drawing.Color"/> - color</param>
        /// <param name="spacing"><see cref="float"/> - spacing</param>
        internal ApiTextStyle(ApiTextHorizontalAlign horizontalAlign, ApiTextVerticalAlign verticalAlign,
            ApiFont font, ApiColor color, float spacing)
        {
            _verticalAlign = verticalAlign;
            _horizontalAlign = horizontalAlign;
            // The constructor assigns through the Color setter, so this runs OnPropertyChanged. No
            // handler can be attached yet, so nothing is notified.
            Color = new ColorProperty(color);
            _spacing = new DecimalProperty(spacing);
            // The font is copied twice here: once by this constructor and again by the Font
            // setter.
            Font = new ApiFont(font);
        }

        /// <summary>
        /// Constructor of instances of <see cref="ApiTextStyle"/>
        /// </summary>
        /// <param name="horizontalAlign"><see cref="ApiTextHorizontalAlign"/> - horizontal alignment</param>
        /// <param name="verticalAlign"><see cref="ApiTextVerticalAlign"/> - vertical alignment</param>
        /// <param name="font"><see cref="ApiFont"/> - font</param>
        /// <param name="color"><see cref="ColorProperty"/> - color</param>
        /// <param name="spacing"><see cref="DecimalProperty"/> - spacing</param>
        internal ApiTextStyle(ApiTextHorizontalAlign horizontalAlign, ApiTextVerticalAlign verticalAlign,
            ApiFont font, ColorProperty color, DecimalProperty spacing)
        {
            _verticalAlign = verticalAlign;
            _horizontalAlign = horizontalAlign;
            Color = color;
            _spacing = spacing;
            Font = new ApiFont(font);
        }

        /// <summary>
        /// Constructor of instances of <see cref="ApiTextStyle"/>
        /// </summary>
        internal ApiTextStyle():this(ApiTextHorizontalAlign.None, ApiTextVerticalAlign.None, new ApiFont(FlexFont.Default), ApiColor.Black, 1.25f)
        {
        }

        /// <summary>
        /// Constructor of instances of <see cref="ApiTextStyle"/>
        /// </summary>
        /// <param name="style"></param>
        internal ApiTextStyle(ApiTextStyle style):
            this(style.HorizontalAlignment, style.VerticalAlignment, style.Font, style.Color, style.Spacing)
        {
        }

        /// <summary>
        /// Constructor of instances of <see cref="ApiTextStyle"/> from the core style (the reverse of <see cref="ToHpdStyle"/>).
        /// </summary>
        internal ApiTextStyle(TextStyle style) :
            this((ApiTextHorizontalAlign)style.HLocation, (ApiTextVerticalAlign)style.VLocation, new ApiFont(style.TextFont),
                style.Color.Color, style.Spacing.Spacing)
        {
        }

        /// <summary>
        /// This converts the style to the core style type, with the two alignments combined into
        /// one location value.
        /// </summary>
        internal TextStyle ToHpdStyle()
        {
            return new TextStyle(new FlexLocation((QUADATO.Harness.MathLib.Styling.TxtHLocation)_horizontalAlign, (QUADATO.Harness.MathLib.Styling.TxtVLocation)_verticalAlign), Font.ToHpd(),
                 new FlexColor((ApiColor)Color.Value), new FlexSpacing((float)_spacing.Value));
        }

        /// <summary>
        /// The event is internal, so only code inside this assembly can subscribe to style changes.
        /// </summary>
        internal event PropertyChangedEventHandler PropertyChanged;
        internal void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
