/*
 * Holds a pressure value and unit on the shared unit-class-property base, bound to the PRESSURE
 * unit class. A string is parsed through a new Core property; a Core holder or property is cloned
 * before the base sees it. Clone and the typed operators route through the internal value-and-unit
 * constructor and the base helpers.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// QUADATO API implementation of property that represents Pressure.
    /// </summary>
    public class PressureProperty : UnitProperties.UnitClassProperty
    {
        /// <summary>
        /// Looked up per instance in the singleton UnitClassHolder under UNIT_CLASS.PRESSURE.
        /// </summary>
        private readonly Core.Props.UnitClass _unitClass = Harness.Common.Singleton<Core.Props.UnitClassHolder>.Instance.Classes[UNIT_CLASS.PRESSURE];
        /// <summary>
        /// Starts empty here and is handed out by the Ratios override.
        /// </summary>
        private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();
        private const int _startUnitEnumInterval = 1800;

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

        public PressureProperty(double value, Unit unit) : base(value, unit)
        {
        }

        /// <summary>
        /// Parses through a Core property of class PRESSURE and passes true, whereas the internal
        /// constructors pass false.
        /// </summary>
        public PressureProperty(string value) : base(new Core.Props.Property(UNIT_CLASS.PRESSURE, new Core.Props.ValueHolder(value)), true)
        {
        }

        public PressureProperty() : base()
        {
        }

        internal PressureProperty(Core.Props.ValueHolder valueHolder) : base(new Core.Props.Property(UNIT_CLASS.PRESSURE, valueHolder.Clone()), false)
        {
        }

        /// <summary>
        /// Passes a clone of the Core property to the base, so the argument itself is not wrapped.
        /// </summary>
        internal PressureProperty(Core.Props.Property hpdProperty) : base(hpdProperty.Clone(), false)
        {
        }

        internal PressureProperty(PropertyValue value, Unit unit)
        {
            SetValue(value);
            Unit = unit;
        }

        internal override UnitProperties.UnitClassProperty Clone()
        {
            // Passes the present PropertyValue object, not a fresh one, into the internal
            // constructor.
            return new PressureProperty(Value, Unit);
        }

        public static implicit operator PressureProperty(string value)
        {
            return new PressureProperty(value);
        }

        public static PressureProperty operator +(PressureProperty property1, PressureProperty property2)
        {
            // Null comes back instead of an exception when the base sum has another runtime type.
            return SumProperties(property1, property2) as PressureProperty;
        }

        public static PressureProperty operator -(PressureProperty property1, PressureProperty property2)
        {
            return SubtractProperties(property1, property2) as PressureProperty;
        }
    }
}
