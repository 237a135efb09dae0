/*
 * Holds a text value for the API directly on the root Property class, with no unit and never as an
 * interval. Every path into the value goes through SetValue, which accepts only null or a string
 * PropertyValue, so a null value stands for "no text". Equality, hashing and the == operator all
 * compare the text itself, with two null values counted as equal. GetValueHolder turns the text
 * back into a Core value holder by parsing it as a STRING property.
 */
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Common;
using System;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// QUADATO API implementation of property that represents Text.
    /// </summary>
    public class TextProperty : Property
    {
        public TextProperty(string value)
        {
            // A null string leaves Value null, and the inherited ToString then gives string.Empty.
            if (value == null)
            {
                SetValue(null);
            }
            else
            {
                SetValue(new PropertyValue(value));
            }

            IsInterval = false;
        }

        public TextProperty() : base()
        {
            SetValue(null);
            IsInterval = false;
        }

        internal TextProperty(Core.Props.ValueHolder valueHolder)
        {
            // A holder whose format is INVALID gives no value; otherwise its string form is used.
            if (valueHolder.ValFormat == VAL_FORMAT.INVALID)
            {
                SetValue(null);
            }
            else
            {
                SetValue(new PropertyValue(valueHolder.StrVal));
            }

            IsInterval = false;
        }

        protected override void SetValue(PropertyValue value)
        {
            // Any non-string value is rejected with InvalidPropertyCastException; null passes
            // through as "no text".
            if (value != null && value.Type != PropertyValueType.String)
            {
                throw new InvalidPropertyCastException(typeof(string));
            }

            _value = value;
        }

        public static implicit operator TextProperty(string value)
        {
            return new TextProperty(value);
        }

        public static implicit operator string(TextProperty property)
        {
            // A null property converts to a null string instead of throwing.
            if (property is null)
            {
                return null;
            }

            return (string)property?.Value;
        }

        internal Core.Props.ValueHolder GetValueHolder()
        {
            // ToString gives an empty string when Value is null, so the holder is never built from
            // null.
            Core.Props.Property prop = new Core.Props.Property(new Core.Props.PropDef(new Core.Props.UnitClass(UNIT_CLASS.STRING), PROP_TYPE.STRING), new Core.Props.ValueHolder(ToString()));
            // Parses the text into the new Core property through the shared holder; the out string
            // is discarded.
            Harness.Common.Singleton<Core.Props.UnitClassHolder>.Instance.ParseProperty(prop.ValueHolder.StrVal, prop, out string _);
            return prop.ValueHolder;
        }


        public static bool operator ==(TextProperty property1, TextProperty property2)
        {
            // Covers the same instance and the case where both sides are null.
            if (ReferenceEquals(property1, property2))
                return true;

            if (property1 is null)
                return false;

            return property1.Equals(property2);
        }

        public static bool operator !=(TextProperty property1, TextProperty property2)
        {
            return !(property1 == property2);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is TextProperty textProperty))
                return false;

            // When either value is null, the two count as equal only if both are null.
            if (textProperty.Value is null || Value is null)
                return ReferenceEquals(Value, textProperty.Value);

            // String == compares the text ordinally and case-sensitively.
            return (string)Value == (string)textProperty.Value;
        }

        /// <summary>
        /// A null Value hashes to 0, matching Equals, which treats two null values as equal.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is taken from the text, so equal texts give the same hash code.
            return Value == null ? 0 : ((string)Value).GetHashCode();
        }
    }
}
