/*
 * Holds a length value and its unit on the shared unit-class-property base. Unlike most sibling
 * classes, it also accepts a lower and an upper bound for an interval. Values come from a number
 * and unit, a parsed string, or a cloned Core holder or property. Conversion, printing and
 * arithmetic come from the base.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// QUADATO API implementation of property that represents Length.
    /// </summary>
    public class LengthProperty : UnitProperties.UnitClassProperty
    {
        /// <summary>
        /// Resolved per instance from the shared UnitClassHolder under UNIT_CLASS.LENGTH and
        /// returned by the UnitClass override.
        /// </summary>
        private readonly Core.Props.UnitClass _unitClass = Harness.Common.Singleton<Core.Props.UnitClassHolder>.Instance.Classes[UNIT_CLASS.LENGTH];
        private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();
        /// <summary>
        /// Returned as is by StartUnitEnumInterval; each property class in these files uses a
        /// different number.
        /// </summary>
        private const int _startUnitEnumInterval = 1400;

        protected override Core.Props.UnitClass UnitClass
        {
            get
            {
                return _unitClass;
            }
        }

        protected override Dictionary<Unit, double> Ratios
        {
            get
            {
                return _ratios;
            }
        }

        protected override int StartUnitEnumInterval
        {
            get
            {
                return _startUnitEnumInterval;
            }
        }

        public LengthProperty(double value, Unit unit) : base(value, unit)
        {
        }

        /// <summary>
        /// Passes both bounds to the base interval constructor; of the classes here only Length and
        /// Temperature have this overload.
        /// </summary>
        public LengthProperty(double lowerValue, double higherValue, Unit unit) : base(lowerValue, higherValue, unit)
        {
        }

        public LengthProperty(string value) : base (new Core.Props.Property(UNIT_CLASS.LENGTH, new Core.Props.ValueHolder(value)), true)
        {
        }

        public LengthProperty() : base()
        {
        }

        internal LengthProperty(Core.Props.ValueHolder valueHolder) : base (new Core.Props.Property(UNIT_CLASS.LENGTH, valueHolder.Clone()), false)
        {
        }

        internal LengthProperty(Core.Props.Property hpdProperty) : base(hpdProperty.Clone(), false)
        {
        }

        internal LengthProperty(PropertyValue value, Unit unit)
        {
            SetValue(value);
            Unit = unit;
        }

        internal override UnitProperties.UnitClassProperty Clone()
        {
            // Hands the current PropertyValue object to the internal constructor instead of
            // building a new one here.
            return new LengthProperty(Value, Unit);
        }

        public static implicit operator LengthProperty(string value)
        {
            return new LengthProperty(value);
        }

        public static LengthProperty operator +(LengthProperty property1, LengthProperty property2)
        {
            // A sum whose runtime type is not LengthProperty comes back as null, not as an
            // exception.
            return SumProperties(property1, property2) as LengthProperty;
        }

        public static LengthProperty operator -(LengthProperty property1, LengthProperty property2)
        {
            return SubtractProperties(property1, property2) as LengthProperty;
        }
    }
}
