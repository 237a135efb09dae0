using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties.UnitProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// API type property for number of things.
    /// </summary>
    public class QuantityProperty : UnitClassProperty
    {
        /// <summary>
        /// The unit class is looked up once per instance from the shared holder and drives unit
        /// lookups and conversion.
        /// </summary>
        private readonly UnitClass _unitClass = Singleton<UnitClassHolder>.Instance.Classes[UNIT_CLASS.COUNT];
        private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();

        /// <summary>
        /// Offset that the base class uses to map this class's unit enum values.
        /// </summary>
        private const int _startUnitEnumInterval = 2800;

        protected override UnitClass UnitClass => _unitClass;
        protected override Dictionary<Unit, double> Ratios => _ratios;
        protected override int StartUnitEnumInterval => _startUnitEnumInterval;

        /// <summary>
        /// Constructor sets API type quantity property.
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="unit">Unit</param>
        public QuantityProperty(double value, Unit unit) : base(value, unit)
        {
        }

        /// <summary>
        /// Constructor sets API type quantity interval property.
        /// </summary>
        /// <param name="lowerValue">Lower value</param>
        /// <param name="higherValue">Higher value</param>
        /// <param name="unit">Unit</param>
        public QuantityProperty(double lowerValue, double higherValue, Unit unit) : base(lowerValue, higherValue, unit)
        {
        }

        /// <inheritdoc/>
        public QuantityProperty(string value) : base(new Core.Props.Property(UNIT_CLASS.COUNT,
            new ValueHolder(value)), true)
        {
        }

        /// <inheritdoc/>
        public QuantityProperty()
        {
        }

        /// <summary>
        /// The holder is cloned, so later changes to the caller's holder do not reach this
        /// property.
        /// </summary>
        internal QuantityProperty(ValueHolder valueHolder) : base(new Core.Props.Property(UNIT_CLASS.COUNT,
            valueHolder.Clone()), false)
        {
        }

        /// <summary>
        /// The core property is cloned before wrapping, so this wrapper never shares state with the
        /// source.
        /// </summary>
        internal QuantityProperty(Core.Props.Property hpdProperty) : base(hpdProperty.Clone(), false)
        {
        }

        internal QuantityProperty(PropertyValue value, Unit unit)
        {
            // The value is set before the unit, and the other constructors are bypassed.
            SetValue(value);
            Unit = unit;
        }

        /// <summary>
        /// The clone copies the Value reference and the Unit.
        /// </summary>
        internal override UnitClassProperty Clone() => new QuantityProperty(Value, Unit);


        protected override void SetupDefaultUnit(ValueHolder valueHolder)
        {
            // The core unit index stored in the holder is mapped to the API Unit enum.
            Unit = HarnessToApiUnitConverter(UnitClass.Units[valueHolder.UNIT]);
        }


        protected override void ParseUnitClassProperty(Core.Props.Property property)
        {
            string value;
            // Parses the raw string entered for the property; on failure the input is rejected as
            // having a wrong unit.
            var success = Singleton<UnitClassHolder>.Instance.ParseProperty(property.ValueHolder.StrVal, property,
                out value);
            if (!success)
                throw new WrongUnitException("Wrong unit for this type of property.");
            // After parsing succeeds the unit index is forced to 2.
            property.ValueHolder.UNIT = 2;
        }

        public static implicit operator QuantityProperty(string value)
        {
            return new QuantityProperty(value);
        }

        /// <summary>
        /// Operator + used to add up two QuantityProperty parameters.
        /// </summary>
        /// <param name="property1">First QuantityProperty type of parameter</param>
        /// <param name="property2">Second QuantityProperty type of parameter</param>
        /// <returns>QuantityProperty type of parameter</returns>
        public static QuantityProperty operator +(QuantityProperty property1, QuantityProperty property2)
        {
            // The result goes through an "as" cast, so a sum that is not a QuantityProperty
            // becomes null instead of throwing.
            return SumProperties(property1, property2) as QuantityProperty;
        }

        /// <summary>
        /// Operator - used to subtract two QuantityProperty parameters.
        /// </summary>
        /// <param name="property1">First QuantityProperty type of parameter</param>
        /// <param name="property2">Second QuantityProperty type of parameter</param>
        /// <returns>QuantityProperty type of parameter</returns>
        public static QuantityProperty operator -(QuantityProperty property1, QuantityProperty property2)
        {
            // As with +, a result of another type comes back as null.
            return SubtractProperties(property1, property2) as QuantityProperty;
        }
    }
}
