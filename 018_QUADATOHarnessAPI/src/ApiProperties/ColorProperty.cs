using System;
using System.Drawing;
using QUADATO.Harness.MathLib.Styling;
using HpDColor = QUADATO.Harness.MathLib.Styling.FlexColor;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// API type property for color.
    /// </summary>
    public class ColorProperty : Property
    {
        /// <summary>
        /// Constructor sets a color type property.
        /// </summary>
        /// <param name="color">Color</param>
        public ColorProperty(Color color)
        {
            SetValue(new PropertyValue(color));
            IsInterval = false;
        }

        /// <summary>
        /// Constructor sets a color type property.
        /// </summary>
        /// <param name="red">Red value</param>
        /// <param name="green">Green value</param>
        /// <param name="blue">Blue value</param>
        public ColorProperty(byte red, byte green, byte blue)
        {
            // The alpha channel is 255, so the colour is fully opaque.
            SetValue(new PropertyValue(Color.FromArgb(red, green, blue)));
            IsInterval = false;
        }

        /// <summary>
        /// Constructor sets a color type property.
        /// </summary>
        /// <param name="alpha">Alpha value ([0..255] interval)</param>
        /// <param name="red">Red value</param>
        /// <param name="green">Green value</param>
        /// <param name="blue">Blue value</param>
        public ColorProperty(byte alpha, byte red, byte green, byte blue)
        {
            SetValue(new PropertyValue(Color.FromArgb(alpha, red, green, blue)));
            IsInterval = false;
        }

        /// <summary>
        /// Constructor sets a color type property.
        /// </summary>
        /// <param name="alpha">Alpha value ([0..1] interval)</param>
        /// <param name="red">Red value</param>
        /// <param name="green">Green value</param>
        /// <param name="blue">Blue value</param>
        public ColorProperty(float alpha, float red, float green, float blue)
        {
            // Each component is scaled from 0..1 to 0..255 and truncated; for example 0.5 gives
            // 127. Values outside 0..1 make FromArgb throw.
            SetValue(new PropertyValue(Color.FromArgb((int)(alpha * 255), (int)(red * 255), (int)(green * 255),
                (int)(blue * 255))));
            IsInterval = false;
        }

        /// <summary>
        /// Constructor sets a color type property.
        /// </summary>
        /// <param name="knownColor">KnownColor type</param>
        public ColorProperty(KnownColor knownColor)
        {
            SetValue(new PropertyValue(Color.FromKnownColor(knownColor)));
            IsInterval = false;
        }

        /// <summary>
        /// Constructor sets a color type property.
        /// </summary>
        /// <param name="color">Color ("white", "green" or "#FFFFFF")</param>
        public ColorProperty(string color)
        {
            // A leading "#" is read as an HTML hex code, and anything else as a colour name. A
            // null string throws here.
            if (color.StartsWith("#"))
            {
                SetValue(new PropertyValue(ColorTranslator.FromHtml(color)));
            }
            else
            {
                // An unknown name does not throw: FromName returns a colour with zero ARGB values.
                SetValue(new PropertyValue(Color.FromName(color)));
            }

            IsInterval = false;
        }

        /// <summary>
        /// Constructor sets a color type property.
        /// </summary>
        public ColorProperty()
        {
            SetValue(null);
            IsInterval = false;
        }

        /// <summary>
        /// The core colour is converted through its packed ARGB integer.
        /// </summary>
        internal ColorProperty(HpDColor flexColor) : this(Color.FromArgb(flexColor.ToArgb()))
        {
        }

        protected override void SetValue(PropertyValue value)
        {
            // Only null or a Color-typed value may be stored; any other type throws.
            if (value != null)
                if (value.Type != PropertyValueType.Color)
                    throw new Exceptions.InvalidPropertyCastException(typeof(Color));
            _value = value;
        }

        #region Operator overloads

        public static implicit operator ColorProperty(Color color)
        {
            return new ColorProperty(color);
        }

        // ReSharper disable once TooManyDeclarations
        public static implicit operator ColorProperty(KnownColor knownColor)
        {
            return new ColorProperty(knownColor);
        }

        public static implicit operator ColorProperty(string colorName)
        {
            // Duplicates the string constructor's rule: a leading "#" means a hex code, otherwise
            // a colour name.
            if (colorName.StartsWith("#"))
            {
                return new ColorProperty(ColorTranslator.FromHtml(colorName));
            }

            return new ColorProperty(Color.FromName(colorName));
        }

        public static implicit operator Color(ColorProperty property)
        {
            return (Color)property.Value;
        }

        /// <summary>
        /// True/False if the instances are equal or not equal.
        /// </summary>
        /// <param name="property1">First property</param>
        /// <param name="property2">Second property</param>
        /// <returns>True/False</returns>
        public static bool operator ==(ColorProperty property1, ColorProperty property2)
        {
            if (ReferenceEquals(property1, property2))
                return true;

            // ReSharper disable once ConvertIfStatementToReturnStatement
            if (ReferenceEquals(property1, null))
                return false;

            return property1.Equals(property2);
        }

        /// <summary>
        /// True/False if the instances are NOT equal or equal.
        /// </summary>
        /// <param name="property1">First property</param>
        /// <param name="property2">Second property</param>
        /// <returns>True/False</returns>
        public static bool operator !=(ColorProperty property1, ColorProperty property2)
        {
            return !(property1 == property2);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ColorProperty second))
            {
                return false;
            }

            // ReSharper disable once ConvertIfStatementToReturnStatement
            if (second.Value == null || Value == null)
                return (object)Value == (object)second.Value;

            // System.Drawing.Color equality also compares the name and known-colour state, so
            // Color.Red and an ARGB colour with the same channels are unequal.
            return (Color)Value == (Color)second.Value;
        }

        public override int GetHashCode()
        {
            // The hash is taken from the colour, so equal values hash alike.
            return Value == null ? 0 : ((Color)Value).GetHashCode();
        }
        #endregion Operator overloads
    }
}
