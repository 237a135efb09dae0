using System;
using System.Linq.Expressions;
using QUADATO.Harness.API.ApiProperties.UnitProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.Core.Props.Collections;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// API type property for transformation properties.
    /// </summary>
    /// <typeparam name="T">Generic class for unit class properties with physical quantity (length unit: mm)</typeparam>
    public class TransformProperty<T> : IEquatable<TransformProperty<T>> where T : UnitClassProperty // ReSharper disable once InconsistentNaming
    {
        /// <summary>
        /// Get or set transformation property X.
        /// </summary>
        public T X { get; set; }

        /// <summary>
        /// Get or set transformation property Y.
        /// </summary>
        public T Y { get; set; }

        /// <summary>
        /// Get or set transformation property Z.
        /// </summary>
        public T Z { get; set; }

        /// <summary>
        /// Constructor sets API type XYZ transformation property.
        /// </summary>
        /// <param name="x">Transformation X property - generic type (UnitClassProperty)</param>
        /// <param name="y">Transformation Y property - generic type (UnitClassProperty)</param>
        /// <param name="z">Transformation Z property - generic type (UnitClassProperty)</param>
        public TransformProperty(T x, T y, T z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Convert unit class property.
        /// </summary>
        /// <param name="unit">Unit</param>
        public void Convert(Unit unit)
        {
            // A null axis is skipped rather than converted, so a partially filled transform keeps
            // its empty axes.
            X?.Convert(unit);
            Y?.Convert(unit);
            Z?.Convert(unit);
        }

        /// <summary>
        /// Convert unit class property to string.
        /// </summary>
        /// <returns>Converted string</returns>
        public override string ToString()
        {
            // A null axis concatenates as an empty string, giving for example "[, 5 mm, ]".
            return "[" + X + ", " + Y + ", " + Z + "]";
        }

        /// <summary>
        /// The type parameter TU is not used; each axis is cloned through its own Clone and cast
        /// back to T.
        /// </summary>
        internal TransformProperty<T> Clone<TU>() where TU : UnitClassProperty
        {
            return new TransformProperty<T>((T)X?.Clone(), (T)Y?.Clone(), (T)Z?.Clone());
        }

        /// <summary>
        /// True/False if the instances are equal or not equal.
        /// </summary>
        /// <param name="property1">First property</param>
        /// <param name="property2">Second property</param>
        /// <returns>True/False</returns>
        public static bool operator ==(TransformProperty<T> property1, TransformProperty<T> property2)
        {
            // Reference check first, so two nulls compare equal and the same instance
            // short-circuits.
            if (ReferenceEquals(property1, property2))
                return true;

            // A null left side against a non-null right side is unequal; the right side being null
            // is handled in CompareValues.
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
        public static bool operator !=(TransformProperty<T> property1, TransformProperty<T> property2)
        {
            return !(property1 == property2);
        }

        /// <summary>
        /// True/False if objects are equal or not equal.
        /// </summary>
        /// <param name="obj">Unit type to compare to</param>
        /// <returns>True/False</returns>
        public override bool Equals(object obj)
        {
            return obj is TransformProperty<T> second && CompareValues(second);
        }

        /// <summary>
        /// True/False if objects are equal or not equal.
        /// </summary>
        /// <param name="other">Property to compare to</param>
        /// <returns>True/False</returns>
        public bool Equals(TransformProperty<T> other)
        {
            return CompareValues(other);
        }

        /// <summary>
        /// True/False if objects are equal or not equal.
        /// </summary>
        /// <param name="second">Transform property to compare</param>
        /// <returns>True/False</returns>
        private bool CompareValues(TransformProperty<T> second)
        {
            // Axes are compared with the == operator of the static type T, so the result depends
            // on the equality that T defines.
            return second != null && X == second.X && Y == second.Y && Z == second.Z;
        }

        /// <summary>
        /// HashCode.
        /// </summary>
        /// <returns>HashCode for TransformProperty HP&D type.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // Seeds 17 and 23 combine the three axis hashes; a null axis contributes 0, and
                // unchecked lets the products wrap instead of throwing.
                int hash = 17;
                hash = hash * 23 + (X == null ? 0 : X.GetHashCode());
                hash = hash * 23 + (Y == null ? 0 : Y.GetHashCode());
                hash = hash * 23 + (Z == null ? 0 : Z.GetHashCode());
                return hash;
            }
        }

        /// <summary>
        /// Operator + used to add up two XYZ transformation properties.
        /// </summary>
        /// <param name="property1">First XYZ transformation property</param>
        /// <param name="property2">Second XYZ transformation property</param>
        /// <returns>Summed XYZ transformation property</returns>
        public static TransformProperty<T> operator +(TransformProperty<T> property1, TransformProperty<T> property2)
        {
            // Both operands must be non-null; individual axes are passed to SumProperties as they
            // are.
            Validations.ValidateNonNullArguments(() => new[] { property1, property2 });
            // Each axis is summed separately and cast back to T, so SumProperties must return the
            // same concrete type as its inputs.
            return new TransformProperty<T>((T)UnitClassProperty.SumProperties(property1.X, property2.X),
                (T)UnitClassProperty.SumProperties(property1.Y, property2.Y),
                (T)UnitClassProperty.SumProperties(property1.Z, property2.Z));
        }

        /// <summary>
        /// Operator - used to subtract one XYZ transformation property from another.
        /// </summary>
        /// <param name="property1">First XYZ transformation property</param>
        /// <param name="property2">Second XYZ transformation property</param>
        /// <returns>Subtracted XYZ transformation property</returns>
        public static TransformProperty<T> operator -(TransformProperty<T> property1, TransformProperty<T> property2)
        {
            // Same rule as addition: both operands must be non-null, and the axes are subtracted
            // pairwise in X, Y, Z order.
            Validations.ValidateNonNullArguments(() => new[] { property1, property2 });
            return new TransformProperty<T>((T)UnitClassProperty.SubtractProperties(property1.X, property2.X),
                (T)UnitClassProperty.SubtractProperties(property1.Y, property2.Y),
                (T)UnitClassProperty.SubtractProperties(property1.Z, property2.Z));
        }

        internal ValueHolderList GetValueHolderList()
        {
              // All three axes must be set here, because each one is asked for its value holder.
              Validations.ValidateNonNullArguments(() => new[] { X, Y, Z});
            // The list order is X, Y, Z, and readers of the list rely on that position.
            return new ValueHolderList { X.GetValueHolder(), Y.GetValueHolder(), Z.GetValueHolder() };
        }
    }
}
