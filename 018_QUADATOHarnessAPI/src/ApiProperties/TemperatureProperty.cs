/*
 * Holds a temperature value or interval with its unit. It overrides conversion because Kelvin,
 * Celsius and Fahrenheit differ by offsets as well as factors, which a single ratio cannot
 * express. Convert checks the target unit, converts one value or both interval bounds with
 * ConvertTemperatureToUnit, and only then updates Unit. That order matters because the current
 * Unit is the source of the conversion. SetupDefaultUnit lets the base take the unit from a Core
 * value holder.
 */
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Common;

using System;
using System.Collections.Generic;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// QUADATO API implementation of property that represents Temperature.
    /// </summary>
    public class TemperatureProperty : UnitProperties.UnitClassProperty
    {
        /// <summary>
        /// Resolved per instance from the UnitClassHolder singleton under UNIT_CLASS.TEMPERATURE.
        /// </summary>
        private readonly Core.Props.UnitClass _unitClass = Harness.Common.Singleton<Core.Props.UnitClassHolder>.Instance.Classes[UNIT_CLASS.TEMPERATURE];
        private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();
        private const int _startUnitEnumInterval = 2100;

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

        public TemperatureProperty(double value, Unit unit) : base(value, unit)
        {
        }

        /// <summary>
        /// Passes both bounds to the base interval constructor; Convert later converts each bound
        /// separately.
        /// </summary>
        public TemperatureProperty(double lowerValue, double higherValue, Unit unit) : base(lowerValue, higherValue, unit)
        {
        }

        public TemperatureProperty(string value) : base(new Core.Props.Property(UNIT_CLASS.TEMPERATURE, new Core.Props.ValueHolder(value)), true)
        {
        }

        public TemperatureProperty() : base()
        {
        }

        internal TemperatureProperty(Core.Props.ValueHolder valueHolder) : base(new Core.Props.Property(UNIT_CLASS.TEMPERATURE, valueHolder.Clone()), false)
        {
        }

        internal TemperatureProperty(Core.Props.Property hpdProperty) : base(hpdProperty.Clone(), false)
        {
        }

        internal TemperatureProperty(PropertyValue value, Unit unit)
        {
            SetValue(value);
            Unit = unit;
        }

        internal override UnitProperties.UnitClassProperty Clone()
        {
            return new TemperatureProperty(Value, Unit);
        }

        public override void Convert(Unit unit)
        {
            // A target outside this unit class throws WrongUnitException before the value is
            // touched.
            if (!IsCorrectUnit(unit))
            {
                throw new WrongUnitException("Wrong unit for this type of property.", null);
            }

            if (IsInterval)
            {
                // Interval values are read as a pair of doubles, lower bound first.
                var tuple = ((Tuple<double, double>)Value);
                double itemLower = ConvertTemperatureToUnit(tuple.Item1, Unit, unit);
                double itemHigher = ConvertTemperatureToUnit(tuple.Item2, Unit, unit);
                SetValue(new PropertyValue(itemLower, itemHigher));
            }
            else
            {
                // A single value is converted from the current Unit to the target and stored as a
                // new PropertyValue.
                SetValue(new PropertyValue(ConvertTemperatureToUnit((double)Value, Unit, unit)));
            }

            // Set last, because both conversion calls above use the old Unit as their source.
            Unit = unit;
        }

        protected override void SetupDefaultUnit(Core.Props.ValueHolder valueHolder)
        {
            // Maps the holder's unit key through the unit class's Units table to the API Unit.
            Unit = HarnessToApiUnitConverter(UnitClass.Units[valueHolder.UNIT]);
        }

        public static implicit operator TemperatureProperty(string value)
        {
            return new TemperatureProperty(value);
        }

        /// <summary>
        /// Converts between Kelvin, Celsius and Fahrenheit with fixed formulas. When the source and
        /// target are the same, the value falls through unchanged; any source other than Kelvin or
        /// Celsius is treated as Fahrenheit.
        /// </summary>
        private double ConvertTemperatureToUnit(double temperature, Unit fromUnit, Unit toUnit)
        {
            if (fromUnit == Unit.Kelvin)
            {
                if (toUnit == Unit.Fahrenheit)
                {
                    // Example: 300 K gives 300 × 1.8 − 459.67 = 80.33 °F.
                    return temperature * 1.8 - 459.67;
                }
                if (toUnit == Unit.Celsius)
                {
                    return temperature - 273.15;
                }
            }
            else if (fromUnit == Unit.Celsius)
            {
                if (toUnit == Unit.Kelvin)
                {
                    // Example: 100 °C gives 373.15 K, and 0 °C gives 273.15 K.
                    return temperature + 273.15;
                }
                if (toUnit == Unit.Fahrenheit)
                {
                    // Example: 100 °C gives 100 × 1.8 + 32 = 212 °F.
                    return temperature * 1.8 + 32;
                }
            }
            else
            {
                if (toUnit == Unit.Kelvin)
                {
                    // Writing 5.0 keeps the division floating-point, since 5 / 9 in integers would
                    // be 0; 32 °F gives 491.67 × 5/9 = 273.15 K.
                    return (temperature + 459.67) * (5.0 / 9);
                }
                if (toUnit == Unit.Celsius)
                {
                    // Example: 212 °F gives 5/9 × 180 = 100 °C.
                    return 5.0 / 9 * (temperature - 32);
                }
            }

            // Reached when source and target are the same unit, so the value is returned
            // unchanged.
            return temperature;
        }

        public static TemperatureProperty operator +(TemperatureProperty property1, TemperatureProperty property2)
        {
            return SumProperties(property1, property2) as TemperatureProperty;
        }

        public static TemperatureProperty operator -(TemperatureProperty property1, TemperatureProperty property2)
        {
            return SubtractProperties(property1, property2) as TemperatureProperty;
        }
    }
}
