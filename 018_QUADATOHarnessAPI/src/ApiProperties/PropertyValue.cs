/*
 * Holds one typed value for a property: text, a double, a lower/higher double pair, a bool, a
 * colour, a date-time or an integer. Each constructor fills only the field for its kind and fixes
 * Type, which ToString and GetHashCode switch on; the numeric kinds share one two-slot array. The
 * implicit conversions let callers assign plain values in and read them back out. The outgoing
 * conversions read their field without checking Type, so reading the wrong kind yields that
 * field's default. A user-defined flag and optional user text change only how doubles are printed.
 */
using System;
using System.Drawing;
using HpDUtils = QUADATO.Harness.Core.Utils.Utils;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// API type property value that holds value, interval or date and time for the type of properties needed to be set.<br/>
    /// For example: <br/>
    /// PropertyValue mergeLength = 10.0; <br/>
    /// PropertyValue resistance = new PropertyValue(lowerResistance, higherResistance); <br/>
    /// PropertyValue isMerged = true; <br/>
    /// PropertyValue dateTime = new DateTime(2018, 1, 1); // 01-JAN-18 00:00:00
    /// </summary>
    public class PropertyValue
    {
        private readonly string _stringValue;
        /// <summary>
        /// There are always two slots: single doubles and integers use slot 0, and intervals put
        /// the lower bound in slot 0 and the higher bound in slot 1; otherwise slot 1 stays 0.
        /// </summary>
        private readonly double[] _doubleValue = new double[2];
        private readonly bool _boolValue;
        private readonly Color _color;
        private readonly DateTime _dateTime;
        /// <summary>
        /// Text the user typed for a double or an interval; when it is non-null, ToString returns
        /// it verbatim instead of formatting the numbers.
        /// </summary>
        private readonly string _stringValueSetByUser;

        /// <summary>
        /// Only the two-bound constructors here set it; it selects the "lower ~ higher" format and
        /// the two-bound hash.
        /// </summary>
        internal bool _isInterval;
        internal bool _isUserDefined;
        internal PropertyValueType Type { get; }

        /// <summary>
        /// False for both null and empty text, so "" counts as no user text.
        /// </summary>
        internal bool HasValueSetByUser => !string.IsNullOrEmpty(_stringValueSetByUser);

        #region Constructors
        private PropertyValue(PropertyValue propertyValue) { }

        internal PropertyValue(string value)
        {
            _stringValue = value;
            Type = PropertyValueType.String;
        }

        internal PropertyValue(double value)
        {
            _doubleValue[0] = value;
            Type = PropertyValueType.Double;
        }

        internal PropertyValue(double value, string valueSetByUser)
        {
            _doubleValue[0] = value;
            Type = PropertyValueType.Double;
            _stringValueSetByUser = valueSetByUser;
        }

        internal PropertyValue(double lowerValue, double higherValue)
        {
            _doubleValue[0] = lowerValue;
            _doubleValue[1] = higherValue;
            Type = PropertyValueType.Double;
            _isInterval = true;
        }

        internal PropertyValue(double lowerValue, double higherValue, string valueSetByUser)
        {
            _doubleValue[0] = lowerValue;
            _doubleValue[1] = higherValue;
            Type = PropertyValueType.Double;
            _isInterval = true;
            _stringValueSetByUser = valueSetByUser;
        }

        internal PropertyValue(bool value)
        {
            _boolValue = value;
            Type = PropertyValueType.Bool;
        }

        internal PropertyValue(Color color)
        {
            _color = color;
            Type = PropertyValueType.Color;
        }

        internal PropertyValue(DateTime dateTime)
        {
            _dateTime = dateTime;
            Type = PropertyValueType.DateTime;
        }

        /// <summary>
        /// Integers are kept as doubles in slot 0 but tagged Int, so ToString and hashing cast back
        /// and print no decimals.
        /// </summary>
        internal PropertyValue(int value)
        {
            _doubleValue[0] = value;
            Type = PropertyValueType.Int;
        }
        #endregion Constructors

        /// <summary>
        /// Convert value to string.
        /// </summary>
        /// <returns>Converted string value</returns>
        public override string ToString()
        {
            switch (Type)
            {
                case PropertyValueType.Double:
                    if (_stringValueSetByUser != null)
                        return _stringValueSetByUser;

                    // Intervals print both bounds joined by " ~ ": for user-defined bounds 1.5 and
                    // 2.5 this gives "1.5 ~ 2.5" in a culture that uses a dot; otherwise each
                    // bound goes through RoundedValue.
                    if (_isInterval)
                    {
                        string lower = _isUserDefined
                            ? _doubleValue[0].ToString()
                            : HpDUtils.RoundedValue(_doubleValue[0]);
                        string higher = _isUserDefined
                            ? _doubleValue[1].ToString()
                            : HpDUtils.RoundedValue(_doubleValue[1]);
                        return lower + " ~ " + higher;
                    }

                    // A single double is printed unrounded only after MarkAsUserDefined; otherwise
                    // RoundedValue formats it.
                    return _isUserDefined
                        ? _doubleValue[0].ToString()
                        : HpDUtils.RoundedValue(_doubleValue[0]);

                case PropertyValueType.String:
                    return _stringValue;
                case PropertyValueType.Bool:
                    return _boolValue.ToString();
                case PropertyValueType.Color:
                    return _color.ToString();
                case PropertyValueType.DateTime:
                    return _dateTime.ToString();

                case PropertyValueType.Int:
                    return ((int)_doubleValue[0]).ToString();

                default:
                    return base.ToString();
            }
        }

        /// <summary>
        /// HashCode.
        /// </summary>
        /// <returns>Hash code for PropertyValue HP&D type.</returns>
        public override int GetHashCode()
        {
            // Unchecked lets the multiplications wrap on overflow instead of throwing, even in a
            // checked build.
            unchecked
            {
                int hash = 17;

                switch (Type)
                {
                    case PropertyValueType.Double:
                        // Doubles are hashed after SmartRound to the configured valid digits, so
                        // values that differ only beyond that precision hash alike; because the
                        // settings are read on every call, the hash follows the current settings.
                        int validDigits = Core.Settings.Settings.GetUnits().ValidDigits;
                        // For intervals, 17 is multiplied by both bound terms; a single double
                        // gives 17 * 23 plus the hash of its rounded value.
                        return _isInterval
                            ? hash * (23 + HpDUtils.SmartRound(_doubleValue[0], validDigits).GetHashCode())
                              * (23 + HpDUtils.SmartRound(_doubleValue[1], validDigits).GetHashCode())
                            : hash * 23
                              + HpDUtils.SmartRound(_doubleValue[0], validDigits).GetHashCode().GetHashCode();

                    case PropertyValueType.String:
                        return hash * 23 + _stringValue.GetHashCode();

                    // For example, true hashes to 17 * 23 + 1 = 392, since the hash of true is 1.
                    case PropertyValueType.Bool:
                        return hash * 23 + _boolValue.GetHashCode();

                    case PropertyValueType.Color:
                        return hash * 23 + _color.GetHashCode();

                    case PropertyValueType.DateTime:
                        return hash * 23 + _dateTime.GetHashCode();

                    case PropertyValueType.Int:
                        // For example, Int 5 gives 391 + 5 = 396.
                        return hash * 23 + ((int)_doubleValue[0]).GetHashCode();
                    default:
                        return hash * 23 + base.GetHashCode();
                }
            }
        }

        #region Operator overloads

        public static implicit operator PropertyValue(string value)
        {
            return new PropertyValue(value);
        }

        /// <summary>
        /// Returns _stringValue whatever the Type, so non-text values and null both give null.
        /// </summary>
        public static implicit operator string(PropertyValue propertyValue)
        {
            return propertyValue?._stringValue;
        }

        public static implicit operator PropertyValue(bool value)
        {
            return new PropertyValue(value);
        }

        public static implicit operator bool(PropertyValue propertyValue)
        {
            // A null PropertyValue reads as false.
            return propertyValue?._boolValue ?? false;
        }

        public static implicit operator PropertyValue(double value)
        {
            return new PropertyValue(value);
        }

        /// <summary>
        /// Reads slot 0 only, so an interval converts to its lower bound and null converts to 0.
        /// </summary>
        public static implicit operator double(PropertyValue propertyValue)
        {
            return propertyValue?._doubleValue[0] ?? 0;
        }

        public static implicit operator PropertyValue(Tuple<double, double> value)
        {
            // A null tuple becomes the interval 0 ~ 0 rather than null.
            return value == null ? new PropertyValue(0, 0) : new PropertyValue(value.Item1, value.Item2);
        }

#pragma warning disable CA1720

        /// <summary>
        /// Reads both slots, so a single double gives (value, 0).
        /// </summary>
        public static implicit operator Tuple<double, double>(PropertyValue propertyValue)
        {
            return propertyValue == null
                ? null
                : new Tuple<double, double>(propertyValue._doubleValue[0], propertyValue._doubleValue[1]);
        }
#pragma warning restore CA1720

        public static implicit operator PropertyValue(Interval<double> value)
        {
            return value == null ? new PropertyValue(0, 0) : new PropertyValue(value.LowerValue, value.HigherValue);
        }

        public static implicit operator Interval<double>(PropertyValue propertyValue)
        {
            return propertyValue == null
                ? null
                : new Interval<double>(propertyValue._doubleValue[0], propertyValue._doubleValue[1]);
        }

        /// <summary>
        /// Normalises the input to two values: null or empty gives 0 ~ 0, {4} gives 4 ~ 0, and
        /// anything past index 1 is ignored; the result is always an interval.
        /// </summary>
        public static implicit operator PropertyValue(double[] value)
        {
            if (value == null || value.Length == 0)
                value = new double[2];
            if (value.Length == 1)
                value = new[] { value[0], 0d };
            return new PropertyValue(value[0], value[1]);
        }

        public static implicit operator double[](PropertyValue propertyValue)
        {
            // Hands out the instance's own array, so writing to it changes this value; readonly
            // fixes only the array reference.
            return propertyValue?._doubleValue;
        }

        public static implicit operator PropertyValue(Color value)
        {
            return new PropertyValue(value);
        }

        public static implicit operator Color(PropertyValue propertyValue)
        {
            // Null gives default(Color), the empty colour.
            return propertyValue?._color ?? default(Color);
        }

        public static implicit operator PropertyValue(DateTime value)
        {
            return new PropertyValue(value);
        }

        public static implicit operator DateTime(PropertyValue propertyValue)
        {
            return propertyValue?._dateTime ?? default(DateTime);
        }

        public static implicit operator PropertyValue(int value)
        {
            return new PropertyValue(value);
        }

        public static implicit operator int(PropertyValue propertyValue)
        {
            // The cast truncates toward zero, so a stored 2.9 reads as 2.
            return propertyValue == null ? 0 : (int)propertyValue._doubleValue[0];
        }

        public static implicit operator PropertyValue(float value)
        {
            // A float becomes a Double-typed value, not a separate kind.
            return new PropertyValue((double)value);
        }

        public static implicit operator float(PropertyValue propertyValue)
        {
            return propertyValue == null ? 0 : (float)propertyValue._doubleValue[0];
        }

        public static implicit operator PropertyValue(uint value)
        {
            return new PropertyValue((int)value);
        }

        public static implicit operator uint(PropertyValue propertyValue)
        {
            return propertyValue == null ? 0 : (uint)propertyValue._doubleValue[0];
        }

        #endregion Operator overloads

        /// <summary>
        /// UserDefinedProperty's constructor calls this; from then on, doubles print with plain
        /// ToString instead of RoundedValue.
        /// </summary>
        internal void MarkAsUserDefined()
        {
            _isUserDefined = true;
        }
    }
}
