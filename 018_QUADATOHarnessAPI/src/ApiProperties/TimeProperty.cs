using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties.UnitProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// A class that represents a time property that can contain either a single value or a range (interval). The default unit is the second.
    /// </summary>
    public class TimeProperty : UnitClassProperty
    {
        /// <summary>
        /// Field initializers run before the base constructor, so this dictionary and the unit
        /// class exist when the base calls LoadRatios.
        /// </summary>
        private readonly UnitClass _unitClass = Singleton<UnitClassHolder>.Instance.Classes[UNIT_CLASS.TIME];
        private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();
        /// <summary>
        /// Time units are the Unit enum members numbered 2200 to 2299; the base scans that block of
        /// 100 to build Ratios.
        /// </summary>
        private const int _startUnitEnumInterval = 2200;
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeProperty"/> class, setting the value and unit explicitly.
        /// </summary>
        /// <param name="value">The numeric value of the property.</param>
        /// <param name="unit">The unit of the property.</param>
        /// <exception cref="WrongUnitException">Thrown when the unit supplied is null.</exception>
        public TimeProperty(double value, Unit unit) : base(value, unit)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeProperty"/> class, setting the <see cref="Value"/> from a string.
        /// </summary>
        /// <param name="value">The numeric value of the property, optionally followed by the unit symbol.</param>
        /// <exception cref="DerivationException">Thrown when a parsing error occurs.</exception>
        public TimeProperty(string value) : base(new Core.Props.Property(UNIT_CLASS.TIME, new ValueHolder(value)), true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeProperty"/> class, with a null value. Default unit is assigned.
        /// </summary>
        public TimeProperty()
        {
        }

        /// <summary>
        /// The holder is cloned, so later changes to the caller's holder never reach this property.
        /// </summary>
        internal TimeProperty(ValueHolder valueHolder)
            : base(
                new Core.Props.Property(UNIT_CLASS.TIME, valueHolder.Clone())
                , false)
        {
        }

        /// <summary>
        /// The wrapped property is cloned, so parsing inside the base constructor does not change
        /// the caller's object.
        /// </summary>
        internal TimeProperty(Core.Props.Property hpdProperty)
            : base(hpdProperty.Clone(), false)
        {
        }

        /// <summary>
        /// The base parameterless constructor runs first and loads Ratios; the value and unit are
        /// then overwritten without parsing.
        /// </summary>
        internal TimeProperty(PropertyValue value, Unit unit)
        {
            // SetValue still applies the double-only rule and the interval checks, so a bad
            // PropertyValue throws here.
            SetValue(value);
            Unit = unit;
        }

        protected override Dictionary<Unit, double> Ratios => _ratios;

        protected override UnitClass UnitClass => _unitClass;

        protected override int StartUnitEnumInterval => _startUnitEnumInterval;

        internal override UnitClassProperty Clone()
        {
            // The copy keeps the current unit with no conversion, which is what Equals and the
            // arithmetic rely on.
            return new TimeProperty(Value, Unit);
        }
        /// <summary>
        /// Define an implicit conversion operator between string and <see cref="TimeProperty"/>.
        /// </summary>
        /// <param name="value">The input <see cref="string"/> value.</param>
        /// <returns>An instance of <see cref="TimeProperty"/> containing the equivalent of the input value.</returns>
        /// <exception cref="DerivationException">Thrown when a parsing error occurs.</exception>
        public static implicit operator TimeProperty(string value)
        {
            return new TimeProperty(value);
        }

        /// <summary>
        /// Define a summation operator between two instances of <see cref="TimeProperty"/>.
        /// </summary>
        /// <param name="property1">The first operand.</param>
        /// <param name="property2">The second operand.</param>
        /// <returns>A new instance of <see cref="TimeProperty"/> containing the result of the summation.</returns>
        public static TimeProperty operator +(TimeProperty property1, TimeProperty property2)
        {
            // SumProperties returns a clone of the first operand, so the cast yields a
            // TimeProperty in the first operand's unit.
            return SumProperties(property1, property2) as TimeProperty;
        }

        /// <summary>
        /// Define a subtraction operator between two instances of <see cref="TimeProperty"/>.
        /// </summary>
        /// <param name="property1">The first operand.</param>
        /// <param name="property2">The second operand.</param>
        /// <returns>A new instance of <see cref="TimeProperty"/> containing the result of the subtraction.</returns>
        public static TimeProperty operator -(TimeProperty property1, TimeProperty property2)
        {
            // The result takes the first operand's unit; the second operand is converted to it
            // before it is negated and added.
            return SubtractProperties(property1, property2) as TimeProperty;
        }
    }
}
