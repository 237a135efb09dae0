/*
 * Holds a percentage and its unit on the shared unit-class-property base, using the PERCENT unit
 * class. Its number-and-unit constructor differs from its siblings: after the base runs, it
 * assigns the unit again and marks the value as not an interval. Parsing, cloning and arithmetic
 * otherwise follow the same pattern as the other property classes.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// QUADATO API implementation of property that represents Percents.
    /// </summary>
    public class PercentProperty : UnitProperties.UnitClassProperty
    {
        /// <summary>
        /// Resolved per instance from the UnitClassHolder singleton, keyed by UNIT_CLASS.PERCENT.
        /// </summary>
        private readonly Core.Props.UnitClass _unitClass = Harness.Common.Singleton<Core.Props.UnitClassHolder>.Instance.Classes[UNIT_CLASS.PERCENT];
        private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();
        private const int _startUnitEnumInterval = 1700;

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

        public PercentProperty(double value, Unit unit) : base(value, unit)
        {
            // Assigned after the base constructor, so these values are what the object holds
            // whatever the base set.
            Unit = unit;
            // Forces a single value; the class offers no two-bound constructor.
            IsInterval = false;
        }

        /// <summary>
        /// The string goes into a Core property of class PERCENT, which the base then reads with
        /// the flag set to true.
        /// </summary>
        public PercentProperty(string value) : base(new Core.Props.Property(UNIT_CLASS.PERCENT, new Core.Props.ValueHolder(value)), true)
        {
        }

        public PercentProperty() : base()
        {
        }

        internal PercentProperty(Core.Props.ValueHolder valueHolder) : base(new Core.Props.Property(UNIT_CLASS.PERCENT, valueHolder.Clone()), false)
        {
        }

        internal PercentProperty(Core.Props.Property hpdProperty) : base(hpdProperty.Clone(), false)
        {
        }

        internal PercentProperty(PropertyValue value, Unit unit)
        {
            SetValue(value);
            Unit = unit;
        }

        internal override UnitProperties.UnitClassProperty Clone()
        {
            // Reuses the current Value and Unit through the internal constructor, which sets the
            // value before the unit.
            return new PercentProperty(Value, Unit);
        }


        public static implicit operator PercentProperty(string value)
        {
            return new PercentProperty(value);
        }

        public static PercentProperty operator +(PercentProperty property1, PercentProperty property2)
        {
            // The as cast turns a base result of another type into null.
            return SumProperties(property1, property2) as PercentProperty;
        }

        public static PercentProperty operator -(PercentProperty property1, PercentProperty property2)
        {
            return SubtractProperties(property1, property2) as PercentProperty;
        }
    }
}
