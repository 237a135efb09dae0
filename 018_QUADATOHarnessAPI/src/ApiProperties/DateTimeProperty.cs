using System;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.Props;
using HpDUtils = QUADATO.Harness.Core.Utils.Utils;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// API type property for data and time.
    /// </summary>
    public class DateTimeProperty : Property
    {
        /// <summary>
        /// Constructor sets DateTime type property.
        /// </summary>
        /// <param name="dateTime">DateTime value</param>
        public DateTimeProperty(DateTime dateTime)
        {
            SetValue(new PropertyValue(dateTime));
            IsInterval = false;
        }

        /// <summary>
        /// Constructor sets DateTime type property.
        /// </summary>
        /// <param name="value">String valued date and time (for example "01-jan-2018 at 23:00:00")</param>
        /// <exception cref="InvalidPropertyCastException"></exception>
        public DateTimeProperty(string value)
        {
            // The text is parsed by the core date parser; text it rejects throws an invalid-cast
            // exception instead of becoming a default date.
            if (!HpDUtils.ParseDate(value, out ValueHolder holder))
            {
                throw new InvalidPropertyCastException(typeof(DateTime));
            }

            SetValue(new PropertyValue(holder.DateTime));
            IsInterval = false;
        }

        /// <summary>
        /// Constructor sets DateTime type property.
        /// </summary>
        public DateTimeProperty()
        {
            SetValue(null);
            IsInterval = false;
        }

        protected override void SetValue(PropertyValue value)
        {
            // Only null or a DateTime-typed value may be stored.
            if (value != null)
                if (value.Type != PropertyValueType.DateTime)
                    throw new InvalidPropertyCastException(typeof(DateTime));
            _value = value;
        }

        #region Operator overloads

        public static implicit operator DateTimeProperty(DateTime value)
        {
            return new DateTimeProperty(value);
        }

        public static implicit operator DateTimeProperty(string value)
        {
            return new DateTimeProperty(value);
        }

        public static implicit operator DateTime(DateTimeProperty property)
        {
            // An unset property converts to DateTime.MinValue, because a null value converts to
            // default(DateTime).
            return (DateTime)property.Value;
        }

        /// <summary>
        /// True/False if the instances are equal or not equal.
        /// </summary>
        /// <param name="property1">First property</param>
        /// <param name="property2">Second property</param>
        /// <returns>True/False</returns>
        public static bool operator ==(DateTimeProperty property1, DateTimeProperty property2)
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
        public static bool operator !=(DateTimeProperty property1, DateTimeProperty property2)
        {
            return !(property1 == property2);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is DateTimeProperty second))
            {
                return false;
            }

            // ReSharper disable once ConvertIfStatementToReturnStatement
            if (second.Value == null || Value == null)
                return (object)Value == (object)second.Value;

            // DateTime equality compares ticks only, ignoring Kind.
            return (DateTime)Value == (DateTime)second.Value;
        }

        public override int GetHashCode()
        {
            // The hash is taken from the date, so equal values hash alike.
            return Value == null ? 0 : ((DateTime)Value).GetHashCode();
        }
        #endregion Operator overloads
    }
}
