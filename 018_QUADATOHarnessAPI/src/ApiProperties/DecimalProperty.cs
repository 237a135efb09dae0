using System;

using QUADATO.Harness.API.Exceptions;

using HpdCommon = QUADATO.Harness.Common;
using HpdLib = QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.API.ApiProperties {
    /// <summary>
    /// Decimal property class for generic object properties
    /// </summary>
    /// <exception cref="InvalidPropertyCastException">
    /// If trying to set property of another type.
    /// </exception>
    public class DecimalProperty : Property {
        #region Constructors

        /// <summary>
        /// Initializes a DecimalProperty instance to the specified decimal property.
        /// </summary>
        /// <param name="number">Decimal property.</param>
        public DecimalProperty(double number) {
            SetValue(new PropertyValue(number));
            IsInterval = false;
        }

        /// <summary>
        /// Initializes a DecimalProperty instance with null property
        /// </summary>
        public DecimalProperty() {
            SetValue(null);
            IsInterval = false;
        }

        /// <summary>
        /// Initializes a DecimalProperty instance using string value.
        /// </summary>
        /// <param name="value">Value written as a string.</param>
        /// <exception cref="ProjectClosedException">If project is closed.</exception>
        /// <exception cref="InvalidPropertyCastException">
        /// Only numeric value and any point combination starting with number is allowed (20, 50., 10.5).
        /// </exception>
        public DecimalProperty(string value) : this(ParseHpDValueHolder(value)) { }

        /// <summary>
        /// Parsing goes through the shared unit class holder with no unit class; a failed parse
        /// throws instead of producing an empty value.
        /// </summary>
        private static HpdLib.ValueHolder ParseHpDValueHolder(string value) {

            HpdLib.Property property = new HpdLib.Property(HpdCommon.UNIT_CLASS.NONE,
                new HpdLib.ValueHolder(value));

            if (!HpdCommon.Singleton<HpdLib.UnitClassHolder>.Instance.ParseProperty(value, property, out _)) {
                throw new InvalidPropertyCastException("Only numeric value is allowed.");
            }

            return property.ValueHolder;
        }

        internal DecimalProperty(HpdLib.ValueHolder valueHolder) {
            // An empty or null StrVal from the holder is stored as no unit rather than an empty
            // unit string.
            string _unit = null;
            if (!String.IsNullOrEmpty(valueHolder.StrVal)) {
                _unit = valueHolder.StrVal;
            }

            SetValue(new PropertyValue(valueHolder.NumVal, _unit));
            IsInterval = false;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Null means an empty property; any non-null value must be of Float type.
        /// </summary>
        protected override void SetValue(PropertyValue value) {
            if (value != null) {
                if (value.Type != PropertyValueType.Double) {
                    throw new InvalidPropertyCastException(typeof(double));
                }
            }

            _value = value;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Defines an implicit conversion of an double to an DecimalProperty.
        /// </summary>
        /// <param name="value">Decimal property</param>
        public static implicit operator DecimalProperty(double value) {
            return new DecimalProperty(value);
        }

        /// <summary>
        /// Defines an implicit conversion of an string to an DecimalProperty.
        /// </summary>
        /// <param name="value">Decimal property</param>
        /// <exception cref="ProjectClosedException">If project is closed.</exception>
        /// <exception cref="InvalidPropertyCastException">
        /// Only numeric value and any point combination starting with number is allowed (20, 50., 10.5).
        /// </exception>
        public static implicit operator DecimalProperty(string value) {
            return new DecimalProperty(value);
        }

        /// <summary>
        /// Defines an implicit conversion of an DecimalProperty to an double.
        /// </summary>
        /// <param name="property">Double property</param>
        public static implicit operator double(DecimalProperty property) {
            // Throws if the property or its value is null.
            return (double)property.Value;
        }

        /// <summary>
        /// Generates a holder of the value.
        /// </summary>
        /// <returns>Holder of the value.</returns>
        internal HpdLib.ValueHolder GetValueHolder() {
            // Goes through ToString so the HPD holder gets the same text the API shows, including
            // any unit part, parsed with no unit class. The parse result is ignored.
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
        /// Sums two decimal properties.
        /// </summary>
        /// <param name="property1">First property to add.</param>
        /// <param name="property2">Second property to add.</param>
        /// <returns>Sum of two properties.</returns>
        /// <exception cref="ArgumentNullException">If any of the arguments is null.</exception>
        /// <exception cref="EmptyPropertyException">If any of property value is null.</exception>
        public static DecimalProperty operator +(DecimalProperty property1, DecimalProperty property2) {
            Common.Validations.ValidateNonNullArguments(() => new[] { property1, property2 });

            if (property1.Value == null) {
                throw new EmptyPropertyException(nameof(property1));
            }
            if (property2.Value == null) {
                throw new EmptyPropertyException(nameof(property2));
            }

            // The result is built from the raw numbers only, so any unit on either operand is not
            // kept.
            return new DecimalProperty((double)property1.Value + (double)property2.Value);
        }

        /// <summary>
        /// Subtracts two decimal properties.
        /// </summary>
        /// <param name="property1">Property that the other property will be subtracted from.</param>
        /// <param name="property2">Property to subtract.</param>
        /// <returns>Difference of two properties.</returns>
        /// <exception cref="ArgumentNullException">If any of the arguments is null.</exception>
        /// <exception cref="EmptyPropertyException">If any of property value is null.</exception>
        public static DecimalProperty operator -(DecimalProperty property1, DecimalProperty property2) {
            Common.Validations.ValidateNonNullArguments(() => new[] { property1, property2 });

            if (property1.Value == null) {
                throw new EmptyPropertyException(nameof(property1));
            }
            if (property2.Value == null) {
                throw new EmptyPropertyException(nameof(property2));
            }

            return new DecimalProperty((double)property1.Value - (double)property2.Value);
        }

        #endregion

        #region Equality operators

        /// <summary>
        /// Checks if two decimal properties are equal.
        /// </summary>
        /// <param name="property1">First property to compare to.</param>
        /// <param name="property2">Second property to compare to.</param>
        /// <returns>True if properties are equal, elsewhere false.</returns>
        public static bool operator ==(DecimalProperty property1, DecimalProperty property2) {
            if (ReferenceEquals(property1, property2)) {
                return true;
            }
            if (ReferenceEquals(property1, null)) {
                return false;
            }

            return property1.Equals(property2);
        }

        /// <summary>
        /// Checks if two decimal properties are not equal.
        /// </summary>
        /// <param name="property1">First property to compare to.</param>
        /// <param name="property2">Second property to compare to.</param>
        /// <returns>True if properties are not equal, elsewhere false.</returns>
        public static bool operator !=(DecimalProperty property1, DecimalProperty property2) {
            return !(property1 == property2);
        }

        #endregion

        #region Object overrides

        public override bool Equals(object obj) {
            DecimalProperty other = obj as DecimalProperty;

            if (other == null) {
                return false;
            }

            if (other.Value == null || this.Value == null) {
                return ReferenceEquals(this.Value, other.Value);
            }

            // Exact double comparison, so 0.1 + 0.2 is not equal to 0.3.
            return (double)this.Value == (double)other.Value;
        }

        /// <summary>
        /// The hash is taken from the value, so equal properties hash alike.
        /// </summary>
        public override int GetHashCode() {
            return this.Value == null ? 0 : ((double)this.Value).GetHashCode();
        }

        #endregion
    }
}
