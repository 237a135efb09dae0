using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// API type property for unsigned integer of type unit class (integer values).
    /// </summary>
    public class UnsignedIntegerProperty : IntegerProperty
    {
        /// <summary>
        /// Constructor sets unsigned integer type property.
        /// </summary>
        /// <param name="number">Unsigned number to use for construction (for example 10)</param>
        public UnsignedIntegerProperty(uint number) : base((int)number)
        {
        }

        /// <summary>
        /// Constructor sets unsigned integer type property.
        /// </summary>
        public UnsignedIntegerProperty()
        {
        }

        /// <summary>
        /// Builds from a core value holder with no unsigned range check at this level.
        /// </summary>
        internal UnsignedIntegerProperty(ValueHolder valueHolder) : base(valueHolder)
        {
        }

        /// <summary>
        /// Internal int entry point for values that are already known.
        /// </summary>
        internal UnsignedIntegerProperty(int number) : base(number)
        {
        }

        /// <summary>
        /// Implicit conversions between unsigned integer values and integer valued units.
        /// </summary>
        /// <param name="value">Unsigned value (for example 0, 10, 5)</param>
        /// <returns></returns>
        public static implicit operator UnsignedIntegerProperty(uint value)
        {
            return new UnsignedIntegerProperty(value);
        }

        /// <summary>
        /// Implicit conversions between string values and unsigned integer valued units.
        /// </summary>
        /// <param name="value">A string value that needs to be converted to an unsigned integer valued unit (for example "10")</param>
        /// <returns></returns>
        public static implicit operator UnsignedIntegerProperty(string value)
        {
            // Text that does not parse as a uint, including null, negative or out-of-range text,
            // silently becomes 0 instead of throwing.
            if (uint.TryParse(value, out var number))
            {
                return new UnsignedIntegerProperty(number);
            }

            // Passing 0 as an int picks the internal int constructor; the value is the same either
            // way.
            return new UnsignedIntegerProperty(0);
        }

        /// <summary>
        /// Implicit conversions between unsigned integer unit class and integer values.
        /// </summary>
        /// <param name="property">Unsigned integer property to convert to value (for example UnsignedIntegerProperty numberOfCoreLayers = 1)</param>
        /// <returns></returns>
        public static implicit operator uint(UnsignedIntegerProperty property)
        {
            // Reading the value goes through PropertyValue's uint conversion, truncating the
            // stored double.
            return (uint)property.Value;
        }
    }
}
