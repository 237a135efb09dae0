/*
 * Holds a velocity value and unit on the shared unit-class-property base, bound to the VELOCITY
 * unit class. Values come from a number and unit, a string parsed into a Core property, or a
 * cloned Core holder or property. Printing and conversion are inherited. Clone and the typed + and
 * - operators use the internal value-and-unit constructor and the base helpers.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// QUADATO API implementation of property that represents Velocity.
    /// </summary>
    public class VelocityProperty : UnitProperties.UnitClassProperty
    {
        /// <summary>
        /// Taken per instance from the UnitClassHolder singleton under UNIT_CLASS.VELOCITY.
        /// </summary>
        private readonly Core.Props.UnitClass _unitClass = Harness.Common.Singleton<Core.Props.UnitClassHolder>.Instance.Classes[UNIT_CLASS.VELOCITY];
        private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();
        /// <summary>
        /// The class's own start number, returned by StartUnitEnumInterval.
        /// </summary>
        private const int _startUnitEnumInterval = 2400;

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

        public VelocityProperty(double value, Unit unit) : base(value, unit)
        {
        }

        public VelocityProperty(string value) : base(new Core.Props.Property(UNIT_CLASS.VELOCITY, new Core.Props.ValueHolder(value)), true)
        {
        }

        public VelocityProperty() : base()
        {
        }

        /// <summary>
        /// Clones the holder into a VELOCITY Core property and passes false to the base.
        /// </summary>
        internal VelocityProperty(Core.Props.ValueHolder valueHolder) : base(new Core.Props.Property(UNIT_CLASS.VELOCITY, valueHolder.Clone()), false)
        {
        }

        internal VelocityProperty(Core.Props.Property hpdProperty) : base(hpdProperty.Clone(), false)
        {
        }

        /// <summary>
        /// The parameterless base runs, then the value is set before the unit.
        /// </summary>
        internal VelocityProperty(PropertyValue value, Unit unit)
        {
            SetValue(value);
            Unit = unit;
        }

        internal override UnitProperties.UnitClassProperty Clone()
        {
            // Passes along the existing PropertyValue object rather than creating a new one here.
            return new VelocityProperty(Value, Unit);
        }

        public static implicit operator VelocityProperty(string value)
        {
            return new VelocityProperty(value);
        }

        public static VelocityProperty operator +(VelocityProperty property1, VelocityProperty property2)
        {
            return SumProperties(property1, property2) as VelocityProperty;
        }

        public static VelocityProperty operator -(VelocityProperty property1, VelocityProperty property2)
        {
            // Returns null instead of throwing when the base difference is not a VelocityProperty.
            return SubtractProperties(property1, property2) as VelocityProperty;
        }
    }
}
