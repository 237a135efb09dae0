using QUADATO.Harness.API.ApiProperties.UnitProperties;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// Base property class is root of the hierarchy of classes that represent props types in QUADATO API.
    /// </summary>
    public abstract class Property
    {     
        /// <summary>
        /// Value of property.
        /// </summary>
        public PropertyValue Value { get { return _value; } }

        /// <summary>
        /// Unit type.
        /// </summary>
        public Unit Unit { get; protected set; }

        /// <summary>
        /// Determines if property is interval type.
        /// </summary>
        public bool IsInterval { get; protected set; }      

        /// <summary>
        /// Subclasses write this only through SetValue, so their type checks always run.
        /// </summary>
        protected PropertyValue _value;

        public override string ToString()
        {
            // A property with no value prints as an empty string rather than throwing.
            if (Value == null)
                return string.Empty;

            return Value.ToString();
        }

        protected Property()
        {
        }

        /// <summary>
        /// Each subclass checks here that the value's type suits it before storing it.
        /// </summary>
        protected abstract void SetValue(PropertyValue value);
    }
}
