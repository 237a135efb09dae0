/*
 * Defines an acceleration quantity for the API by feeding acceleration-specific data into the
 * shared UnitClassProperty logic: a unit class looked up per instance from the UnitClassHolder
 * singleton, an empty ratio table and a constant StartUnitEnumInterval, all exposed through
 * overrides that the base reads. Constructors either take a value and unit, or wrap text and core
 * holders in a core Property tagged with the acceleration class. Arithmetic and cloning are handed
 * to base helpers, and the results are cast back to this type.
 */
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties.UnitProperties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// API type property for acceleration.
    /// </summary>
    public class AccelerationProperty : UnitClassProperty
    {
        private readonly UnitClass _unitClass = Singleton<UnitClassHolder>.Instance.Classes[UNIT_CLASS.ACCELERATION];
        /// <summary>
        /// Starts empty for each instance; the base reaches it only through the Ratios override.
        /// </summary>
        private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();

        private const int _startUnitEnumInterval = 100;

        protected override UnitClass UnitClass => _unitClass;
        protected override Dictionary<Unit, double> Ratios => _ratios;
        protected override int StartUnitEnumInterval => _startUnitEnumInterval;

        /// <summary>
        /// Constructor sets API type acceleration property.
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="unit">Unit</param>
        public AccelerationProperty(double value, Unit unit) : base(value, unit)
        {
        }

        /// <inheritdoc/>
        public AccelerationProperty(string value) : base(new Core.Props.Property(UNIT_CLASS.ACCELERATION,
            new ValueHolder(value)), true)
        {
        }

        /// <inheritdoc/>
        public AccelerationProperty()
        {
        }

        internal AccelerationProperty(ValueHolder valueHolder) : base(new Core.Props.Property(UNIT_CLASS.ACCELERATION,
            valueHolder.Clone()), false)
        {
        }

        internal AccelerationProperty(Core.Props.Property hpdProperty) : base(hpdProperty.Clone(), false)
        {
        }

        internal AccelerationProperty(PropertyValue value, Unit unit)
        {
            SetValue(value);
            Unit = unit;
        }

        /// <summary>
        /// Goes through the internal value-and-unit constructor, so the copy takes the current
        /// Value via SetValue and the current Unit rather than re-parsing text.
        /// </summary>
        internal override UnitClassProperty Clone() => new AccelerationProperty(Value, Unit);

        public static implicit operator AccelerationProperty(string value)
        {
            return new AccelerationProperty(value);
        }

        public static AccelerationProperty operator +(AccelerationProperty property1, AccelerationProperty property2)
        {
            // The as cast yields null instead of throwing if the base helper returns anything
            // other than an AccelerationProperty.
            return SumProperties(property1, property2) as AccelerationProperty;
        }

        public static AccelerationProperty operator -(AccelerationProperty property1, AccelerationProperty property2)
        {
            return SubtractProperties(property1, property2) as AccelerationProperty;
        }
    }
}
