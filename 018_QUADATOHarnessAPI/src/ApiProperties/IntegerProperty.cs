using QUADATO.Harness.API.Exceptions;

using HpdLib = QUADATO.Harness.Core.Props;
using HpdCommon = QUADATO.Harness.Common;

namespace QUADATO.Harness.API.ApiProperties {

    /// <summary>
    /// Integer property class for generic object properties
    /// </summary>
    /// <exception cref="InvalidPropertyCastException">
    /// If trying to set property of another type.
    /// </exception>
    public class IntegerProperty : Property {
        #region Constructors

        /// <summary>
        /// Initializes an IntegerProperty instance to the specified int property.
        /// </summary>
        /// <param name="number">Integer property</param>
        public IntegerProperty(int number) {
            SetValue(new PropertyValue(number));
            IsInterval = false;
        }


        /// <summary>
        /// Initializes IntegerProperty instance with null property
        /// </summary>
        public IntegerProperty() {
            SetValue(null);
            IsInterval = false;
        }

        internal IntegerProperty(HpdLib.ValueHolder valueHolder) {
            // NumVal is cast to int, so any fractional part is dropped toward zero, e.g. 2.9
            // becomes 2.
            SetValue(new PropertyValue((int)valueHolder.NumVal));
            IsInterval = false;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Null is accepted and means an empty property; any non-null value must be of Int type.
        /// </summary>
        protected override void SetValue(PropertyValue value) {
            if (value != null) {
                if (value.Type != PropertyValueType.Int) {
                    throw new InvalidPropertyCastException(typeof(int));
                }
            }

            _value = value;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Defines an implicit conversion of an int to an IntegerProperty.
        /// </summary>
        /// <param name="value">Integer property</param>
        public static implicit operator IntegerProperty(int value) {
            return new IntegerProperty(value);
        }

        /// <summary>
        /// Defines an implicit conversion of an string to an IntegerProperty.
        /// </summary>
        /// <param name="value">Integer property</param>
        public static implicit operator IntegerProperty(string value) {
            // Try parsing the string into an integer.
            // If it fails, return a default IntegerProperty with value 0.
            // Otherwise, return an IntegerProperty created with the parsed integer value.
            return int.TryParse(value, out int result) ? new IntegerProperty(result) : new IntegerProperty(0);
        }

        /// <summary>
        /// Defines an implicit conversion of an IntegerProperty to an int.
        /// </summary>
        /// <param name="property">Integer property</param>
        public static implicit operator int(IntegerProperty property) {
            // Throws if the property is null or holds a null value.
            return (int)property.Value;
        }

        /// <summary>
        /// Generates a holder of the value.
        /// </summary>
        /// <returns>Holder of the value.</returns>
        internal HpdLib.ValueHolder GetValueHolder() {
            // The value goes to the HPD side as text from ToString and is parsed back with no unit
            // class. The parse result is discarded.
            HpdLib.Property property = new HpdLib.Property(
                new HpdLib.PropDef(
                    new HpdLib.UnitClass(HpdCommon.UNIT_CLASS.NONE),
                    HpdCommon.PROP_TYPE.CONSTRAINT),
                new HpdLib.ValueHolder(ToString()));

            HpdCommon.Singleton<HpdLib.UnitClassHolder>.Instance.ParseProperty(
                property.ValueHolder.StrVal, property, out _);

            return property.ValueHolder;
        }

        #endregion

        #region Binary operators

        /// <summary>
        /// Sums two integer properties.
        /// </summary>
        /// <param name="property1">First property to add.</param>
        /// <param name="property2">Second property to add.</param>
        /// <returns>Sum of two properties.</returns>
        /// <exception cref="ArgumentNullException">If any of the arguments is null.</exception>
        /// <exception cref="EmptyPropertyException">If any of property value is null.</exception>
        public static IntegerProperty operator +(IntegerProperty property1, IntegerProperty property2) {
            Common.Validations.ValidateNonNullArguments(() => new[] { property1, property2 });

            if (property1.Value == null) {
                throw new EmptyPropertyException(nameof(property1));
            }
            if (property2.Value == null) {
                throw new EmptyPropertyException(nameof(property2));
            }

            // Uses unchecked int arithmetic by default, so int.MaxValue + 1 wraps to int.MinValue.
            return new IntegerProperty((int)property1.Value + (int)property2.Value);
        }

        /// <summary>
        /// Subtracts two integer properties.
        /// </summary>
        /// <param name="property1">Property that the other property will be subtracted from.</param>
        /// <param name="property2">Property to subtract.</param>
        /// <returns>Difference of two properties.</returns>
        /// <exception cref="ArgumentNullException">If any of the arguments is null.</exception>
        /// <exception cref="EmptyPropertyException">If any of property value is null.</exception>
        public static IntegerProperty operator -(IntegerProperty property1, IntegerProperty property2) {
            Common.Validations.ValidateNonNullArguments(() => new[] { property1, property2 });

            if (property1.Value == null) {
                throw new EmptyPropertyException(nameof(property1));
            }
            if (property2.Value == null) {
                throw new EmptyPropertyException(nameof(property2));
            }

            return new IntegerProperty((int)property1.Value - (int)property2.Value);
        }

        #endregion

        #region Equality operators

        /// <summary>
        /// Checks if two integer properties are equal.
        /// </summary>
        /// <param name="property1">First property to compare to.</param>
        /// <param name="property2">Second property to compare to.</param>
        /// <returns>True if properties are equal, elsewhere false.</returns>
        public static bool operator ==(IntegerProperty property1, IntegerProperty property2) {
            if (ReferenceEquals(property1, property2)) {
                return true;
            }
            // Reached only when the references differ, so a null left side against a non-null
            // right side is unequal. A null right side is handled by Equals.
            if (ReferenceEquals(property1, null)) {
                return false;
            }

            return property1.Equals(property2);
        }

        /// <summary>
        /// Checks if two integer properties are not equal.
        /// </summary>
        /// <param name="property1">First property to compare to.</param>
        /// <param name="property2">Second property to compare to.</param>
        /// <returns>True if properties are not equal, elsewhere false.</returns>
        public static bool operator !=(IntegerProperty property1, IntegerProperty property2) {
            return !(property1 == property2);
        }

        #endregion

        #region Object overrides

        public override bool Equals(object obj) {
            IntegerProperty other = obj as IntegerProperty;

            if (other == null) {
                return false;
            }

            // Two empty values are equal; an empty value is never equal to a set one.
            if (other.Value == null || this.Value == null) {
                return ReferenceEquals(this.Value, other.Value);
            }

            return (int)this.Value == (int)other.Value;
        }

        /// <summary>
        /// The hash is taken from the value, so equal instances hash alike in dictionaries or sets.
        /// </summary>
        public override int GetHashCode() {
            return this.Value == null ? 0 : ((int)this.Value).GetHashCode();
        }

        #endregion
    }
}
