namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// API type property for two possible states.
    /// </summary>
    public class BooleanProperty : Property
    {
        /// <summary>
        /// Constructor sets a boolean type property.
        /// </summary>
        /// <param name="value">Value of type bool</param>
        public BooleanProperty(bool value)
        {
            SetValue(new PropertyValue(value));
            // Boolean properties are never intervals.
            IsInterval = false;
        }

        /// <summary>
        /// Constructor sets a boolean type property.
        /// </summary>
        public BooleanProperty()
        {
            // A null value means "not set" and is accepted by SetValue.
            SetValue(null);
            IsInterval = false;
        }

        protected override void SetValue(PropertyValue value)
        {
            // Only null or a Bool-typed value may be stored; any other type throws.
            if (value != null)
                if (value.Type != PropertyValueType.Bool)
                    throw new Exceptions.InvalidPropertyCastException(typeof(bool));
            _value = value;
        }

        #region Operator overloads

        public static implicit operator BooleanProperty(bool value)
        {
            return new BooleanProperty(value);
        }

        public static implicit operator bool(BooleanProperty property)
        {
            // An unset property converts to false, because PropertyValue's bool conversion turns
            // null into false.
            return (bool)property.Value;
        }

        /// <summary>
        /// Opposite operator.
        /// </summary>
        /// <param name="property">BooleanProperty type of property</param>
        /// <returns>BooleanProperty type of property</returns>
#pragma warning disable CA2225
        public static BooleanProperty operator !(BooleanProperty property)
        {
            // Negating an unset property gives true, because its value converts to false.
            return new BooleanProperty(!(bool)property.Value);
        }
#pragma warning restore CA2225

        public static bool operator ==(BooleanProperty property1, BooleanProperty property2)
        {
            if (ReferenceEquals(property1, property2))
                return true;

            // ReSharper disable once ConvertIfStatementToReturnStatement
            if (ReferenceEquals(property1, null))
                return false;

            return property1.Equals(property2);
        }

        public static bool operator !=(BooleanProperty property1, BooleanProperty property2)
        {
            return !(property1 == property2);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is BooleanProperty second))
            {
                return false;
            }

            // Two unset values are equal; an unset value and a set value are not.
            return second.Value != null && Value != null
                ? (bool)Value == (bool)second.Value
                : (object)Value == (object)second.Value;
        }

        public override int GetHashCode()
        {
            // The hash is taken from the bool, so equal values hash alike.
            return Value == null ? 0 : ((bool)Value).GetHashCode();
        }
        #endregion Operator overloads
    }
}
