/*
 * Holds a power value with its unit on the shared unit-class-property base. It binds the POWER
 * unit class from the UnitClassHolder singleton and has its own enum start number. It offers the
 * usual constructors for a number, a string, or a Core holder or property, plus typed + and -
 * operators. Conversion and printing come from the base.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// QUADATO API implementation of property that represents Power.
    /// </summary>
    public class PowerProperty : UnitProperties.UnitClassProperty
    {
        /// <summary>
        /// Fetched once per instance from the singleton's Classes under UNIT_CLASS.POWER.
        /// </summary>
        private readonly Core.Props.UnitClass _unitClass = Harness.Common.Singleton<Core.Props.UnitClassHolder>.Instance.Classes[UNIT_CLASS.POWER];
        private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();
        /// <summary>
        /// Exposed only through the StartUnitEnumInterval override.
        /// </summary>
        private const int _startUnitEnumInterval = 1600;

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

        public PowerProperty(double value, Unit unit) : base(value, unit)
        {
        }

        public PowerProperty(string value) : base(new Core.Props.Property(UNIT_CLASS.POWER, new Core.Props.ValueHolder(value)), true)
        {
        }

        public PowerProperty() : base()
        {
        }

        /// <summary>
        /// Builds a POWER Core property around a clone of the holder and passes false to the base.
        /// </summary>
        internal PowerProperty(Core.Props.ValueHolder valueHolder) : base(new Core.Props.Property(UNIT_CLASS.POWER, valueHolder.Clone()), false)
        {
        }

        internal PowerProperty(Core.Props.Property hpdProperty) : base(hpdProperty.Clone(), false)
        {
        }

        /// <summary>
        /// The base parameterless constructor runs first; the value is then set before the unit.
        /// </summary>
        internal PowerProperty(PropertyValue value, Unit unit)
        {
            SetValue(value);
            Unit = unit;
        }

        internal override UnitProperties.UnitClassProperty Clone()
        {
            return new PowerProperty(Value, Unit);
        }


        /// <summary>
        /// Lets a string literal stand where a PowerProperty is expected, parsed by the string
        /// constructor.
        /// </summary>
        public static implicit operator PowerProperty(string value)
        {
            return new PowerProperty(value);
        }

        public static PowerProperty operator +(PowerProperty property1, PowerProperty property2)
        {
            // Yields null instead of throwing if the base does not return a PowerProperty.
            return SumProperties(property1, property2) as PowerProperty;
        }

        public static PowerProperty operator -(PowerProperty property1, PowerProperty property2)
        {
            return SubtractProperties(property1, property2) as PowerProperty;
        }
    }
}
