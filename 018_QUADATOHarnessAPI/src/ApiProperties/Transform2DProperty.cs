using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.ApiProperties.UnitProperties;

using HpdLib = QUADATO.Harness.Core.Props;
using HpdLibCollections = QUADATO.Harness.Core.Props.Collections;

namespace QUADATO.Harness.API.ApiProperties {
    /// <summary>
    /// Property class for generic transformation properties
    /// </summary>
    /// <exception cref="InvalidPropertyCastException">
    /// If trying to set property of another type.
    /// </exception>
    public class Transform2DProperty<T> where T : UnitClassProperty {

        #region Public properties

        public T X {
            get;
            set;
        }

        public T Y {
            get;
            set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a Transform2DProperty instance to the specified decimal properties.
        /// </summary>
        /// <param name="x">X property.</param>
        /// <param name="y">Y property as a string.</param>
        public Transform2DProperty(T x, T y) {
            X = x;
            Y = y;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Converts properties' values in the case that
        /// the one of the properties is the decimal property.
        /// </summary>
        /// <param name="unit">Unit to convert to.</param>
        public void Convert(Unit unit) {
            X?.Convert(unit);
            Y?.Convert(unit);
        }

        /// <summary>
        /// Returns string that represents this <see cref="Transform2DProperty{T}"/> 
        /// </summary>
        /// <returns>String that represents <see cref="Transform2DProperty{T}"/> </returns>
        public override string ToString() {
            // Throws if X or Y is null, unlike Convert and Clone, which skip null parts.
            return "[" + X.ToString() + ", " + Y.ToString() + "]";
        }

        /// <summary>
        /// Returns the base type, so a clone loses the generic argument T.
        /// </summary>
        internal Transform2DProperty<UnitClassProperty> Clone() {
            return new Transform2DProperty<UnitClassProperty>(
                X?.Clone(), Y?.Clone());
        }

        /// <summary>
        /// Generates a holder of this property.
        /// </summary>
        /// <returns>The holder of this property.</returns>
        internal HpdLibCollections.ValueHolderList GetValueHolderList() {
            HpdLibCollections.ValueHolderList valueHolder = new HpdLibCollections.ValueHolderList();

            // Both parts must be set; the list always holds X first, then Y.
            valueHolder.Add(X.GetValueHolder());
            valueHolder.Add(Y.GetValueHolder());

            return valueHolder;
        }

        #endregion

        #region Equality operators

        /// <summary>
        /// Checks if two transform properties are equal.
        /// </summary>
        /// <param name="property1">First property to compare to.</param>
        /// <param name="property2">Second property to compare to.</param>
        /// <returns>True if properties are equal, elsewhere false.</returns>
        public static bool operator ==(Transform2DProperty<T> property1, Transform2DProperty<T> property2) {
            if (ReferenceEquals(property1, property2)) {
                return true;
            }
            if (ReferenceEquals(property1, null)) {
                return false;
            }

            return property1.Equals(property2);
        }

        /// <summary>
        /// Checks if two transform properties are not equal.
        /// </summary>
        /// <param name="property1">First property to compare to.</param>
        /// <param name="property2">Second property to compare to.</param>
        /// <returns>True if properties are not equal, elsewhere false.</returns>
        public static bool operator !=(Transform2DProperty<T> property1, Transform2DProperty<T> property2) {
            return !(property1 == property2);
        }

        #endregion

        #region Object overrides

        public override bool Equals(object obj) {
            var other = obj as Transform2DProperty<T>;

            // Uses the operator == defined on T's static type, UnitClassProperty, per part, not
            // Equals on the runtime type.
            return other != null &&
                X == other.X &&
                Y == other.Y;
        }

        /// <summary>
        /// Combines both parts with multiplier 23, e.g. hashes 1 and 2 give (17*23+1)*23+2 = 9018.
        /// </summary>
        public override int GetHashCode() {
            // Suggested by Josh Bloch - Effective Java
            return (17 * 23 + (X == null ? 0 : X.GetHashCode()))
                    * 23 + (Y == null ? 0 : Y.GetHashCode());
        }

        #endregion

        #region Binary operators

        /// <summary>
        /// Sums two transformation properties.
        /// </summary>
        /// <param name="property1">First transformation property to add.</param>
        /// <param name="property2">Second transformation property to add.</param>
        /// <returns>Sum of the two properties.</returns>
        public static Transform2DProperty<T> operator +(Transform2DProperty<T> property1, Transform2DProperty<T> property2) {
            Common.Validations.ValidateNonNullArguments(() => new[] { property1, property2 });

            // The cast to T throws if SumProperties returns a type not assignable to T.
            return new Transform2DProperty<T>(
                (T)UnitClassProperty.SumProperties(property1.X, property2.X),
                (T)UnitClassProperty.SumProperties(property1.Y, property2.Y));
        }

        /// <summary>
        /// Subtracts two transformation properties.
        /// </summary>
        /// <param name="property1">
        /// Transformation property that the other property will be subtracted from.
        /// </param>
        /// <param name="property2">
        /// Transformation property to subtract.
        /// </param>
        /// <returns>Difference of the two properties.</returns>
        public static Transform2DProperty<T> operator -(Transform2DProperty<T> property1, Transform2DProperty<T> property2) {
            Common.Validations.ValidateNonNullArguments(() => new[] { property1, property2 });
            return new Transform2DProperty<T>(
                (T)UnitClassProperty.SubtractProperties(property1.X, property2.X),
                (T)UnitClassProperty.SubtractProperties(property1.Y, property2.Y));
        }

        #endregion
    }
}
