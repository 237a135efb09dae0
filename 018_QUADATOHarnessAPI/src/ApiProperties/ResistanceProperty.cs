/*
 * Holds a resistance value and unit for the API, built on the shared unit-class-property base with
 * the RESISTANCE unit class. Construction takes a number and unit, a string parsed through a Core
 * property, or a cloned Core holder or property. Conversion and printing are inherited, while
 * Clone and the typed operators go through the internal value-and-unit constructor and the base
 * helpers.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// QUADATO API implementation of property that represents Resistance.
    /// </summary>
    public class ResistanceProperty : UnitProperties.UnitClassProperty
    {
        /// <summary>
        /// Resolved per instance from the UnitClassHolder singleton under UNIT_CLASS.RESISTANCE.
        /// </summary>
        private readonly Core.Props.UnitClass _unitClass = Harness.Common.Singleton<Core.Props.UnitClassHolder>.Instance.Classes[UNIT_CLASS.RESISTANCE];
        private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();
        /// <summary>
        /// Returned unchanged by StartUnitEnumInterval.
        /// </summary>
        private const int _startUnitEnumInterval = 1900;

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

        public ResistanceProperty(double value, Unit unit) : base(value, unit)
        {
        }

        public ResistanceProperty(string value) : base(new Core.Props.Property(UNIT_CLASS.RESISTANCE, new Core.Props.ValueHolder(value)), true)
        {
        }

        public ResistanceProperty() : base()
        {
        }

        /// <summary>
        /// Wraps a clone of the holder in a RESISTANCE Core property, with false passed to the
        /// base.
        /// </summary>
        internal ResistanceProperty(Core.Props.ValueHolder valueHolder) : base(new Core.Props.Property(UNIT_CLASS.RESISTANCE, valueHolder.Clone()), false)
        {
        }

        internal ResistanceProperty(Core.Props.Property hpdProperty) : base(hpdProperty.Clone(), false)
        {
        }

        /// <summary>
        /// Runs the parameterless base, then sets the value before the unit.
        /// </summary>
        internal ResistanceProperty(PropertyValue value, Unit unit)
        {
            SetValue(value);
            Unit = unit;
        }

        internal override UnitProperties.UnitClassProperty Clone()
        {
            return new ResistanceProperty(Value, Unit);
        }

        public static implicit operator ResistanceProperty(string value)
        {
            // Allows a plain string to be assigned as a ResistanceProperty by way of the string
            // constructor.
            return new ResistanceProperty(value);
        }

        public static ResistanceProperty operator +(ResistanceProperty property1, ResistanceProperty property2)
        {
            return SumProperties(property1, property2) as ResistanceProperty;
        }

        public static ResistanceProperty operator -(ResistanceProperty property1, ResistanceProperty property2)
        {
            // The as cast returns null, not an exception, for a base result of another type.
            return SubtractProperties(property1, property2) as ResistanceProperty;
        }
    }
}
